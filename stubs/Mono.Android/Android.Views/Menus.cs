// Stand-in for Xamarin.Android's Mono.Android: Android.Views menus (IMenu, IMenuItem, MenuInflater), LayoutInflater
// and Android.Views.InputMethods (the soft keyboard, which shows nothing here).
using System;
using System.Collections.Generic;
using Android.Content;
using AndroidStandIn;

namespace Android.Views
{
    public interface IMenuItem
    {
        int ItemId { get; }
        string Title { get; }
        bool IsEnabled { get; }
        bool IsVisible { get; }
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetTitle(string title);
        IMenuItem SetVisible(bool visible);
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
    }

    /// <summary>A menu: items in order, as inflated from Resources/menu.</summary>
    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        private readonly List<MenuItem> items = new List<MenuItem>();

        public IMenuItem FindItem(int id)
        {
            lock (items) return items.Find(i => i.ItemId == id);
        }

        public IMenuItem GetItem(int index)
        {
            lock (items)
            {
                if (index < 0 || index >= items.Count)
                    throw new Java.Lang.IndexOutOfBoundsException("Invalid index " + index + ", size is " + items.Count);
                return items[index];
            }
        }

        public int Size()
        {
            lock (items) return items.Count;
        }

        internal MenuItem AddItem(int id, string title, int order)
        {
            var item = new MenuItem(id, title, order);
            lock (items)
            {
                // Items keep the order of the XML; android:orderInCategory moves an item behind lower orders.
                int at = items.Count;
                while (at > 0 && items[at - 1].Order > order) at--;
                items.Insert(at, item);
            }
            return item;
        }

        /// <summary>The item whose title (ignoring case) or whose id name is the given text, or null.</summary>
        internal MenuItem Find(string titleOrIdName)
        {
            lock (items)
            {
                foreach (MenuItem i in items)
                    if (string.Equals(i.Title, titleOrIdName, StringComparison.OrdinalIgnoreCase)) return i;
                foreach (MenuItem i in items)
                    if (string.Equals(Host.IdName(i.ItemId), titleOrIdName, StringComparison.Ordinal)) return i;
                foreach (MenuItem i in items)
                    if (string.Equals(Host.IdName(i.ItemId), titleOrIdName, StringComparison.OrdinalIgnoreCase)) return i;
            }
            return null;
        }
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int id, string title, int order)
        {
            ItemId = id;
            Title = title ?? "";
            Order = order;
        }

        public int ItemId { get; }
        public string Title { get; private set; }
        public bool IsEnabled { get; private set; } = true;
        public bool IsVisible { get; private set; } = true;
        internal int Order { get; }

        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public IMenuItem SetTitle(string title) { Title = title ?? ""; return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }

        public override string ToString() => Title;
    }

    public class MenuInflater : Java.Lang.Object
    {
        private readonly Context context;

        public MenuInflater(Context context) { this.context = context; }

        /// <summary>Reads Resources/menu/NAME.xml (or a layout file holding a menu) into the menu.</summary>
        public void Inflate(int menuRes, IMenu menu)
        {
            // Only this stub's own Menu is accepted: any other IMenu fails the cast with an
            // InvalidCastException. Android inflates into any Menu.
            ResourceFiles.InflateMenu(context, menuRes, (Menu)menu);
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private readonly Context context;

        private LayoutInflater(Context context) { this.context = context; }

        /// <summary>
        /// Each call makes a new inflater here. Android returns the inflater the context already
        /// holds as a system service.
        /// </summary>
        public static LayoutInflater FromContext(Context context) => new LayoutInflater(context);

        /// <summary>Builds the views of Resources/layout/NAME.xml; with a root they join it.</summary>
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            return ResourceFiles.InflateLayout(context, resource, root, attachToRoot);
        }
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2,
    }

    /// <summary>The soft keyboard. The launcher types text itself, so showing or hiding it changes nothing visible.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager() { }

        internal bool IsKeyboardShown { get; private set; }

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            if (windowToken == null) return false;
            bool was = IsKeyboardShown;
            IsKeyboardShown = false;
            return was;
        }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            if (view == null || !view.IsFocused) return false;
            IsKeyboardShown = true;
            return true;
        }
    }
}
