// Stand-in for Xamarin.Android's Mono.Android: the host that plays the phone. It keeps the activity stack and drives
// the activity lifecycle, holds what the app shows (dialogs, popup menus, toasts, intents for other apps), owns the
// UI queue (RunOnUiThread, Handler, activity changes, layout-time events) and lets a launcher or a test act as a user.
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace AndroidStandIn
{
    public static class Host
    {
        private static readonly object gate = new object();
        private static readonly List<Activity> stack = new List<Activity>();
        private static readonly List<Dialog> dialogs = new List<Dialog>();
        private static readonly Queue<Action> uiQueue = new Queue<Action>();
        private static readonly List<Action> pendingTransitions = new List<Action>();
        private static bool transitionsPosted;
        private static Thread uiThread;
        private static int idleBaseline = -1;
        private static string dataFolder;
        private static Application application;
        private static PopupMenu openPopup;
        private static InputMethodManager inputMethods;

        // ---- settings and what the app has shown ----

        /// <summary>The phone's storage: FilesDir is DataFolder/files, ExternalStorageDirectory DataFolder/sdcard.
        /// Default $HOME/.sytevex.</summary>
        public static string DataFolder
        {
            get => dataFolder ?? System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".sytevex");
            set => dataFolder = value;
        }

        internal static string DataSubfolder(string name)
        {
            string path = System.IO.Path.Combine(DataFolder, name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>The app's assembly (holding its Resource class). Set by StartMainLauncher or by the first activity started.</summary>
        public static Assembly AppAssembly { get; set; }

        public static Application Application
        {
            get
            {
                lock (gate) return application ?? (application = new Application());
            }
        }

        internal static InputMethodManager InputMethods
        {
            get
            {
                lock (gate) return inputMethods ?? (inputMethods = new InputMethodManager());
            }
        }

        /// <summary>Texts of the toasts shown, oldest first.</summary>
        public static List<string> Toasts { get; } = new List<string>();

        /// <summary>Intents meant for other apps or store pages (as Intent.ToString()), which are not opened.</summary>
        public static List<string> ExternalIntents { get; } = new List<string>();

        /// <summary>Set when the app killed its process (Android.OS.Process.KillProcess); the stack is empty then.</summary>
        public static bool Ended { get; private set; }

        /// <summary>Whether the phone has a network (shown as connected Wi-Fi). Default true.</summary>
        public static bool NetworkConnected { get; set; } = true;

        /// <summary>Android's touch mode: on while the user taps; keys and RequestFocusFromTouch leave it.
        /// In touch mode only views focusable in touch mode (text fields) take the focus.</summary>
        public static bool TouchMode { get; set; } = true;

        internal static void AddToast(string text)
        {
            lock (Toasts) Toasts.Add(text);
        }

        // ---- activities ----

        /// <summary>The activity stack, bottom first.</summary>
        public static IReadOnlyList<Activity> Activities
        {
            get { lock (gate) return stack.ToArray(); }
        }

        /// <summary>The activity on top (the screen shown), or null.</summary>
        public static Activity Current
        {
            get { lock (gate) return stack.Count > 0 ? stack[stack.Count - 1] : null; }
        }

        /// <summary>Starts an activity now (create, start, resume, post-resume, first layout) and returns it.</summary>
        public static Activity StartActivity(Type activityType) => StartActivity(new Intent(Application, activityType));

        public static Activity StartActivity(Intent intent)
        {
            CheckStartable(intent);
            if (intent.ComponentType == null)
            {
                RecordExternal(intent);
                return null;
            }
            Activity started = null;
            lock (gate) pendingTransitions.Add(() => started = DoStart(intent, null, -1));
            ApplyTransitions();
            return started;
        }

        /// <summary>Starts the activity marked [Activity(MainLauncher = true)] in the app's assembly.</summary>
        public static Activity StartMainLauncher(Assembly app)
        {
            if (app == null) throw new ArgumentNullException(nameof(app));
            AppAssembly = app;
            Type[] types;
            try
            {
                types = app.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            Type main = types.FirstOrDefault(t => !t.IsAbstract && typeof(Activity).IsAssignableFrom(t)
                    && t.GetCustomAttribute<ActivityAttribute>(false)?.MainLauncher == true)
                ?? throw new InvalidOperationException("No activity in " + app.GetName().Name + " has MainLauncher = true.");
            return StartActivity(new Intent(Application, main) { Action = "android.intent.action.MAIN" });
        }

        private static void CheckStartable(Intent intent)
        {
            if (intent == null) throw new ArgumentNullException(nameof(intent));
            Type t = intent.ComponentType;
            if (t != null && (t.IsAbstract || !typeof(Activity).IsAssignableFrom(t)))
                throw new ActivityNotFoundException("Unable to find explicit activity class {" + t.FullName + "}");
        }

        private static void RecordExternal(Intent intent)
        {
            lock (ExternalIntents) ExternalIntents.Add(intent.ToString());
        }

        internal static void RequestStart(Intent intent, Activity caller, int requestCode)
        {
            CheckStartable(intent);
            if (intent.ComponentType == null)
            {
                RecordExternal(intent);
                return;
            }
            ScheduleTransition(() => DoStart(intent, caller, requestCode));
        }

        internal static void RequestFinish(Activity activity) => ScheduleTransition(() => DoFinish(activity));

        /// <summary>Activity changes the app asks for run after the UI work in progress, as on Android.</summary>
        private static void ScheduleTransition(Action op)
        {
            bool post;
            lock (gate)
            {
                pendingTransitions.Add(op);
                post = !transitionsPosted;
                transitionsPosted = true;
            }
            if (post) Post(ApplyTransitions);
        }

        private static void ApplyTransitions()
        {
            List<Action> ops;
            lock (gate)
            {
                ops = new List<Action>(pendingTransitions);
                pendingTransitions.Clear();
                transitionsPosted = false;
            }
            if (ops.Count == 0) return;
            foreach (Action op in ops) op();
            ResumeTop();
        }

        private static Activity DoStart(Intent intent, Activity caller, int requestCode)
        {
            if (Ended) return null;
            Type type = intent.ComponentType;
            Activity previous = Current;
            if (previous != null && previous.State == Activity.LifeState.Resumed) previous.PerformPause();
            if (AppAssembly == null && ResourceTable.HasResourceClass(type.Assembly)) AppAssembly = type.Assembly;
            Activity a;
            try
            {
                a = (Activity)Activator.CreateInstance(type, true);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            a.Intent = intent;
            a.ResultTo = caller;
            a.RequestCode = requestCode;
            lock (gate) stack.Add(a);
            a.PerformCreate();
            if (a.IsFinishing) return a;
            a.PerformStart();
            if (a.IsFinishing) return a;
            a.PerformResume();
            FirstShow(a);
            if (previous != null && previous != a && previous.State == Activity.LifeState.Paused)
            {
                previous.PerformStop();
                if (previous.NoHistory && !previous.IsFinishing)
                {
                    previous.IsFinishing = true;
                    DoFinish(previous);
                }
            }
            return a;
        }

        /// <summary>The window appears: the first focusable view takes the focus, the action bar asks for the options menu.</summary>
        private static void FirstShow(Activity a)
        {
            if (a.WasShown || a.State != Activity.LifeState.Resumed) return;
            a.WasShown = true;
            if (a.Decor.focusedInTree == null) a.Decor.RequestFocus();
            if (a.HasActionBar) a.PreparedOptionsMenu(false);
        }

        private static void DoFinish(Activity a)
        {
            lock (gate)
                if (!stack.Contains(a)) return;
            a.IsFinishing = true;
            if (a.State == Activity.LifeState.Resumed) a.PerformPause();
            lock (gate)
            {
                stack.Remove(a);
                if (openPopup != null && openPopup.Context == a) openPopup = null;
            }
            if (a.State == Activity.LifeState.Paused || a.State == Activity.LifeState.Started) a.PerformStop();
            if (a.State != Activity.LifeState.Destroyed) a.PerformDestroy();
            if (a.ResultTo != null && a.RequestCode >= 0)
                a.ResultTo.PendingResults.Add(Tuple.Create(a.RequestCode, a.ResultCode, a.ResultData));
        }

        /// <summary>After activity changes: the top activity comes back (results first), as on Android.</summary>
        private static void ResumeTop()
        {
            Activity top = Current;
            if (top == null || top.State == Activity.LifeState.Resumed || top.IsFinishing) return;
            if (top.State == Activity.LifeState.Stopped || top.State == Activity.LifeState.Created) top.PerformStart();
            Tuple<int, Result, Intent>[] results = top.PendingResults.ToArray();
            top.PendingResults.Clear();
            foreach (Tuple<int, Result, Intent> r in results) top.DeliverResult(r.Item1, r.Item2, r.Item3);
            top.PerformResume();
            FirstShow(top);
        }

        /// <summary>Hands a result to an activity's OnActivityResult (for an answer to an intent for another app,
        /// such as a picker).</summary>
        public static void DeliverActivityResult(Activity activity, int requestCode, Result resultCode, Intent data)
        {
            if (activity == null) throw new ArgumentNullException(nameof(activity));
            activity.DeliverResult(requestCode, resultCode, data);
        }

        internal static void EndApp()
        {
            lock (gate)
            {
                Ended = true;
                stack.Clear();
                pendingTransitions.Clear();
                transitionsPosted = false;
                openPopup = null;
            }
            lock (dialogs) dialogs.Clear();
            lock (uiQueue) uiQueue.Clear();
        }

        /// <summary>Forgets everything (stack, dialogs, toasts, intents, queue, UI thread, Ended, TouchMode,
        /// NetworkConnected) except DataFolder and AppAssembly, for the next test.</summary>
        public static void Reset()
        {
            EndApp();
            uiThread = null;
            idleBaseline = -1;
            Ended = false;
            lock (Toasts) Toasts.Clear();
            lock (ExternalIntents) ExternalIntents.Clear();
            TouchMode = true;
            NetworkConnected = true;
            AppManifest.Forget();
            lock (gate) inputMethods = null;
        }

        // ---- acting as the user ----

        /// <summary>The Back key: closes an open popup menu or suggestion list first; otherwise the focused view of
        /// the window in front gets the key (KeyPress, Down and Up) and, when it handles neither, the dialog in front
        /// is cancelled (if cancelable) or the activity shown gets OnBackPressed (the tab's activity when the focus
        /// is in it).</summary>
        public static void Back()
        {
            PopupMenu popup = OpenPopupMenu;
            if (popup != null)
            {
                popup.Dismiss();
                return;
            }
            Dialog dialog = TopDialog;
            if (dialog != null)
            {
                if (!BackToView(dialog.Decor.focusedInTree) && dialog.Cancelable) dialog.Cancel();
                return;
            }
            Activity a = Current;
            if (a == null) return;
            View focused = a.CurrentFocus;
            if (focused is AutoCompleteTextView ac && ac.IsPopupShowing)
            {
                ac.DismissDropDown();
                return;
            }
            Spinner open = Views(a.Decor).OfType<Spinner>().FirstOrDefault(s => s.IsDropDownShowing);
            if (open != null)
            {
                open.CloseDropDown();
                return;
            }
            if (BackToView(focused)) return;
            Activity target = a;
            foreach (LocalActivityManager m in a.Managers)
            {
                Activity child = m.CurrentActivity;
                if (child != null && focused != null && focused.IsDescendantOf(child.Decor)) target = child;
            }
            target.OnBackPressed();
        }

        /// <summary>The Back key to a focused view's key listener; true when it handled the Down or the Up.</summary>
        private static bool BackToView(View focused)
        {
            if (focused == null) return false;
            bool down = focused.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.Back));
            bool up = focused.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, Keycode.Back));
            return down || up;
        }

        /// <summary>The options menu of the activity shown (made by OnCreateOptionsMenu and prepared), or null.</summary>
        public static IMenu GetOptionsMenu() => Current?.PreparedOptionsMenu(false);

        /// <summary>Chooses an item of the options menu by its title (ignoring case) or id name: the menu is prepared
        /// (OnPrepareOptionsMenu) as when it opens, then OnOptionsItemSelected runs. False when the item is
        /// missing, hidden or disabled.</summary>
        public static bool SelectMenuItem(string titleOrIdName)
        {
            Activity a = Current;
            if (a == null) return false;
            var menu = (Android.Views.Menu)a.PreparedOptionsMenu(true);
            IMenuItem item = menu?.Find(titleOrIdName);
            if (item == null || !item.IsVisible || !item.IsEnabled) return false;
            a.SelectOptionsItem(item);
            return true;
        }

        /// <summary>The popup menu shown over the activity in front, or null.</summary>
        public static PopupMenu OpenPopupMenu
        {
            get
            {
                PopupMenu p;
                lock (gate) p = openPopup;
                return p != null && IsInFront(p.Context) ? p : null;
            }
        }

        internal static void PopupShown(PopupMenu popup)
        {
            lock (gate) openPopup = popup;
        }

        internal static void PopupDismissed(PopupMenu popup)
        {
            lock (gate)
                if (openPopup == popup) openPopup = null;
        }

        /// <summary>Picks an item of the open popup menu by title or id name.</summary>
        public static bool PickPopupItem(string titleOrIdName) => OpenPopupMenu?.PickItem(titleOrIdName) ?? false;

        /// <summary>The dialogs on the screen, the topmost last. As on Android, a dialog belongs to its activity's
        /// window: while another activity covers that one, its dialogs stay open but are not listed here.</summary>
        public static IReadOnlyList<Dialog> OpenDialogs
        {
            get
            {
                Dialog[] all;
                lock (dialogs) all = dialogs.ToArray();
                return all.Where(d => IsInFront(d.Context)).ToArray();
            }
        }

        public static Dialog TopDialog => OpenDialogs.LastOrDefault();

        /// <summary>Whether windows of this context are on the screen: it is the activity in front or one of its tabs
        /// (or not an activity at all).</summary>
        private static bool IsInFront(Context context)
        {
            if (!(context is Activity a)) return true;
            Activity top = Current;
            for (; a != null; a = a.Parent)
                if (a == top) return true;
            return false;
        }

        internal static void CheckCanShow(Dialog d)
        {
            if (d.Context is Activity a && a.State == Activity.LifeState.Destroyed)
                throw new WindowManagerBadTokenException("Unable to add window -- token is not valid; is your activity running?");
        }

        internal static void DialogShown(Dialog d)
        {
            lock (dialogs)
            {
                dialogs.Remove(d);
                dialogs.Add(d);
            }
        }

        internal static void DialogDismissed(Dialog d)
        {
            lock (dialogs) dialogs.Remove(d);
        }

        internal static void DismissDialogsOf(Activity a)
        {
            Dialog[] all;
            lock (dialogs) all = dialogs.ToArray();
            foreach (Dialog d in all)
                if (d.Context == a) d.Dismiss();
        }

        /// <summary>Presses a button of the topmost dialog: "positive", "negative", "neutral" or its text.</summary>
        public static bool PressDialogButton(string which) => TopDialog?.Press(which) ?? false;

        /// <summary>Picks item number index of the topmost (list) dialog.</summary>
        public static bool PickDialogItem(int index) => TopDialog?.PickItem(index) ?? false;

        /// <summary>The focused view of the window in front (the topmost dialog, else the activity shown), or null.</summary>
        public static View FocusedView
        {
            get
            {
                Dialog d = TopDialog;
                if (d != null) return d.Decor.focusedInTree;
                return Current?.CurrentFocus;
            }
        }

        /// <summary>A hardware key pressed on the focused view of the window in front.</summary>
        public static bool DispatchKey(Keycode code) => FocusedView?.DispatchKey(code) ?? false;

        /// <summary>The view with this id name (Resource.Id name, or android:NAME) in the topmost dialog,
        /// else in the activity shown; null when there is none.</summary>
        public static View FindView(string idName)
        {
            int id = IdOf(idName);
            if (id == -1) return null;
            Dialog d = TopDialog;
            View v = d?.FindViewById(id);
            return v ?? Current?.FindViewById(id);
        }

        /// <summary>The Resource.Id name of an id ("android:message" for Android's own), or null.</summary>
        public static string IdName(int id)
        {
            if (id == View.NoId) return null;
            string name = ResourceTable.For(AppAssembly).Name("Id", id);
            if (name != null) return name;
            string framework = ResourceTable.FrameworkName(id);
            return framework == null ? null : "android:" + framework;
        }

        /// <summary>The id of a Resource.Id name (or "android:NAME", or "#N" for an id the code gave by number), or -1.</summary>
        public static int IdOf(string idName)
        {
            if (string.IsNullOrEmpty(idName)) return -1;
            if (idName[0] == '#') return int.TryParse(idName.Substring(1), out int number) ? number : -1;
            string name = idName;
            if (name.StartsWith("@+id/", StringComparison.Ordinal)) name = name.Substring(5);
            else if (name.StartsWith("@id/", StringComparison.Ordinal)) name = name.Substring(4);
            else if (name.StartsWith("@android:id/", StringComparison.Ordinal)) name = "android:" + name.Substring(12);
            if (name.StartsWith("android:", StringComparison.Ordinal)) return ResourceTable.FrameworkId(name.Substring(8));
            return ResourceTable.For(AppAssembly).Id("Id", name) ?? -1;
        }

        /// <summary>Back to touch mode (a tap): a focused view that is not focusable in touch mode loses the focus.</summary>
        internal static void EnterTouchMode(View anyViewOfWindow)
        {
            if (TouchMode) return;
            TouchMode = true;
            View root = anyViewOfWindow.RootView;
            View focused = root.focusedInTree;
            if (focused != null && !focused.FocusableInTouchMode)
            {
                root.focusedInTree = null;
                focused.OnFocusChanged(false);
            }
        }

        /// <summary>The view and all views below it, in layout order.</summary>
        public static IEnumerable<View> Views(View root)
        {
            if (root == null) yield break;
            yield return root;
            if (root is ViewGroup g)
                foreach (View child in g.ChildrenSnapshot())
                    foreach (View v in Views(child))
                        yield return v;
        }

        // ---- the UI thread ----

        /// <summary>Makes the calling thread the UI thread: from now on RunOnUiThread and Handler work posted from
        /// other threads waits in the UI queue until this thread runs it (RunUiQueue, WaitIdle).</summary>
        public static void AttachUiThread()
        {
            uiThread = Thread.CurrentThread;
            idleBaseline = BusyWorkers();
        }

        /// <summary>The thread that called AttachUiThread, or null.</summary>
        public static Thread UiThread => uiThread;

        /// <summary>True on the UI thread, and on every thread while no UI thread is attached.</summary>
        public static bool IsUiThread
        {
            get
            {
                Thread t = uiThread;
                return t == null || t == Thread.CurrentThread;
            }
        }

        /// <summary>Runs the action now on the UI thread, or queues it from another thread.</summary>
        public static void RunOnUiThread(Action action)
        {
            if (IsUiThread) action();
            else Post(action);
        }

        /// <summary>Queues work for the UI thread.</summary>
        public static void Post(Action action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            lock (uiQueue) uiQueue.Enqueue(action);
        }

        internal static void LayoutRequested() { }

        /// <summary>Runs the queued UI work and the layout passes it causes (spinner ItemSelected events) until
        /// nothing is left. Returns how many items ran. Exceptions of the app's code come out here.</summary>
        public static int RunUiQueue()
        {
            int ran = 0;
            for (int guard = 0; guard < 100000; guard++)
            {
                Action next = null;
                lock (uiQueue)
                    if (uiQueue.Count > 0) next = uiQueue.Dequeue();
                if (next != null)
                {
                    next();
                    ran++;
                    continue;
                }
                if (LayoutPass())
                {
                    ran++;
                    continue;
                }
                break;
            }
            return ran;
        }

        /// <summary>The windows shown: the top activity's and the open dialogs'. Raises the first pending
        /// selection event found; returns whether one was raised.</summary>
        private static bool LayoutPass()
        {
            var roots = new List<View>();
            Activity top = Current;
            if (top != null && top.State == Activity.LifeState.Resumed) roots.Add(top.Decor);
            foreach (Dialog d in OpenDialogs) roots.Add(d.Decor);
            foreach (View root in roots)
                foreach (View v in Views(root))
                    if (v is AdapterView av && av.IsShown && av.CheckSelectionChanged()) return true;
            return false;
        }

        public static bool WaitIdle() => WaitIdle(TimeSpan.FromSeconds(60));

        /// <summary>Runs the UI queue until it is empty and no background work (thread-pool items) is running any
        /// more, for a quiet 200 ms; at most max. Returns false when max ran out first.</summary>
        public static bool WaitIdle(TimeSpan max)
        {
            var clock = Stopwatch.StartNew();
            long quietSince = -1;
            int baseline = idleBaseline >= 0 && uiThread == Thread.CurrentThread
                ? idleBaseline
                : (Thread.CurrentThread.IsThreadPoolThread ? 1 : 0);
            while (true)
            {
                int ran = RunUiQueue();
                int queued;
                lock (uiQueue) queued = uiQueue.Count;
                bool busy = ran > 0 || queued > 0 || ThreadPool.PendingWorkItemCount > 0 || BusyWorkers() > baseline;
                if (busy) quietSince = -1;
                else if (quietSince < 0) quietSince = clock.ElapsedMilliseconds;
                else if (clock.ElapsedMilliseconds - quietSince >= 200) return true;
                if (clock.Elapsed >= max) return false;
                Thread.Sleep(10);
            }
        }

        private static int BusyWorkers()
        {
            ThreadPool.GetMaxThreads(out int maxWorkers, out _);
            ThreadPool.GetAvailableThreads(out int availableWorkers, out _);
            return maxWorkers - availableWorkers;
        }
    }
}
