// Stand-in for Xamarin.Android's Mono.Android: small Android namespaces — Android.Net (network state from
// Host.NetworkConnected, Uri), Android.Bluetooth (an adapter with no paired device in reach), Android.Runtime,
// Android.Manifest and Android.Resource constants, the support-library permission helpers (all granted),
// Android.Text, Android.Util, and the namespaces the app only names in using lines.
using System;
using System.Collections.Generic;
using System.IO;
using AndroidStandIn;

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        public static Uri Parse(string uriString)
        {
            if (uriString == null) throw new ArgumentNullException(nameof(uriString));
            return new StringUri(uriString);
        }

        private sealed class StringUri : Uri
        {
            private readonly string text;
            public StringUri(string text) { this.text = text; }
            public override string ToString() => text;
        }
    }

    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1,
    }

    public class NetworkInfo : Java.Lang.Object
    {
        private readonly State state;

        internal NetworkInfo(bool connected)
        {
            state = connected ? State.Connected : State.Disconnected;
        }

        public bool IsConnected => state == State.Connected;

        public State GetState() => state;

        public sealed class State : Java.Lang.Object
        {
            private readonly string name;
            private State(string name) { this.name = name; }

            public static readonly State Connected = new State("CONNECTED");
            public static readonly State Disconnected = new State("DISCONNECTED");

            public override string ToString() => name;
        }
    }

    /// <summary>The machine's network counts as Wi-Fi; Host.NetworkConnected switches it off for a test.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager() { }

        public NetworkInfo ActiveNetworkInfo => Host.NetworkConnected ? new NetworkInfo(true) : null;

        public NetworkInfo GetNetworkInfo(ConnectivityType networkType) =>
            new NetworkInfo(Host.NetworkConnected && networkType == ConnectivityType.Wifi);
    }
}

namespace Android.Bluetooth
{
    /// <summary>The phone's Bluetooth adapter: switched off, with no paired device.</summary>
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        private static readonly BluetoothAdapter adapter = new BluetoothAdapter();
        private readonly List<BluetoothDevice> bonded = new List<BluetoothDevice>();

        private BluetoothAdapter() { }

        public static BluetoothAdapter DefaultAdapter => adapter;

        /// <summary>
        /// This is fixed at false. On Android it reports the adapter's real state, and
        /// DefaultAdapter there is null on a phone without Bluetooth.
        /// </summary>
        public bool IsEnabled => false;

        public ICollection<BluetoothDevice> BondedDevices => bonded.AsReadOnly();
    }

    public sealed class BluetoothDevice : Java.Lang.Object
    {
        internal BluetoothDevice(string name) { Name = name; }

        public string Name { get; }

        public BluetoothSocket CreateRfcommSocketToServiceRecord(Java.Util.UUID uuid)
        {
            if (uuid == null) throw new ArgumentNullException(nameof(uuid));
            return new BluetoothSocket(this);
        }
    }

    /// <summary>An RFCOMM socket. No device is in reach, so Connect fails as on a phone, and the streams of the
    /// unconnected socket fail too.</summary>
    public sealed class BluetoothSocket : Java.Lang.Object, IDisposable
    {
        internal BluetoothSocket(BluetoothDevice device)
        {
            InputStream = new UnconnectedStream();
            OutputStream = new UnconnectedStream();
        }

        public bool IsConnected => false;
        public Stream InputStream { get; }
        public Stream OutputStream { get; }

        public void Connect()
        {
            // This throws every time without trying to connect, whereas Android throws an
            // IOException only when a real connection attempt fails.
            throw new Java.IO.IOException("read failed, socket might closed or timeout, read ret: -1");
        }

        public void Close() { }

        public void Dispose() => Close();

        private sealed class UnconnectedStream : Stream
        {
            public override bool CanRead => true;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public override void Flush() { }
            public override int Read(byte[] buffer, int offset, int count) => throw new Java.IO.IOException("socket closed");
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
            public override void Write(byte[] buffer, int offset, int count) => throw new Java.IO.IOException("socket closed");
        }
    }
}

namespace Android.Runtime
{
    /// <summary>
    /// Xamarin's UpdateIdValues rewrites the app's resource id fields at start-up. Here the body is
    /// empty, so every id keeps its constant value.
    /// </summary>
    public static class ResourceIdManager
    {
        /// <summary>Resource ids are fixed constants here; there is nothing to update.</summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }

    /// <summary>Android's own resource ids.</summary>
    public static class Resource
    {
        public static class Attribute
        {
            public const int AlertDialogIcon = 16843605;
        }

        public static class Id
        {
            public const int Message = 16908299;
        }

        public static class Layout
        {
            public const int SimpleDropDownItem1Line = 17367050;
        }
    }
}

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        /// <summary>The user of this phone grants every permission, so a request changes nothing.</summary>
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
        {
            // Beyond these checks nothing happens. Android would show the permission dialog and
            // later call the activity's OnRequestPermissionsResult, which is never called here.
            if (activity == null) throw new ArgumentNullException(nameof(activity));
            if (permissions == null) throw new ArgumentNullException(nameof(permissions));
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static Android.Content.PM.Permission CheckSelfPermission(Android.Content.Context context, string permission)
        {
            if (permission == null) throw new ArgumentNullException(nameof(permission));
            // This always returns Granted and ignores the context. Android returns Denied for a
            // runtime permission the user has not granted.
            return Android.Content.PM.Permission.Granted;
        }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        DatetimeVariationDate = 0x10,
        DatetimeVariationTime = 0x20,
        TextVariationPassword = 0x80,
        NumberFlagSigned = 0x1000,
        NumberFlagDecimal = 0x2000,
        TextFlagMultiLine = 0x20000,
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        /// <summary>The whole text (ToString() gives it as a string).</summary>
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        internal AfterTextChangedEventArgs(string text) { Text = text; }

        /// <summary>The text after the change.</summary>
        internal string Text { get; }
    }
}

namespace Android.Util
{
    /// <summary>
    /// This derives from Throwable directly, while Android's AndroidRuntimeException extends
    /// RuntimeException, so a catch for Java.Lang.RuntimeException misses it here.
    /// </summary>
    public class AndroidRuntimeException : Java.Lang.Throwable
    {
        public AndroidRuntimeException(string message) : base(message) { }
    }
}

// Namespaces the app names only in using lines; each needs one type to exist.
namespace Android.Text.Method { public static class StandInNamespace { } }
namespace Android.SE.Omapi { public static class StandInNamespace { } }
namespace Android.InputMethodServices { public static class StandInNamespace { } }
namespace Android.Gestures { public static class StandInNamespace { } }
namespace Android.Telephony { public static class StandInNamespace { } }
namespace Android.Hardware { public static class StandInNamespace { } }
namespace Android.Support.V4.Widget { public static class StandInNamespace { } }
namespace Android.Support.V7.Widget { public static class StandInNamespace { } }
