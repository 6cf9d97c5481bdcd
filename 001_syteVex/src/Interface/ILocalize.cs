/*
 * Contract that returns the current CultureInfo and applies a locale through SetLocale.
 */
using System.Globalization;

namespace syteVex.Interface
{
    public interface ILocalize
    {
          CultureInfo GetCurrentCultureInfo();
         void SetLocale();
    }
}
