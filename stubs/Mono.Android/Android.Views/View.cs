// Stand-in for Xamarin.Android's Mono.Android: Android.Views.View and ViewGroup with their event args, layout params,
// focus handling (touch mode as on a phone) and the enums the app casts (ViewStates, Keycode, KeyEventActions, ...).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using AndroidStandIn;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
        Center = 17,
    }

    public enum WindowFeatures
    {
        OptionsPanel = 0,
        NoTitle = 1,
        ActionBar = 8,
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
        Multiple = 2,
    }

    /// <summary>Key codes with Android's numbers.</summary>
    public enum Keycode
    {
        Unknown = 0,
        Back = 4,
        Num0 = 7, Num1 = 8, Num2 = 9, Num3 = 10, Num4 = 11, Num5 = 12, Num6 = 13, Num7 = 14, Num8 = 15, Num9 = 16,
        A = 29, B = 30, C = 31, D = 32, E = 33, F = 34, G = 35, H = 36, I = 37, J = 38, K = 39, L = 40, M = 41,
        N = 42, O = 43, P = 44, Q = 45, R = 46, S = 47, T = 48, U = 49, V = 50, W = 51, X = 52, Y = 53, Z = 54,
        Comma = 55,
        Period = 56,
        Tab = 61,
        Space = 62,
        Enter = 66,
        Del = 67,
        Minus = 69,
        Slash = 76,
        NumLock = 143,
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }

        /// <summary>The character the key types, or '\0' for keys that type nothing.</summary>
        internal char Character
        {
            get
            {
                if (KeyCode >= Keycode.Num0 && KeyCode <= Keycode.Num9) return (char)('0' + (KeyCode - Keycode.Num0));
                if (KeyCode >= Keycode.A && KeyCode <= Keycode.Z) return (char)('a' + (KeyCode - Keycode.A));
                switch (KeyCode)
                {
                    case Keycode.Comma: return ',';
                    case Keycode.Period: return '.';
                    case Keycode.Space: return ' ';
                    case Keycode.Minus: return '-';
                    case Keycode.Slash: return '/';
                    default: return '\0';
                }
            }
        }
    }

    public class WindowManagerBadTokenException : Android.Util.AndroidRuntimeException
    {
        public WindowManagerBadTokenException(string message) : base(message) { }
    }

    /// <summary>A window token (what HideSoftInputFromWindow takes).</summary>
    internal sealed class WindowTokenBinder : Java.Lang.Object, Android.OS.IBinder
    {
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        private bool enabled = true;
        private ViewStates visibility = ViewStates.Visible;
        internal ViewGroup parent;
        // Only meaningful on the top of a view tree: the view of this tree that has the focus.
        internal View focusedInTree;
        // Set on the top view of an activity's or dialog's window.
        internal WindowTokenBinder windowToken;

        public View(Context context)
        {
            Context = context;
            Focusable = DefaultFocusable;
            FocusableInTouchMode = DefaultFocusableInTouchMode;
        }

        internal virtual bool DefaultFocusable => false;
        internal virtual bool DefaultFocusableInTouchMode => false;

        public Context Context { get; }

        public int Id { get; set; } = NoId;

        public Java.Lang.Object Tag { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        /// <summary>Nothing is measured here; views have no size.</summary>
        public int Height => 0;

        public bool Focusable { get; set; }

        public bool FocusableInTouchMode
        {
            get => focusableInTouchMode;
            set
            {
                focusableInTouchMode = value;
                if (value) Focusable = true;
            }
        }
        private bool focusableInTouchMode;

        public virtual bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public ViewStates Visibility
        {
            get => visibility;
            set
            {
                if (visibility == value) return;
                visibility = value;
                // A view that is hidden gives up the focus.
                if (value != ViewStates.Visible && HasFocus) ClearFocus();
            }
        }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<KeyEventArgs> KeyPress;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        // ---- state the launcher prints ----

        /// <summary>The colour last given to SetBackgroundColor (or android:background="#..."), or null.</summary>
        public Color? ShownBackgroundColor { get; private set; }

        /// <summary>The resource id last given to SetBackgroundResource (or android:background="@drawable/..."), or 0.</summary>
        public int ShownBackgroundResource { get; private set; }

        public void SetBackgroundColor(Color color)
        {
            ShownBackgroundColor = color;
            ShownBackgroundResource = 0;
        }

        public void SetBackgroundResource(int resid)
        {
            ShownBackgroundResource = resid;
            ShownBackgroundColor = null;
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            Padding = new[] { left, top, right, bottom };
        }

        internal int[] Padding { get; private set; } = new int[4];

        public void RequestLayout()
        {
            // Layout-time work (spinner selection events) runs on the next pass of the UI queue.
            Host.LayoutRequested();
        }

        // ---- finding views ----

        public View FindViewById(int id)
        {
            if (id == NoId) return null;
            return FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        internal View RootView
        {
            get
            {
                View v = this;
                while (v.parent != null) v = v.parent;
                return v;
            }
        }

        internal bool IsDescendantOf(View ancestor)
        {
            for (View v = this; v != null; v = v.parent)
                if (v == ancestor) return true;
            return false;
        }

        /// <summary>Whether this view and all its parents are visible.</summary>
        public bool IsShown
        {
            get
            {
                for (View v = this; v != null; v = v.parent)
                    if (v.visibility != ViewStates.Visible) return false;
                return true;
            }
        }

        public Android.OS.IBinder WindowToken => RootView.windowToken;

        // ---- focus ----

        public bool IsFocused => RootView.focusedInTree == this;

        /// <summary>True when this view or one of its descendants has the focus.</summary>
        public bool HasFocus
        {
            get
            {
                View f = RootView.focusedInTree;
                return f != null && f.IsDescendantOf(this);
            }
        }

        internal bool CanTakeFocus(bool touchMode)
        {
            if (!Focusable || !enabled || !IsShown) return false;
            return !touchMode || FocusableInTouchMode;
        }

        public virtual bool RequestFocus()
        {
            if (!CanTakeFocus(Host.TouchMode)) return false;
            GiveFocus(this);
            return true;
        }

        /// <summary>Leaves touch mode (as a key or trackball would) and then asks for the focus.</summary>
        public bool RequestFocusFromTouch()
        {
            Host.TouchMode = false;
            return RequestFocus();
        }

        public void ClearFocus()
        {
            View root = RootView;
            View focused = root.focusedInTree;
            if (focused == null || !focused.IsDescendantOf(this)) return;
            root.focusedInTree = null;
            focused.OnFocusChanged(false);
            // Out of touch mode the window gives the focus to its first focusable view again.
            if (!Host.TouchMode) root.RequestFocus();
        }

        internal static void GiveFocus(View target)
        {
            View root = target.RootView;
            View old = root.focusedInTree;
            if (old == target) return;
            root.focusedInTree = target;
            if (old != null) old.OnFocusChanged(false);
            target.OnFocusChanged(true);
        }

        internal virtual void OnFocusChanged(bool gained)
        {
            FocusChange?.Invoke(this, new FocusChangeEventArgs(gained));
        }

        // ---- clicks and keys ----

        /// <summary>Runs the click listener directly, as Android's callOnClick (enabled or not).</summary>
        public bool CallOnClick()
        {
            EventHandler handler = Click;
            if (handler == null) return false;
            handler(this, EventArgs.Empty);
            return true;
        }

        /// <summary>A click: raises Click when the view is enabled; returns whether a listener ran.</summary>
        public virtual bool PerformClick()
        {
            if (!enabled) return false;
            return CallOnClick();
        }

        public bool PerformLongClick()
        {
            if (!enabled) return false;
            EventHandler<LongClickEventArgs> handler = LongClick;
            if (handler == null) return false;
            var e = new LongClickEventArgs(true);
            handler(this, e);
            return e.Handled;
        }

        /// <summary>A finger tap as on a phone: enters touch mode; a view that takes the focus in touch mode and has
        /// not got it only takes the focus; otherwise the view is clicked. Disabled or hidden views ignore taps.</summary>
        public bool Tap()
        {
            Host.EnterTouchMode(this);
            if (!enabled || !IsShown) return false;
            if (FocusableInTouchMode && !IsFocused && RequestFocus()) return true;
            return PerformClick();
        }

        /// <summary>A hardware key (a keyboard or a scanner acting as one) pressed and released on this view:
        /// raises KeyPress for Down and Up; keys nobody handled act as usual (a text field takes the character,
        /// Del deletes the last one). Leaves touch mode. Returns whether the Down was handled.</summary>
        public bool DispatchKey(Keycode code)
        {
            Host.TouchMode = false;
            bool handled = DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, code));
            DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, code));
            return handled;
        }

        internal bool DispatchKeyEvent(KeyEvent e)
        {
            EventHandler<KeyEventArgs> handler = KeyPress;
            if (handler != null && enabled)
            {
                // Xamarin's listener reports a key as handled unless the handler says otherwise.
                var args = new KeyEventArgs(true, e.KeyCode, e);
                handler(this, args);
                if (args.Handled) return true;
            }
            return e.Action == KeyEventActions.Down ? OnKeyDown(e) : false;
        }

        internal virtual bool OnKeyDown(KeyEvent e) => false;

        // ---- nested event args ----

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
            {
                Handled = handled;
                KeyCode = keyCode;
                Event = e;
            }

            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        /// <summary>Whether the group itself is tried before its children when asked for the focus
        /// (Android's FOCUS_BEFORE_DESCENDANTS; ScrollView tries its children first).</summary>
        internal virtual bool FocusAfterDescendants => false;

        public int ChildCount
        {
            get { lock (children) return children.Count; }
        }

        public View GetChildAt(int index)
        {
            lock (children) return index >= 0 && index < children.Count ? children[index] : null;
        }

        internal List<View> ChildrenSnapshot()
        {
            lock (children) return new List<View>(children);
        }

        public void AddView(View child) => AddView(child, -1, null);

        public void AddView(View child, int index) => AddView(child, index, null);

        public void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child == null) throw new ArgumentNullException(nameof(child));
            if (child.parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (@params != null) child.LayoutParameters = @params;
            else if (child.LayoutParameters == null) child.LayoutParameters = GenerateDefaultLayoutParams();
            lock (children)
            {
                if (index < 0 || index > children.Count) children.Add(child);
                else children.Insert(index, child);
            }
            View carried = child.focusedInTree;
            child.focusedInTree = null;
            child.parent = this;
            View root = RootView;
            if (carried != null && root.focusedInTree == null) root.focusedInTree = carried;
            Host.LayoutRequested();
        }

        internal virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        public void RemoveView(View view)
        {
            bool removed;
            lock (children) removed = children.Remove(view);
            if (removed) Detach(view);
        }

        public void RemoveAllViews()
        {
            List<View> old;
            lock (children)
            {
                old = new List<View>(children);
                children.Clear();
            }
            foreach (View v in old) Detach(v);
        }

        public void RemoveAllViewsInLayout() => RemoveAllViews();

        private void Detach(View view)
        {
            View root = RootView;
            View focused = root.focusedInTree;
            view.parent = null;
            if (focused != null && focused.IsDescendantOf(view))
            {
                root.focusedInTree = null;
                focused.OnFocusChanged(false);
            }
            Host.LayoutRequested();
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (View child in ChildrenSnapshot())
            {
                View found = child.FindViewTraversal(id);
                if (found != null) return found;
            }
            return null;
        }

        public override bool RequestFocus()
        {
            if (!IsShown) return false;
            if (!FocusAfterDescendants && base.RequestFocus()) return true;
            foreach (View child in ChildrenSnapshot())
            {
                if (child.Visibility == ViewStates.Visible && child.RequestFocus()) return true;
            }
            return FocusAfterDescendants && base.RequestFocus();
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }
    }
}
