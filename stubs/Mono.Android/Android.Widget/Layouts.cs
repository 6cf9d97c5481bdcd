// Stand-in for Xamarin.Android's Mono.Android: Android.Widget layouts (LinearLayout, TableLayout, TableRow,
// RelativeLayout, FrameLayout, ScrollView, RadioGroup), TabHost/TabWidget with activities as tab content, and DatePicker.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using AndroidStandIn;

namespace Android.Widget
{
    /// <summary>
    /// Layouts here differ mostly in the layout params they give a child added without any; TabHost
    /// builds its tab bar and content frame in Setup, then for each chosen tab starts the tab's
    /// activity and puts that activity's decor view in the content frame.
    /// </summary>
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        /// <summary>
        /// Both sides are always wrap-content here, while Android gives a vertical LinearLayout a
        /// match-parent width by default.
        /// </summary>
        internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }

            public float Weight { get; set; }
        }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { }

        internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }

        internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(int width, int height, float initWeight) : base(width, height, initWeight) { }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }

        internal override bool DefaultFocusable => true;

        /// <summary>A scroll view hands the focus to its content first.</summary>
        internal override bool FocusAfterDescendants => true;
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
    }

    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context) { }
    }

    /// <summary>Tabs whose content is an activity (TabSpec.SetContent(Intent)) run through the LocalActivityManager
    /// given to Setup; the current tab's activity views sit in the tab content frame. Each tab's indicator is a
    /// TextView in the TabWidget, and tapping it changes the tab.</summary>
    public class TabHost : FrameLayout
    {
        private readonly List<TabSpec> tabs = new List<TabSpec>();
        private int currentTab = -1;
        private LocalActivityManager manager;
        private TabWidget widget;
        private FrameLayout content;

        public TabHost(Context context) : base(context) { }

        public event EventHandler<TabChangeEventArgs> TabChanged;

        public TabWidget TabWidget => widget;

        public void Setup()
        {
            widget = FindViewById(ResourceTable.FrameworkId("tabs")) as TabWidget;
            // Android throws when the TabHost has no child with id tabs or tabcontent; this stub
            // creates the missing views instead.
            if (widget == null)
            {
                widget = new TabWidget(Context) { Id = ResourceTable.FrameworkId("tabs") };
                AddView(widget, 0);
            }
            content = FindViewById(ResourceTable.FrameworkId("tabcontent")) as FrameLayout;
            if (content == null)
            {
                content = new FrameLayout(Context) { Id = ResourceTable.FrameworkId("tabcontent") };
                AddView(content);
            }
        }

        public void Setup(LocalActivityManager activityGroup)
        {
            Setup();
            manager = activityGroup;
        }

        public TabSpec NewTabSpec(string tag) => new TabSpec(tag);

        public void AddTab(TabSpec tabSpec)
        {
            if (widget == null)
                throw new Java.Lang.IllegalStateException("Did you forget to call 'public void setup()'?");
            if (tabSpec.Indicator == null) throw new ArgumentException("you must specify a way to create the tab indicator.");
            // Only intent content is accepted here, while Android's TabSpec can also get its
            // content from a view id or a TabContentFactory.
            if (tabSpec.ContentIntent == null) throw new ArgumentException("you must specify a way to create the tab content");
            int index = tabs.Count;
            var indicator = new TextView(Context);
            // The indicator TextView gets only the label and the icon stays on the TabSpec, while
            // Android's indicator shows the icon too.
            indicator.SetTextQuietly(tabSpec.Indicator);
            indicator.Click += (s, e) => SetCurrentTab(index);
            widget.AddView(indicator);
            tabs.Add(tabSpec);
            if (currentTab == -1) SetCurrentTab(0);
        }

        public int CurrentTab
        {
            get => currentTab;
            set => SetCurrentTab(value);
        }

        public void SetCurrentTab(int index)
        {
            if (index < 0 || index >= tabs.Count || index == currentTab) return;
            if (manager == null)
                throw new Java.Lang.IllegalStateException("Did you forget to call 'public void setup(LocalActivityManager activityGroup)'?");
            TabSpec spec = tabs[index];
            currentTab = index;
            Activity child = manager.StartChild(spec.Tag, spec.ContentIntent);
            content.RemoveAllViews();
            if (child.Decor.parent != null) ((ViewGroup)child.Decor.parent).RemoveView(child.Decor);
            content.AddView(child.Decor, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            TabChanged?.Invoke(this, new TabChangeEventArgs(spec.Tag));
        }

        public class TabSpec : Java.Lang.Object
        {
            internal TabSpec(string tag) { Tag = tag; }

            public string Tag { get; }
            internal string Indicator { get; private set; }
            internal Android.Graphics.Drawables.Drawable Icon { get; private set; }
            internal Intent ContentIntent { get; private set; }

            public TabSpec SetIndicator(string label)
            {
                Indicator = label ?? "";
                return this;
            }

            public TabSpec SetIndicator(string label, Android.Graphics.Drawables.Drawable icon)
            {
                Indicator = label ?? "";
                Icon = icon;
                return this;
            }

            public TabSpec SetContent(Intent intent)
            {
                ContentIntent = intent;
                return this;
            }
        }

        public class TabChangeEventArgs : EventArgs
        {
            public TabChangeEventArgs(string tabId) { TabId = tabId; }
            public string TabId { get; }
        }
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context)
        {
            DateTime today = DateTime.Today;
            UpdateDate(today.Year, today.Month - 1, today.Day);
        }

        public int Year { get; private set; }

        /// <summary>From 0 (January), as on Android.</summary>
        public int Month { get; private set; }

        public int DayOfMonth { get; private set; }

        public DateTime DateTime => new DateTime(Year, Month + 1, DayOfMonth);

        public bool CalendarViewShown { get; set; } = true;

        public bool SpinnersShown { get; set; } = true;

        /// <summary>monthOfYear counts from 0. A day past the month's end is moved back to its last day.</summary>
        public void UpdateDate(int year, int monthOfYear, int dayOfMonth)
        {
            var first = new DateTime(year, 1, 1).AddMonths(monthOfYear);
            int day = Math.Max(1, Math.Min(dayOfMonth, DateTime.DaysInMonth(first.Year, first.Month)));
            Year = first.Year;
            Month = first.Month - 1;
            DayOfMonth = day;
        }
    }
}
