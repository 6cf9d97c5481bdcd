// Stand-in for Xamarin.Android's Mono.Android: Android.App activities (Activity with its lifecycle driven by
// AndroidStandIn.Host, ActivityAttribute, Application, LocalActivityManager for tab content, Result).
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidStandIn;

namespace Android.App
{
    /// <summary>
    /// OnCreate always gets null here; Android passes the saved state Bundle when it recreates an
    /// activity.
    /// </summary>
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1,
    }

    /// <summary>Declares an activity. The host reads Label (the first title), MainLauncher (the class
    /// StartMainLauncher starts), NoHistory (removed once it starts another) and ScreenOrientation.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; } = ScreenOrientation.Unspecified;
        public ConfigChanges ConfigurationChanges { get; set; }
        public bool ResizeableActivity { get; set; }
    }

    public class Application : Context
    {
        internal Application() { }
    }

    /// <summary>The root view of an activity's or a dialog's window.</summary>
    internal sealed class DecorView : FrameLayout
    {
        public DecorView(Context context, bool ownWindow) : base(context)
        {
            if (ownWindow) windowToken = new WindowTokenBinder();
        }
    }

    public class Activity : Context
    {
        internal enum LifeState { New, Created, Started, Resumed, Paused, Stopped, Destroyed }

        internal LifeState State = LifeState.New;
        internal Activity ResultTo;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal readonly List<Tuple<int, Result, Intent>> PendingResults = new List<Tuple<int, Result, Intent>>();
        internal readonly List<LocalActivityManager> Managers = new List<LocalActivityManager>();
        internal readonly DecorView Decor;
        internal bool WasShown;
        private readonly Dictionary<int, Dialog> managedDialogs = new Dictionary<int, Dialog>();
        private readonly HashSet<WindowFeatures> features = new HashSet<WindowFeatures>();
        private bool contentSet;
        private Menu optionsMenu;
        private bool optionsMenuValid;

        public Activity()
        {
            Decor = new DecorView(this, true);
            ActivityAttribute a = GetType().GetCustomAttribute<ActivityAttribute>(false);
            Title = a?.Label ?? AppManifest.Current.Label ?? GetType().Name;
            if (a != null) RequestedOrientation = a.ScreenOrientation;
        }

        internal override Assembly ResourceAssembly =>
            ResourceTable.HasResourceClass(GetType().Assembly) ? GetType().Assembly : Host.AppAssembly;

        internal bool NoHistory => GetType().GetCustomAttribute<ActivityAttribute>(false)?.NoHistory == true;

        internal bool HasActionBar => !features.Contains(WindowFeatures.NoTitle);

        public Intent Intent { get; set; }

        public string Title { get; set; }

        public ScreenOrientation RequestedOrientation { get; set; }

        public Application Application => Host.Application;

        /// <summary>The activity whose tab shows this one (LocalActivityManager), or null.</summary>
        internal Activity Parent { get; set; }

        public bool IsFinishing { get; internal set; }

        public LayoutInflater LayoutInflater => LayoutInflater.FromContext(this);

        public MenuInflater MenuInflater => new MenuInflater(this);

        /// <summary>The focused view of the window this activity shows in.</summary>
        public View CurrentFocus => Decor.RootView.focusedInTree;

        /// <summary>The top view of this activity's content (for the launcher to walk), or null before SetContentView.</summary>
        public View ContentView => Decor.GetChildAt(0);

        public void SetTitle(int titleId)
        {
            Title = ResourceFiles.GetString(this, titleId);
        }

        public bool RequestWindowFeature(WindowFeatures featureId)
        {
            if (contentSet)
                throw new Android.Util.AndroidRuntimeException("requestFeature() must be called before adding content");
            features.Add(featureId);
            // This always returns true in this stub, whatever the feature. On Android the result
            // tells whether the feature is supported and now enabled.
            return true;
        }

        public void SetContentView(int layoutResID)
        {
            Decor.RemoveAllViews();
            contentSet = true;
            ResourceFiles.InflateLayout(this, layoutResID, Decor, true);
        }

        public void SetContentView(View view)
        {
            Decor.RemoveAllViews();
            contentSet = true;
            Decor.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public View FindViewById(int id) => Decor.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)Decor.FindViewById(id);

        public void RunOnUiThread(Action action) => Host.RunOnUiThread(action);

        public override void StartActivity(Intent intent) => Host.RequestStart(intent, this, -1);

        public void StartActivityForResult(Intent intent, int requestCode) => Host.RequestStart(intent, this, requestCode);

        public void StartActivityForResult(Type activityType, int requestCode) =>
            StartActivityForResult(new Intent(this, activityType), requestCode);

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        /// <summary>Closes the activity (after the current UI work, as on Android); a tab's activity closes its parent.</summary>
        public void Finish()
        {
            if (Parent != null)
            {
                Parent.Finish();
                return;
            }
            IsFinishing = true;
            Host.RequestFinish(this);
        }

        public void ShowDialog(int id)
        {
            if (!managedDialogs.TryGetValue(id, out Dialog dialog))
            {
                dialog = OnCreateDialog(id);
                if (dialog == null) return;
                managedDialogs[id] = dialog;
            }
            // Android calls OnPrepareDialog before each ShowDialog. This stub has no such hook, so
            // a cached dialog is shown again unchanged.
            dialog.Show();
        }

        // ---- lifecycle and callbacks the app overrides ----

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        protected virtual Dialog OnCreateDialog(int id) => null;

        public virtual void OnBackPressed() => Finish();

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        // ---- driven by the host ----

        internal void PerformCreate()
        {
            State = LifeState.Created;
            OnCreate(null);
        }

        internal void PerformStart()
        {
            if (State == LifeState.Stopped) OnRestart();
            State = LifeState.Started;
            OnStart();
        }

        internal void PerformResume()
        {
            State = LifeState.Resumed;
            OnResume();
            OnPostResume();
        }

        internal void PerformPause()
        {
            State = LifeState.Paused;
            OnPause();
        }

        internal void PerformStop()
        {
            State = LifeState.Stopped;
            OnStop();
        }

        internal void PerformDestroy()
        {
            State = LifeState.Destroyed;
            Host.DismissDialogsOf(this);
            OnDestroy();
        }

        internal void DeliverResult(int requestCode, Result resultCode, Intent data) =>
            OnActivityResult(requestCode, resultCode, data);

        /// <summary>The options menu as Android keeps it: made once by OnCreateOptionsMenu, then OnPrepareOptionsMenu.
        /// Null when OnCreateOptionsMenu returns false.</summary>
        internal IMenu PreparedOptionsMenu(bool prepareAgain)
        {
            if (optionsMenu == null)
            {
                var menu = new Menu();
                optionsMenuValid = OnCreateOptionsMenu(menu);
                optionsMenu = menu;
                prepareAgain = true;
            }
            if (!optionsMenuValid) return null;
            if (prepareAgain && !OnPrepareOptionsMenu(optionsMenu)) return null;
            return optionsMenu;
        }

        internal bool SelectOptionsItem(IMenuItem item) => OnOptionsItemSelected(item);
    }

    /// <summary>Runs activities as the content of tabs inside a parent activity.</summary>
    public class LocalActivityManager : Java.Lang.Object
    {
        private readonly Activity parent;
        private readonly Dictionary<string, Activity> children = new Dictionary<string, Activity>();
        private readonly List<Activity> order = new List<Activity>();

        /// <summary>
        /// singleMode is ignored here: StartChild always pauses the tab shown before. On Android,
        /// only a manager made with singleMode true keeps at most one tab activity resumed.
        /// </summary>
        public LocalActivityManager(Activity parentActivity, bool singleMode)
        {
            parent = parentActivity;
            parent.Managers.Add(this);
        }

        /// <summary>The activity of the tab shown now, or null.</summary>
        internal Activity CurrentActivity { get; private set; }

        /// <summary>
        /// The body is empty. Android's DispatchCreate restores the tab activities' saved states
        /// from the Bundle, and this stub drops them.
        /// </summary>
        public void DispatchCreate(Bundle state) { }

        /// <summary>Shows the activity for the tag (creating it the first time) and pauses the one shown before.</summary>
        internal Activity StartChild(string id, Intent intent)
        {
            if (children.TryGetValue(id, out Activity existing) && existing == CurrentActivity) return existing;
            Activity old = CurrentActivity;
            if (old != null && old.State == Activity.LifeState.Resumed) old.PerformPause();
            if (existing == null)
            {
                if (intent?.ComponentType == null) throw new ArgumentException("A tab's intent must name an activity class.");
                existing = (Activity)Activator.CreateInstance(intent.ComponentType, true);
                existing.Parent = parent;
                existing.Intent = intent;
                children[id] = existing;
                order.Add(existing);
                CurrentActivity = existing;
                existing.PerformCreate();
            }
            CurrentActivity = existing;
            MoveToParentState(existing);
            return existing;
        }

        private void MoveToParentState(Activity a)
        {
            if (a.State == Activity.LifeState.Destroyed) return;
            bool parentStarted = parent.State == Activity.LifeState.Started || parent.State == Activity.LifeState.Resumed
                || parent.State == Activity.LifeState.Paused;
            if (parentStarted && (a.State == Activity.LifeState.Created || a.State == Activity.LifeState.Stopped)) a.PerformStart();
            if (parent.State == Activity.LifeState.Resumed && a.State != Activity.LifeState.Resumed) a.PerformResume();
        }

        public void DispatchResume()
        {
            if (CurrentActivity != null) MoveToParentState(CurrentActivity);
        }

        public void DispatchPause(bool finishing)
        {
            if (CurrentActivity != null && CurrentActivity.State == Activity.LifeState.Resumed) CurrentActivity.PerformPause();
        }

        /// <summary>The stand-in keeps no instance state of its own, so there is none to hand back.</summary>
        public Bundle SaveInstanceState() => null;

        public void DispatchDestroy(bool finishing)
        {
            foreach (Activity a in order.ToArray())
            {
                if (a.State == Activity.LifeState.Destroyed) continue;
                if (a.State == Activity.LifeState.Resumed) a.PerformPause();
                if (a.State == Activity.LifeState.Started || a.State == Activity.LifeState.Paused) a.PerformStop();
                a.PerformDestroy();
            }
        }
    }
}
