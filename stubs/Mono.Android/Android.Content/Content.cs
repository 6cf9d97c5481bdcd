// Stand-in for Xamarin.Android's Mono.Android: Android.Content (Context, Intent, dialog click args),
// Android.Content.PM (PackageManager from Properties/AndroidManifest.xml; no other apps installed) and
// Android.Content.Res (Resources: raw files and drawables of the app's Resource class).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Android.Content.PM;
using Android.Content.Res;
using AndroidStandIn;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
    }

    public class ActivityNotFoundException : Java.Lang.Throwable
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }

        /// <summary>-1 positive, -2 negative, -3 neutral button, or the index of the item picked.</summary>
        public int Which { get; }
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string ConnectivityService = "connectivity";

        /// <summary>The app's private files folder: &lt;Host.DataFolder&gt;/files.</summary>
        public Java.IO.File FilesDir => new Java.IO.File(Host.DataSubfolder("files"));

        public string PackageName => AppManifest.Current.Package;

        public PackageManager PackageManager => new PackageManager();

        public Resources Resources => new Resources(this);

        public virtual void StartActivity(Intent intent)
        {
            Host.RequestStart(intent, null, -1);
        }

        public virtual void StartActivity(Type type)
        {
            StartActivity(new Intent(this, type));
        }

        public Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case InputMethodService: return Host.InputMethods;
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                // Any other name gives null here, including services that Android does provide,
                // such as the window or alarm service.
                default: return null;
            }
        }

        /// <summary>The assembly whose Resource class names this context's resources.</summary>
        internal virtual Assembly ResourceAssembly => Host.AppAssembly;
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }

        public Intent(string action) { Action = action; }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type) { SetClass(packageContext, type); }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; private set; }

        public string Package { get; private set; }

        public ActivityFlags Flags { get; private set; }

        /// <summary>The activity class this intent names, or null for an intent meant for another app.</summary>
        internal Type ComponentType { get; private set; }

        /// <summary>
        /// packageContext is ignored here. Android takes the component's package name from it.
        /// </summary>
        public Intent SetClass(Context packageContext, Type type)
        {
            ComponentType = type;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { extras[name] = value; return this; }

        public string GetStringExtra(string name) => extras.TryGetValue(name, out object v) ? v as string : null;

        public bool GetBooleanExtra(string name, bool defaultValue) => extras.TryGetValue(name, out object v) && v is bool b ? b : defaultValue;

        public override string ToString()
        {
            var sb = new StringBuilder("Intent {");
            if (Action != null) sb.Append(" act=").Append(Action);
            if (Data != null) sb.Append(" dat=").Append(Data);
            if (Package != null) sb.Append(" pkg=").Append(Package);
            if (ComponentType != null) sb.Append(" cmp=").Append(ComponentType.FullName);
            if (extras.Count > 0) sb.Append(" (has extras)");
            return sb.Append(" }").ToString();
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2,
        Behind = 3,
        Sensor = 4,
        Nosensor = 5,
        SensorLandscape = 6,
        SensorPortrait = 7,
        ReverseLandscape = 8,
        ReversePortrait = 9,
        FullSensor = 10,
        UserLandscape = 11,
        UserPortrait = 12,
        FullUser = 13,
        Locked = 14,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
        MatchAll = 0x20000,
    }

    public class PackageInfo : Java.Lang.Object
    {
        internal PackageInfo(string packageName, int versionCode, string versionName)
        {
            PackageName = packageName;
            VersionCode = versionCode;
            VersionName = versionName;
        }

        public string PackageName { get; }
        public int VersionCode { get; }
        public string VersionName { get; }
    }

    /// <summary>Knows only the app itself (from its AndroidManifest.xml); no other app is installed.</summary>
    public class PackageManager : Java.Lang.Object
    {
        internal PackageManager() { }

        /// <summary>
        /// flags is ignored here, and the result carries only the package name and version. On
        /// Android, the Activities flag also fills in the app's activities.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            AppManifest m = AppManifest.Current;
            if (packageName != m.Package) throw new NameNotFoundException(packageName);
            return new PackageInfo(m.Package, m.VersionCode, m.VersionName);
        }

        /// <summary>No other app is installed, so there is nothing to launch.</summary>
        public Intent GetLaunchIntentForPackage(string packageName) => null;

        public class NameNotFoundException : Java.Lang.Throwable
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        private readonly Context context;

        internal Resources(Context context) { this.context = context; }

        /// <summary>Opens Resources/raw/NAME.* for the id's name in the app's Resource.Raw.</summary>
        public Stream OpenRawResource(int id)
        {
            string path = ResourceFiles.RawFile(context, id);
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            string name = ResourceTable.For(context).Name("Drawable", id)
                ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            return new Android.Graphics.Drawables.Drawable(id, name);
        }

        public class NotFoundException : Java.Lang.Throwable
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}
