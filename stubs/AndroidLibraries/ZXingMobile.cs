// Stand-in for ZXing.Net.Mobile (namespace ZXing.Mobile), the camera barcode scanner of Xamarin.Android apps.
// There is no camera here: the camera is a device, and ScannerDevice plays it. Scan() registers a pending scan and
// returns a Task at once (the UI thread is never blocked); a launcher or a test answers it with
// ScannerDevice.Answer(text) -- the text the person "scanned", given back as a real ZXing.Result (ZXing.Net) with
// format CODE_128 -- or with Answer(null), which cancels the scan, and Scan's task then yields null as the real
// scanner does when the user presses Back. The scan completes on the Android stand-in's UI thread (at once when
// Answer is called there, else queued for it), so the app's code after `await scanner.Scan(...)` runs on the UI
// thread as on a phone (no SynchronizationContext is used).
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using AndroidStandIn;

namespace ZXing.Mobile
{
    /// <summary>Options of a scan. Kept as set; nothing decodes images here.</summary>
    public class MobileBarcodeScanningOptions
    {
        public bool? AutoRotate { get; set; }
        public bool? TryHarder { get; set; }
    }

    /// <summary>The scanner. Scan waits for ScannerDevice.Answer.</summary>
    public class MobileBarcodeScanner
    {
        /// <summary>The Application passed to the last Initialize call.</summary>
        public static Application InitializedApplication { get; private set; }

        public static void Initialize(Application app)
        {
            InitializedApplication = app;
        }

        public bool UseCustomOverlay { get; set; }

        /// <summary>The app's own overlay view (shown over the camera picture on a phone).</summary>
        public View CustomOverlay { get; set; }

        /// <summary>Whether the torch is on; ToggleTorch switches it.</summary>
        public bool IsTorchOn { get; private set; }

        public void ToggleTorch()
        {
            IsTorchOn = !IsTorchOn;
        }

        /// <summary>Starts a scan; the task completes when ScannerDevice.Answer is called.</summary>
        public Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            return ScannerDevice.Request(this, options ?? new MobileBarcodeScanningOptions());
        }
    }

    /// <summary>
    /// The camera as a device: holds the one scan that is waiting, which a launcher or test answers. Thread-safe.
    /// </summary>
    public static class ScannerDevice
    {
        private static readonly object gate = new object();
        private static TaskCompletionSource<Result> pending;
        private static MobileBarcodeScanner pendingScanner;
        private static MobileBarcodeScanningOptions pendingOptions;

        /// <summary>True while a Scan is waiting for an answer.</summary>
        public static bool IsWaiting
        {
            get { lock (gate) { return pending != null; } }
        }

        /// <summary>The scanner whose Scan is waiting (its CustomOverlay is what the phone would show), or null.</summary>
        public static MobileBarcodeScanner WaitingScanner
        {
            get { lock (gate) { return pendingScanner; } }
        }

        /// <summary>The options of the waiting scan, or null.</summary>
        public static MobileBarcodeScanningOptions WaitingOptions
        {
            get { lock (gate) { return pendingOptions; } }
        }

        /// <summary>Raised (on the thread that called Scan) when a new scan starts waiting.</summary>
        public static event EventHandler ScanRequested;

        /// <summary>Makes the given scan the waiting one (null: none waits) and returns the one that waited.</summary>
        private static TaskCompletionSource<Result> Replace(TaskCompletionSource<Result> tcs, MobileBarcodeScanner scanner, MobileBarcodeScanningOptions options)
        {
            lock (gate)
            {
                TaskCompletionSource<Result> waited = pending;
                pending = tcs;
                pendingScanner = scanner;
                pendingOptions = options;
                return waited;
            }
        }

        internal static Task<Result> Request(MobileBarcodeScanner scanner, MobileBarcodeScanningOptions options)
        {
            // No RunContinuationsAsynchronously: the awaiting code continues on the thread that answers.
            var tcs = new TaskCompletionSource<Result>();
            TaskCompletionSource<Result> replaced = Replace(tcs, scanner, options);
            // Only one camera: a scan started while another waits ends the older one as cancelled.
            if (replaced != null)
                Host.RunOnUiThread(() => replaced.TrySetResult(null));
            ScanRequested?.Invoke(null, EventArgs.Empty);
            return tcs.Task;
        }

        /// <summary>
        /// Answers the waiting scan: text is what was scanned (a ZXing.Result with format CODE_128), null cancels the
        /// scan (Scan yields null). Returns false when no scan was waiting. The scan completes on the UI thread: inside
        /// this call when called there (the app's code after the await runs before Answer returns), else queued.
        /// </summary>
        public static bool Answer(string textOrNullForCancel)
        {
            TaskCompletionSource<Result> tcs = Replace(null, null, null);
            if (tcs == null)
                return false;
            Result result = textOrNullForCancel == null
                ? null
                : new Result(textOrNullForCancel, null, null, BarcodeFormat.CODE_128);
            Host.RunOnUiThread(() => tcs.TrySetResult(result));
            return true;
        }
    }
}
