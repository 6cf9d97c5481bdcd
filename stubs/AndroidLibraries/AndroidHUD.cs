// Stand-in for AndHUD (namespace AndroidHUD), the progress/success overlay of Xamarin.Android apps.
// Nothing is drawn here: the HUD records what it shows. AndHUD.Shared.CurrentText is the text on screen now (null
// when dismissed), LastText the last text ever shown (kept after dismissal, for tests). ShowSuccess shows its text
// until its timeout passes (then the HUD dismisses itself, as on a phone) or Dismiss is called. Thread-safe: the app
// shows and dismisses it from background tasks.
using System;
using System.Threading.Tasks;
using Android.Content;

namespace AndroidHUD
{
    public enum MaskType
    {
        None,
        Clear,
        Black
    }

    public class AndHUD
    {
        private static readonly AndHUD shared = new AndHUD();
        public static AndHUD Shared { get { return shared; } }

        private readonly object gate = new object();
        private long generation;
        private string currentText;
        private string lastText;
        private int currentProgress = -1;
        private MaskType currentMaskType = MaskType.None;
        private bool currentIsSuccess;
        private bool isShowing;

        /// <summary>Raised after the HUD's state changed (shown, changed or dismissed).</summary>
        public event EventHandler Changed;

        /// <summary>True while the HUD is on screen.</summary>
        public bool IsShowing { get { lock (gate) { return isShowing; } } }

        /// <summary>The text shown now, null when dismissed (or when shown without text).</summary>
        public string CurrentText { get { lock (gate) { return currentText; } } }

        /// <summary>The last text shown, kept after dismissal.</summary>
        public string LastText { get { lock (gate) { return lastText; } } }

        /// <summary>Progress of the HUD shown now (-1: a spinner without percentage).</summary>
        public int CurrentProgress { get { lock (gate) { return currentProgress; } } }

        public MaskType CurrentMaskType { get { lock (gate) { return currentMaskType; } } }

        /// <summary>True when the HUD shown now is a success HUD.</summary>
        public bool CurrentIsSuccess { get { lock (gate) { return currentIsSuccess; } } }

        /// <summary>Shows the HUD with a status text; progress -1 is a spinner without percentage.</summary>
        public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black,
            TimeSpan? timeout = null)
        {
            Set(status, progress, maskType, false, timeout);
        }

        /// <summary>Shows a success HUD with a text; it dismisses itself after the timeout, if one is given.</summary>
        public void ShowSuccess(Context context, string status = null, MaskType maskType = MaskType.Black,
            TimeSpan? timeout = null)
        {
            Set(status, -1, maskType, true, timeout);
        }

        /// <summary>Takes the HUD off the screen.</summary>
        public void Dismiss(Context context = null)
        {
            lock (gate)
            {
                generation++;
                isShowing = false;
                currentText = null;
                currentProgress = -1;
                currentMaskType = MaskType.None;
                currentIsSuccess = false;
            }
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private void Set(string status, int progress, MaskType maskType, bool success, TimeSpan? timeout)
        {
            long mine;
            lock (gate)
            {
                mine = ++generation;
                isShowing = true;
                currentText = status;
                if (status != null)
                    lastText = status;
                currentProgress = progress;
                currentMaskType = maskType;
                currentIsSuccess = success;
            }
            Changed?.Invoke(this, EventArgs.Empty);
            if (timeout.HasValue && timeout.Value > TimeSpan.Zero)
            {
                Task.Delay(timeout.Value).ContinueWith(_ =>
                {
                    bool dismiss;
                    lock (gate) { dismiss = generation == mine; }
                    if (dismiss)
                        Dismiss();
                });
            }
        }
    }
}
