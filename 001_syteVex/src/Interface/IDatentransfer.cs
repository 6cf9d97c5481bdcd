/*
 * Contract for passphrase-based string Encrypt and Decrypt, plus getMD5Checksum, which takes a
 * file path.
 */
namespace syteVex.Interface
{
    public interface IDatentransfer
    {
        string Decrypt(string cipherText, string passPhrase);
        string Encrypt(string plainText, string passPhrase);
        string getMD5Checksum(string filePath);
    }
}
