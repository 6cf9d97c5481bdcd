/*
 * Contract of four parameterless methods that each return a string: getLibaryDirectory,
 * GetIdentifier, GetDevice and GetVersion.
 */
namespace syteVex.Interface
{
    public interface ISettings
    {
        string getLibaryDirectory();
        string GetIdentifier();
        string GetDevice();
        string GetVersion();
    }
}
