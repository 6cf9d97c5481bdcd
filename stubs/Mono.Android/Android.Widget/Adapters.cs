// Stand-in for Xamarin.Android's Mono.Android: Android.Widget adapter views (AdapterView, AbsSpinner, Spinner,
// ListView), adapters (BaseAdapter, ArrayAdapter, ArrayAdapter<T>) and PopupMenu. As on Android, a spinner reports
// its selection (ItemSelected) at the next layout pass, i.e. when the host runs its UI queue.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidStandIn;

namespace Android.Widget
{
    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);

        /// <summary>Views showing this adapter fit their selection to the new data at the next layout pass.</summary>
        public void NotifyDataSetChanged() => Host.LayoutRequested();
    }

    /// <summary>A list of values shown as their text. The values are copied from the list given to the constructor.</summary>
    public class ArrayAdapter : BaseAdapter
    {
        internal readonly List<object> Values = new List<object>();

        public ArrayAdapter(Context context, int textViewResourceId)
        {
            Context = context;
            Resource = textViewResourceId;
        }

        internal Context Context { get; }

        /// <summary>The item layout id given to the constructor, and the one given to SetDropDownViewResource.</summary>
        internal int Resource { get; }
        internal int DropDownViewResource { get; private set; }

        public override int Count
        {
            get { lock (Values) return Values.Count; }
        }

        public override Java.Lang.Object GetItem(int position) => Java.Lang.Object.Wrap(ValueAt(position));

        internal object ValueAt(int position)
        {
            lock (Values)
            {
                if (position < 0 || position >= Values.Count)
                    throw new Java.Lang.IndexOutOfBoundsException("Index: " + position + ", Size: " + Values.Count);
                return Values[position];
            }
        }

        public override long GetItemId(int position) => position;

        public void SetDropDownViewResource(int resource) => DropDownViewResource = resource;

        public void Clear()
        {
            lock (Values) Values.Clear();
            NotifyDataSetChanged();
        }

        internal void AddValue(object value)
        {
            lock (Values) Values.Add(value);
            NotifyDataSetChanged();
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId) : base(context, textViewResourceId) { }

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId)
        {
            if (objects != null) foreach (T o in objects) Values.Add(o);
        }

        public ArrayAdapter(Context context, int textViewResourceId, T[] objects)
            : this(context, textViewResourceId, (IList<T>)objects) { }

        public new T GetItem(int position) => (T)ValueAt(position);

        public void Add(T item) => AddValue(item);

        public void AddAll(ICollection<T> collection)
        {
            lock (Values) foreach (T o in collection) Values.Add(o);
            NotifyDataSetChanged();
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;

        internal IAdapter AdapterCore;
        internal int SelectedPosition = InvalidPosition;
        // The selection last reported through ItemSelected (Android's "old selected position").
        internal int NotifiedPosition = InvalidPosition;

        protected AdapterView(Context context) : base(context) { }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<ItemClickEventArgs> ItemClick;

        public int Count => AdapterCore?.Count ?? 0;

        public Java.Lang.Object GetItemAtPosition(int position)
        {
            if (AdapterCore == null || position < 0) return null;
            return AdapterCore.GetItem(position);
        }

        public int SelectedItemPosition => SelectedPosition;

        public Java.Lang.Object SelectedItem
        {
            get
            {
                int position = SelectedPosition;
                if (AdapterCore == null || AdapterCore.Count == 0 || position < 0) return null;
                return AdapterCore.GetItem(position);
            }
        }

        public long SelectedItemId
        {
            get
            {
                int position = SelectedPosition;
                if (AdapterCore == null || position < 0 || position >= AdapterCore.Count) return long.MinValue;
                return AdapterCore.GetItemId(position);
            }
        }

        /// <summary>Raises ItemClick for a row, as a tap on it would. Returns whether a listener ran.</summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            EventHandler<ItemClickEventArgs> handler = ItemClick;
            if (handler == null) return false;
            handler(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        internal void SetAdapterCore(IAdapter adapter)
        {
            AdapterCore = adapter;
            int count = adapter?.Count ?? 0;
            SelectedPosition = count > 0 ? 0 : InvalidPosition;
            NotifiedPosition = InvalidPosition;
            Host.LayoutRequested();
        }

        /// <summary>The layout pass: fits the selection to the data and reports a changed selection.
        /// Returns whether an event was raised.</summary>
        internal bool CheckSelectionChanged()
        {
            int count = AdapterCore?.Count ?? 0;
            if (count == 0) SelectedPosition = InvalidPosition;
            else if (SelectedPosition >= count) SelectedPosition = count - 1;
            else if (SelectedPosition == InvalidPosition && NotifiedPosition == InvalidPosition && AdapterCore != null) SelectedPosition = 0;
            int position = SelectedPosition;
            if (position == NotifiedPosition) return false;
            NotifiedPosition = position;
            if (position < 0) return false;
            EventHandler<ItemSelectedEventArgs> handler = ItemSelected;
            if (handler == null) return false;
            handler(this, new ItemSelectedEventArgs(this, null, position, AdapterCore.GetItemId(position)));
            return true;
        }

        /// <summary>What both item events tell: the list, the item's view, position and id.</summary>
        public abstract class ItemEventArgs : EventArgs
        {
            protected ItemEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : ItemEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { }
        }

        public class ItemClickEventArgs : ItemEventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { }
        }
    }

    public abstract class AbsSpinner : AdapterView
    {
        protected AbsSpinner(Context context) : base(context) { }

        public ISpinnerAdapter Adapter
        {
            get => (ISpinnerAdapter)AdapterCore;
            set => SetAdapterCore(value);
        }

        /// <summary>Selects an entry; ItemSelected follows at the next layout pass when the selection changed.</summary>
        public void SetSelection(int position)
        {
            SelectedPosition = position;
            Host.LayoutRequested();
        }

        public void SetSelection(int position, bool animate) => SetSelection(position);
    }

    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context) { }

        internal override bool DefaultFocusable => true;

        /// <summary>Whether the list of entries is open (after a tap or PerformClick); picking closes it.</summary>
        public bool IsDropDownShowing { get; private set; }

        /// <summary>Opens the list of entries, as a tap on the spinner does.</summary>
        public override bool PerformClick()
        {
            if (AdapterCore != null) IsDropDownShowing = true;
            return true;
        }

        /// <summary>Picks entry number index, as a user does in the open list: the list closes and the entry is
        /// selected (ItemSelected follows at the next layout pass). Returns false for a disabled spinner or a bad index.</summary>
        public bool Pick(int index)
        {
            Host.EnterTouchMode(this);
            IsDropDownShowing = false;
            if (!Enabled || !IsShown || index < 0 || index >= Count) return false;
            SetSelection(index);
            return true;
        }

        internal void CloseDropDown() => IsDropDownShowing = false;
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }

        internal override bool DefaultFocusable => true;

        public IListAdapter Adapter
        {
            get => (IListAdapter)AdapterCore;
            set
            {
                SetAdapterCore(value);
                // A list has no selection in touch mode.
                SelectedPosition = InvalidPosition;
                NotifiedPosition = InvalidPosition;
            }
        }
    }

    /// <summary>A menu shown at a view. Show lists it as Host.OpenPopupMenu; PickItem answers it.</summary>
    public class PopupMenu : Java.Lang.Object
    {
        private readonly Menu menu = new Menu();

        public PopupMenu(Context context, View anchor)
        {
            Context = context;
            Anchor = anchor;
        }

        internal Context Context { get; }

        public View Anchor { get; }

        public IMenu Menu => menu;

        public MenuInflater MenuInflater => new MenuInflater(Context);

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public void Inflate(int menuRes) => MenuInflater.Inflate(menuRes, menu);

        public void Show() => Host.PopupShown(this);

        public void Dismiss() => Host.PopupDismissed(this);

        /// <summary>Picks a visible, enabled item by title (ignoring case) or id name: MenuItemClick is raised and
        /// the menu closes. Returns false when there is no such item.</summary>
        public bool PickItem(string titleOrIdName)
        {
            IMenuItem item = menu.Find(titleOrIdName);
            if (item == null || !item.IsVisible || !item.IsEnabled) return false;
            MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(true, item));
            Dismiss();
            return true;
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }
    }
}
