using System.Globalization;

[assembly: Xamarin.Forms.Dependency(typeof(syteVex.Droid.Klassen.Localize_Droid))]

namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// Android implementation of ILocalize, registered for the Xamarin.Forms DependencyService: the
    /// culture follows the language setting ("default" = the device language, otherwise a culture
    /// name such as "de-DE" or "en-GB").
    /// </summary>
    public class Localize_Droid : syteVex.Interface.ILocalize
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            string sprache = syteVex.Klassen.Settings.Sprache;
            if (sprache == null || sprache == "default")
                return CultureInfo.CurrentUICulture;
            try
            {
                return new CultureInfo(sprache);
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.CurrentUICulture;
            }
        }

        public void SetLocale()
        {
            CultureInfo ci = GetCurrentCultureInfo();
            CultureInfo.DefaultThreadCurrentCulture = ci;
            CultureInfo.DefaultThreadCurrentUICulture = ci;
        }
    }
}
