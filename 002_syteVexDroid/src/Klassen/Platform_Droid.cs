using Android.Content;

namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// Android implementation of IPlatform: starts another app or, when it is not installed, opens
    /// its page in the store.
    /// </summary>
    public class Platform_Droid : syteVex.Interface.IPlatform
    {
        public void OpenAppOrStore(string packageName)
        {
            Context ctx = ServiceLocator_Android.Context;
            Intent intent = ctx.PackageManager.GetLaunchIntentForPackage(packageName);
            if (intent != null)
            {
                ctx.StartActivity(intent);
                return;
            }
            try
            {
                ctx.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + packageName)));
            }
            catch (ActivityNotFoundException)
            {
                // Ohne Store-App wird die Seite im Browser geöffnet.
                ctx.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=" + packageName)));
            }
        }
    }
}
