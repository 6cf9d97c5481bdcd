/*
 * Contract with a single method, OpenAppOrStore, which takes a package name string.
 */
namespace syteVex.Interface
{
    public interface IPlatform {

        void OpenAppOrStore(string packageName);

    }
}
