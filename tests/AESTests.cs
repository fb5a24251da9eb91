/*
 * Checks the AES helper: a fixed known answer, a multi-block round trip, and rejection of a null
 * or empty secret by both methods.
 */
using System;
using System.Text;
using BelveTia.Crypto;
using Xunit;

namespace BelveTia.Crypto.Tests
{
    public class AESTests
    {
        [Fact]
        public void Encrypt_GivesTheKnownAnswer()
        {
            byte[] v_Cipher = AES.Encrypt(Encoding.UTF8.GetBytes("attack at dawn"), "secret");

            // Passes only if Encrypt always gives the same output for a given text and secret.
            Assert.Equal("/3cJQHca/i9NXpoFu7XM+g==", Convert.ToBase64String(v_Cipher));
        }

        [Fact]
        public void Decrypt_ReturnsTheTextThatWasEncrypted()
        {
            // Longer than 16 bytes, so the round trip spans more than one AES block.
            byte[] v_Text = Encoding.UTF8.GetBytes("a text that is longer than one block of sixteen bytes");

            Assert.Equal(v_Text, AES.Decrypt(AES.Encrypt(v_Text, "secret"), "secret"));
        }

        [Fact]
        public void NullOrEmptySecret_Throws()
        {
            byte[] v_Data = new byte[16];

            foreach (string v_Secret in new string[] { null, "" })
            {
                // Null and empty secrets must both raise ArgumentNullException naming
                // sharedSecret.
                Assert.Equal("sharedSecret", Assert.Throws<ArgumentNullException>(() => AES.Encrypt(v_Data, v_Secret)).ParamName);
                Assert.Equal("sharedSecret", Assert.Throws<ArgumentNullException>(() => AES.Decrypt(v_Data, v_Secret)).ParamName);
            }
        }
    }
}
