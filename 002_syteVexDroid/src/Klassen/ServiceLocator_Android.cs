using Android.Content;
using Android.OS;

namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// Global holder of the Android context, the start bundle and the version name, filled in
    /// MainActivity.OnCreate before the platform services (Settings_Droid, Platform_Droid) use them.
    /// </summary>
    public static class ServiceLocator_Android
    {
        public static Context Context { get; set; }
        public static Bundle Bundle { get; set; }
        public static string Version { get; set; }
    }
}
