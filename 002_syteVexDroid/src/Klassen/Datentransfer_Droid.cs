using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// Android implementation of IDatentransfer: encryption of the login data for the web service
    /// and the MD5 checksum of transferred files.
    /// Scheme (the server uses the same): key = PBKDF2 (Rfc2898DeriveBytes) of the pass phrase
    /// (UTF-8) with HMAC-SHA256, 10000 iterations, 32 bytes, salt = the UTF-8 bytes of
    /// "syteVex.Datentransfer"; cipher AES-256 in CBC mode with PKCS7 padding and a random 16-byte
    /// IV; the plain text is UTF-8; result = Base64 of IV followed by the cipher text.
    /// </summary>
    public class Datentransfer_Droid : syteVex.Interface.IDatentransfer
    {
        private static readonly byte[] salt = Encoding.UTF8.GetBytes("syteVex.Datentransfer");
        private const int iterationen = 10000;

        public string Encrypt(string plainText, string passPhrase)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = schluessel(passPhrase);
                aes.GenerateIV();
                byte[] verschluesselt = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV, PaddingMode.PKCS7);
                byte[] ergebnis = new byte[aes.IV.Length + verschluesselt.Length];
                aes.IV.CopyTo(ergebnis, 0);
                verschluesselt.CopyTo(ergebnis, aes.IV.Length);
                return Convert.ToBase64String(ergebnis);
            }
        }

        public string Decrypt(string cipherText, string passPhrase)
        {
            byte[] daten = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = schluessel(passPhrase);
                byte[] iv = new byte[16];
                Array.Copy(daten, iv, iv.Length);
                byte[] entschluesselt = aes.DecryptCbc(new ReadOnlySpan<byte>(daten, iv.Length, daten.Length - iv.Length), iv, PaddingMode.PKCS7);
                return Encoding.UTF8.GetString(entschluesselt);
            }
        }

        /// <summary>
        /// MD5 der Datei als Hex-Text in Kleinbuchstaben (32 Zeichen), wie ihn der Server für die
        /// bereitgestellte Datenbank liefert.
        /// </summary>
        public string getMD5Checksum(string filePath)
        {
            using (FileStream datei = File.OpenRead(filePath))
            {
                return Convert.ToHexStringLower(MD5.HashData(datei));
            }
        }

        private static byte[] schluessel(string passPhrase)
        {
            return Rfc2898DeriveBytes.Pbkdf2(passPhrase, salt, iterationen, HashAlgorithmName.SHA256, 32);
        }
    }
}
