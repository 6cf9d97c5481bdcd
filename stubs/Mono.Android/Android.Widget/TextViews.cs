// Stand-in for Xamarin.Android's Mono.Android: Android.Widget text and button views (TextView, EditText,
// AutoCompleteTextView with its suggestion list, Button, CompoundButton, CheckBox, RadioButton, ToggleButton,
// ImageView, ImageButton) and Toast.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using AndroidStandIn;

namespace Android.Widget
{
    public class TextView : View
    {
        private string text = "";

        public TextView(Context context) : base(context) { }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }

        /// <summary>Setting the text raises BeforeTextChanged, TextChanged and AfterTextChanged, as Android's TextWatcher.</summary>
        public string Text
        {
            get => text;
            set
            {
                string old = text;
                string now = value ?? "";
                BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length, now.Length));
                text = now;
                TextChanged?.Invoke(this, new TextChangedEventArgs(now, 0, old.Length, now.Length));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(now));
                OnTextSet();
            }
        }

        internal virtual void OnTextSet() { }

        /// <summary>Sets the text as the layout file gives it, before any listener exists.</summary>
        internal void SetTextQuietly(string value) => text = value ?? "";

        public void SetText(string value, BufferType type) => Text = value;

        public string Hint { get; set; } = "";

        public InputTypes InputType { get; set; } = InputTypes.ClassText;

        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Left;

        /// <summary>The colour last given to SetTextColor (or android:textColor="#..."), or null.</summary>
        public Color? ShownTextColor { get; private set; }

        public void SetTextColor(Color color) => ShownTextColor = color;

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        /// <summary>Typing as a user does: the field takes the focus (like the tap before typing) and its text
        /// becomes the given one. Returns false (and changes nothing) for a disabled or hidden view.</summary>
        public bool TypeText(string value)
        {
            Host.EnterTouchMode(this);
            if (!Enabled || !IsShown) return false;
            if (!IsFocused) RequestFocus();
            Text = value;
            return true;
        }

        public override string ToString() => GetType().Name + " \"" + text + "\"";
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }

        internal override bool DefaultFocusable => true;
        internal override bool DefaultFocusableInTouchMode => true;

        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }

        public void SetSelection(int index)
        {
            if (index < 0 || index > Text.Length)
                throw new Java.Lang.IndexOutOfBoundsException("setSpan (" + index + " ... " + index + ") ends beyond length " + Text.Length);
            SelectionStart = SelectionEnd = index;
        }

        public void SelectAll()
        {
            SelectionStart = 0;
            SelectionEnd = Text.Length;
        }

        internal override void OnTextSet()
        {
            SelectionStart = SelectionEnd = Text.Length;
        }

        /// <summary>An unhandled key types its character or, for Del, deletes the last one.</summary>
        internal override bool OnKeyDown(KeyEvent e)
        {
            if (!Enabled) return false;
            if (e.KeyCode == Keycode.Del)
            {
                if (Text.Length > 0) Text = Text.Substring(0, Text.Length - 1);
                return true;
            }
            char c = e.Character;
            if (c == '\0') return false;
            Text += c;
            return true;
        }
    }

    public class AutoCompleteTextView : EditText
    {
        private IListAdapter adapter;
        private bool blockCompletion;

        public AutoCompleteTextView(Context context) : base(context) { }

        public IListAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                if (adapter == null) IsPopupShowing = false;
            }
        }

        /// <summary>How many characters must be typed before suggestions are filtered and shown (Android's 2).</summary>
        public int Threshold { get; set; } = 2;

        public bool IsPopupShowing { get; private set; }

        /// <summary>The selected row of the open suggestion list (-1: none).</summary>
        public int ListSelection { get; set; } = -1;

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        /// <summary>The suggestions the list holds now: the adapter's entries, filtered by the text once it is
        /// Threshold characters long (an entry matches when it or one of its words starts with the text).</summary>
        public IReadOnlyList<string> DropDownItems
        {
            get
            {
                var result = new List<string>();
                if (adapter == null) return result;
                string prefix = Text.Length >= Threshold ? Text.ToLowerInvariant() : null;
                for (int i = 0; i < adapter.Count; i++)
                {
                    string entry = adapter.GetItem(i)?.ToString() ?? "";
                    if (prefix == null || Matches(entry.ToLowerInvariant(), prefix)) result.Add(entry);
                }
                return result;
            }
        }

        private static bool Matches(string entry, string prefix)
        {
            if (entry.StartsWith(prefix, StringComparison.Ordinal)) return true;
            foreach (string word in entry.Split(' '))
                if (word.StartsWith(prefix, StringComparison.Ordinal)) return true;
            return false;
        }

        public void ShowDropDown()
        {
            if (adapter != null) IsPopupShowing = true;
        }

        public void DismissDropDown()
        {
            IsPopupShowing = false;
            ListSelection = -1;
        }

        /// <summary>Typing filters the list and opens it while the field has the focus, as on Android.</summary>
        internal override void OnTextSet()
        {
            base.OnTextSet();
            if (blockCompletion || adapter == null) return;
            if (Text.Length >= Threshold)
            {
                if (HasFocus) IsPopupShowing = DropDownItems.Count > 0;
            }
            else
            {
                IsPopupShowing = false;
            }
        }

        /// <summary>Losing the focus closes the suggestion list (after the focus listeners), as on Android.</summary>
        internal override void OnFocusChanged(bool gained)
        {
            base.OnFocusChanged(gained);
            if (!gained) DismissDropDown();
        }

        public void PerformCompletion()
        {
            if (IsPopupShowing && ListSelection >= 0) PickSuggestion(ListSelection);
        }

        /// <summary>Picks entry number index of the open suggestion list (DropDownItems): the text becomes the entry,
        /// the list closes and ItemClick is raised. Returns false when there is no such entry.</summary>
        public bool PickSuggestion(int index)
        {
            IReadOnlyList<string> entries = DropDownItems;
            if (index < 0 || index >= entries.Count) return false;
            blockCompletion = true;
            try
            {
                Text = entries[index];
            }
            finally
            {
                blockCompletion = false;
            }
            DismissDropDown();
            ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(null, null, index, index));
            return true;
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }

        internal override bool DefaultFocusable => true;
    }

    public class CompoundButton : Button
    {
        private bool isChecked;

        public CompoundButton(Context context) : base(context) { }

        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                OnCheckedSet();
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        internal virtual void OnCheckedSet() { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual void Toggle() => Checked = !Checked;

        /// <summary>A click toggles the button, then raises Click.</summary>
        public override bool PerformClick()
        {
            if (!Enabled) return false;
            Toggle();
            return base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }

        /// <summary>A radio button is only ever switched on by a click.</summary>
        public override void Toggle()
        {
            if (!Checked) Checked = true;
        }

        internal override void OnCheckedSet()
        {
            if (!Checked || !(parent is RadioGroup group)) return;
            foreach (View v in group.ChildrenSnapshot())
                if (v != this && v is RadioButton other && other.Checked) other.Checked = false;
        }
    }

    public class ToggleButton : CompoundButton
    {
        private string textOn = "ON";
        private string textOff = "OFF";

        public ToggleButton(Context context) : base(context)
        {
            SetTextQuietly(textOff);
        }

        internal string TextOn
        {
            get => textOn;
            set { textOn = value ?? ""; if (Checked) SetTextQuietly(textOn); }
        }

        internal string TextOff
        {
            get => textOff;
            set { textOff = value ?? ""; if (!Checked) SetTextQuietly(textOff); }
        }

        internal override void OnCheckedSet() => SetTextQuietly(Checked ? textOn : textOff);
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        /// <summary>The drawable id last given to SetImageResource (or android:src), or 0.</summary>
        public int ShownImageResource { get; private set; }

        public void SetImageResource(int resId) => ShownImageResource = resId;
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }

        internal override bool DefaultFocusable => true;
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    /// <summary>A short message; Show appends its text to Host.Toasts.</summary>
    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text) { this.text = text ?? ""; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public static Toast MakeText(Context context, int resId, ToastLength duration) =>
            new Toast(ResourceFiles.GetString(context, resId));

        public void Show() => Host.AddToast(text);
    }
}
