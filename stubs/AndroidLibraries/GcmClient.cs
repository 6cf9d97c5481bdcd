// Stand-in for the Xamarin Google Cloud Messaging component (namespace Gcm.Client).
// There are no Google services here (and GCM itself has been shut down), so push registration does nothing: the
// checks pass and Register returns without error and without registering anything.
using Android.Content;

namespace Gcm.Client
{
    public static class GcmClient
    {
        /// <summary>Would check for Google Play services; passes here.</summary>
        public static void CheckDevice(Context context)
        {
        }

        /// <summary>Would check the manifest's GCM permissions and receiver; passes here.</summary>
        public static void CheckManifest(Context context)
        {
        }

        /// <summary>Would register the app for push messages of these senders; does nothing here.</summary>
        public static void Register(Context context, params string[] senderIds)
        {
        }
    }

    /// <summary>
    /// Base of an app's GCM broadcast receiver (T is its GCM service). Empty: no push message ever arrives here.
    /// </summary>
    public abstract class GcmBroadcastReceiverBase<T>
    {
    }
}
