// Stand-in for Xamarin.Forms' Android platform part (Xamarin.Forms.Platform.Android): the class Xamarin.Forms.Forms.
// The real Xamarin.Forms 5.0.0.2662 package (Core) is used as it is; Forms.Init gives it what the Android platform
// would: Device.PlatformServices (AndroidPlatformServices below) and the idiom Phone (the launcher plays a phone).
// With that, DependencyService.Get<T>() finds [assembly: Dependency(typeof(...))] classes in all loaded assemblies, and
// Device.Idiom works. Forms.Context is the activity passed to Init.
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>The activity passed to Init.</summary>
        [Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
        public static Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            if (activity == null)
                throw new ArgumentNullException(nameof(activity));
#pragma warning disable CS0618
            Context = activity;
#pragma warning restore CS0618
            // Device.PlatformServices throws when read before it is set, so Init keeps its own flag.
            if (!IsInitialized)
                Device.PlatformServices = new AndroidPlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            IsInitialized = true;
        }
    }

    /// <summary>Xamarin.Forms' platform services on the Android stand-in; only what the app needs.</summary>
    internal sealed class AndroidPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired { get { return false; } }

        public string RuntimePlatform { get { return Device.Android; } }

        public OSAppTheme RequestedTheme { get { return OSAppTheme.Light; } }

        public void BeginInvokeOnMainThread(Action action)
        {
            AndroidStandIn.Host.RunOnUiThread(action);
        }

        /// <summary>All loaded assemblies: DependencyService scans them for [assembly: Dependency].</summary>
        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            using (var sha = SHA1.Create())
                return Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        }

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return Convert.ToHexString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Task.Run(async () =>
            {
                while (true)
                {
                    await Task.Delay(interval).ConfigureAwait(false);
                    var again = new TaskCompletionSource<bool>();
                    BeginInvokeOnMainThread(() =>
                    {
                        try { again.SetResult(callback()); }
                        catch (Exception e) { again.SetException(e); }
                    });
                    if (!await again.Task.ConfigureAwait(false))
                        return;
                }
            });
        }

        public Ticker CreateTicker() { throw new NotImplementedException(); }
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) { throw new NotImplementedException(); }
        public Color GetNamedColor(string name) { throw new NotImplementedException(); }
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) { throw new NotImplementedException(); }
        public IIsolatedStorageFile GetUserStoreForApplication() { throw new NotImplementedException(); }
        public void OpenUriAction(Uri uri) { throw new NotImplementedException(); }
        public void QuitApplication() { throw new NotImplementedException(); }
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) { throw new NotImplementedException(); }
    }
}
