// Stand-in for Xamarin.Android's Mono.Android: Android.OS (Bundle, Environment, Handler/Message on the launcher's
// UI thread, Process, IBinder).
using System;
using System.Collections.Generic;
using AndroidStandIn;

namespace Android.OS
{
    /// <summary>Saved instance state. The host never saves state, so activities always get null.</summary>
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, Bundle> bundles = new Dictionary<string, Bundle>();

        public Bundle GetBundle(string key) => bundles.TryGetValue(key, out Bundle b) ? b : null;
        public void PutBundle(string key, Bundle value) => bundles[key] = value;
    }

    public interface IBinder
    {
    }

    public static class Environment
    {
        /// <summary>The shared storage ("sdcard"): &lt;Host.DataFolder&gt;/sdcard.</summary>
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Host.DataSubfolder("sdcard"));
    }

    public sealed class Message : Java.Lang.Object
    {
        public int What { get; set; }
        public int Arg1 { get; set; }
        public int Arg2 { get; set; }
        public Java.Lang.Object Obj { get; set; }
        internal Handler Target { get; set; }

        public void SendToTarget() => Target.SendMessage(this);
    }

    /// <summary>Runs messages and actions on the UI thread (the thread that called Host.AttachUiThread):
    /// from that thread at once, from other threads through the UI queue.</summary>
    public class Handler : Java.Lang.Object
    {
        private readonly Action<Message> callback;

        public Handler() { }

        public Handler(Action<Message> handler) { callback = handler; }

        /// <summary>Called for each message when no callback was given to the constructor.</summary>
        public virtual void HandleMessage(Message msg) { }

        private void Dispatch(Message msg)
        {
            if (callback != null) callback(msg);
            else HandleMessage(msg);
        }

        public bool Post(Action action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            Host.RunOnUiThread(action);
            return true;
        }

        public bool SendMessage(Message msg)
        {
            if (msg == null) throw new ArgumentNullException(nameof(msg));
            Host.RunOnUiThread(() => Dispatch(msg));
            return true;
        }

        public bool SendEmptyMessage(int what) => SendMessage(new Message { What = what });

        public Message ObtainMessage(int what) => new Message { What = what, Target = this };
        public Message ObtainMessage(int what, int arg1, int arg2, Java.Lang.Object obj) =>
            new Message { What = what, Arg1 = arg1, Arg2 = arg2, Obj = obj, Target = this };
    }

    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;

        /// <summary>Ends the app: the host's activity stack is cleared and Host.Ended set. The .NET process
        /// (the launcher or the test run) goes on.</summary>
        public static void KillProcess(int pid)
        {
            if (pid == MyPid()) Host.EndApp();
        }
    }
}
