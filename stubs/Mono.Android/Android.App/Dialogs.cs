// Stand-in for Xamarin.Android's Mono.Android: Android.App dialogs (Dialog, AlertDialog and its Builder,
// DatePickerDialog, ProgressDialog). Shown dialogs are listed in AndroidStandIn.Host.OpenDialogs; a launcher or a test
// answers them with Press/PickItem. Showing never blocks the calling thread.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidStandIn;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        internal readonly DecorView Decor;
        private bool built;

        public Dialog(Context context)
        {
            Context = context;
            Decor = new DecorView(context, true);
        }

        public Context Context { get; }

        /// <summary>The title given with SetTitle ("" when none).</summary>
        public string TitleText { get; private set; } = "";

        public bool Cancelable { get; private set; } = true;

        public bool IsShowing { get; private set; }

        /// <summary>The dialog's views (for the launcher to walk), or null before it was first shown.</summary>
        public View ContentView => Decor.GetChildAt(0);

        public void SetTitle(string title) => TitleText = title ?? "";

        public void SetCancelable(bool flag) => Cancelable = flag;

        public void SetContentView(View view)
        {
            Decor.RemoveAllViews();
            Decor.AddView(view);
            built = true;
        }

        public View FindViewById(int id) => Decor.FindViewById(id);

        public void Show()
        {
            if (!built)
            {
                built = true;
                View content = BuildContent();
                if (content != null)
                {
                    Decor.RemoveAllViews();
                    Decor.AddView(content);
                }
            }
            if (IsShowing) return;
            Host.CheckCanShow(this);
            IsShowing = true;
            Host.DialogShown(this);
            if (Decor.focusedInTree == null) Decor.RequestFocus();
        }

        public void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            Host.DialogDismissed(this);
        }

        /// <summary>
        /// Here Cancel only dismisses the dialog. Android's Cancel also calls the dialog's cancel
        /// listener, if one is set, before dismissing.
        /// </summary>
        public void Cancel()
        {
            Dismiss();
        }

        /// <summary>The views the dialog shows, made when it is first shown.</summary>
        internal virtual View BuildContent() => null;

        /// <summary>The button texts this dialog offers, positive first ("" where there is no button).</summary>
        public virtual string[] ButtonTexts => new string[0];

        /// <summary>Presses a button: "positive", "negative", "neutral" or the button's text (ignoring case).
        /// The button's handler runs, then the dialog closes. Returns false when there is no such button.</summary>
        public virtual bool Press(string which) => false;

        /// <summary>Picks item number index of a list dialog. Returns false when there is no such item.</summary>
        public virtual bool PickItem(int index) => false;
    }

    public class AlertDialog : Dialog
    {
        internal const int ButtonPositive = -1;
        internal const int ButtonNegative = -2;
        internal const int ButtonNeutral = -3;

        private readonly string[] buttonText = new string[3];
        private readonly EventHandler<DialogClickEventArgs>[] buttonHandler = new EventHandler<DialogClickEventArgs>[3];
        private string[] items;
        private EventHandler<DialogClickEventArgs> itemHandler;
        private TextView messageView;

        public AlertDialog(Context context) : base(context) { }

        /// <summary>The message given with SetMessage ("" when none).</summary>
        public string MessageText { get; private set; } = "";

        /// <summary>The entries of a list dialog (SetItems), or an empty list.</summary>
        public IReadOnlyList<string> ItemTexts => items ?? new string[0];

        /// <summary>The view given with Builder.SetView, or null.</summary>
        public View CustomView { get; private set; }

        internal int IconAttribute { get; private set; }

        public void SetMessage(string message)
        {
            MessageText = message ?? "";
            if (messageView != null) messageView.Text = MessageText;
        }

        /// <summary>
        /// In this stub the attribute id is only stored. Android resolves the theme attribute to a
        /// drawable and shows it as the title icon.
        /// </summary>
        public void SetIconAttribute(int attrId) => IconAttribute = attrId;

        internal void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            buttonText[-which - 1] = text;
            buttonHandler[-which - 1] = handler;
        }

        internal void SetItems(string[] entries, EventHandler<DialogClickEventArgs> handler)
        {
            items = entries;
            itemHandler = handler;
        }

        internal void SetCustomView(View view) => CustomView = view;

        public override string[] ButtonTexts => new[] { buttonText[0] ?? "", buttonText[1] ?? "", buttonText[2] ?? "" };

        internal override View BuildContent()
        {
            var panel = new LinearLayout(Context);
            messageView = new TextView(Context) { Id = Android.Resource.Id.Message };
            messageView.Text = MessageText;
            panel.AddView(messageView);
            if (items != null)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    int index = i;
                    var entry = new TextView(Context) { Text = items[i] };
                    entry.Click += (s, e) => PickItem(index);
                    panel.AddView(entry);
                }
            }
            if (CustomView != null)
            {
                if (CustomView.parent != null) CustomView.parent.RemoveView(CustomView);
                panel.AddView(CustomView);
            }
            int[] ids = { ResourceTable.FrameworkId("button1"), ResourceTable.FrameworkId("button2"), ResourceTable.FrameworkId("button3") };
            for (int i = 0; i < 3; i++)
            {
                if (buttonText[i] == null) continue;
                int which = -(i + 1);
                var button = new Button(Context) { Id = ids[i], Text = buttonText[i] };
                button.Click += (s, e) => PressButton(which);
                panel.AddView(button);
            }
            return panel;
        }

        public override bool Press(string which)
        {
            if (which == null) return false;
            switch (which.Trim().ToLowerInvariant())
            {
                case "positive": return PressButton(ButtonPositive);
                case "negative": return PressButton(ButtonNegative);
                case "neutral": return PressButton(ButtonNeutral);
            }
            for (int i = 0; i < 3; i++)
                if (buttonText[i] != null && string.Equals(buttonText[i], which, StringComparison.OrdinalIgnoreCase))
                    return PressButton(-(i + 1));
            for (int i = 0; i < 3; i++)
                if (buttonText[i] != null && string.Equals(buttonText[i].Trim(), which.Trim(), StringComparison.OrdinalIgnoreCase))
                    return PressButton(-(i + 1));
            return false;
        }

        internal virtual bool PressButton(int which)
        {
            if (!IsShowing || buttonText[-which - 1] == null) return false;
            buttonHandler[-which - 1]?.Invoke(this, new DialogClickEventArgs(which));
            Dismiss();
            return true;
        }

        public override bool PickItem(int index)
        {
            if (!IsShowing || items == null || index < 0 || index >= items.Length) return false;
            itemHandler?.Invoke(this, new DialogClickEventArgs(index));
            Dismiss();
            return true;
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context context;
            private string title;
            private string message;
            private bool cancelable = true;
            private readonly string[] buttonText = new string[3];
            private readonly EventHandler<DialogClickEventArgs>[] buttonHandler = new EventHandler<DialogClickEventArgs>[3];
            private string[] items;
            private EventHandler<DialogClickEventArgs> itemHandler;
            private View view;

            public Builder(Context context) { this.context = context; }

            public Builder SetTitle(string title) { this.title = title; return this; }

            public Builder SetMessage(string message) { this.message = message; return this; }

            public Builder SetCancelable(bool cancelable) { this.cancelable = cancelable; return this; }

            public Builder SetView(View view) { this.view = view; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(0, text, handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(1, text, handler);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(2, text, handler);

            private Builder Button(int slot, string text, EventHandler<DialogClickEventArgs> handler)
            {
                // A null text becomes "", and this stub still builds and presses a button with
                // empty text. Android's AlertDialog hides a button whose text is empty.
                buttonText[slot] = text ?? "";
                buttonHandler[slot] = handler;
                return this;
            }

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
            {
                this.items = items;
                itemHandler = handler;
                return this;
            }

            public AlertDialog Create()
            {
                var d = new AlertDialog(context);
                if (title != null) d.SetTitle(title);
                if (message != null) d.SetMessage(message);
                d.SetCancelable(cancelable);
                for (int i = 0; i < 3; i++)
                    if (buttonText[i] != null) d.SetButton(-(i + 1), buttonText[i], buttonHandler[i]);
                if (items != null) d.SetItems(items, itemHandler);
                if (view != null) d.SetCustomView(view);
                return d;
            }

            public AlertDialog Show()
            {
                AlertDialog d = Create();
                d.Show();
                return d;
            }
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : this(context, 0, callBack, year, monthOfYear, dayOfMonth) { }

        /// <summary>
        /// The theme argument is ignored here. Android uses it as the dialog's theme.
        /// </summary>
        public DatePickerDialog(Context context, int theme, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : base(context)
        {
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
            SetCustomView(DatePicker);
            if (callBack != null) DateSet += callBack;
            // In this stub the button texts are fixed strings. Android takes them from the
            // framework's localized OK and Cancel strings.
            SetButton(ButtonPositive, "OK", null);
            SetButton(ButtonNegative, "Abbrechen", null);
        }

        public DatePicker DatePicker { get; }

        public event EventHandler<DateSetEventArgs> DateSet;

        /// <summary>monthOfYear counts from 0, as on Android.</summary>
        public void UpdateDate(int year, int monthOfYear, int dayOfMonth) => DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);

        internal override bool PressButton(int which)
        {
            if (!IsShowing) return false;
            if (which == ButtonPositive)
            {
                DatePicker.ClearFocus();
                DateSet?.Invoke(this, new DateSetEventArgs(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth));
                Dismiss();
                return true;
            }
            if (which == ButtonNegative)
            {
                Cancel();
                return true;
            }
            return false;
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DatePicker view, int year, int monthOfYear, int dayOfMonth)
            {
                View = view;
                Year = year;
                MonthOfYear = monthOfYear;
                DayOfMonth = dayOfMonth;
            }

            public DatePicker View { get; }
            public int Year { get; }
            /// <summary>From 0 (January), as on Android.</summary>
            public int MonthOfYear { get; }
            public int DayOfMonth { get; }
            public DateTime Date => new DateTime(Year, MonthOfYear + 1, DayOfMonth);
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0,
        Horizontal = 1,
    }

    public class ProgressDialog : AlertDialog
    {
        private int progress;

        public ProgressDialog(Context context) : base(context) { }

        public int Max { get; set; } = 100;

        public int Progress
        {
            get => progress;
            set => progress = Math.Max(0, value);
        }

        public bool Indeterminate { get; set; }

        public ProgressDialogStyle Style { get; private set; } = ProgressDialogStyle.Spinner;

        /// <summary>The format of the "n of m" text, with %1d for the progress and %2d for the maximum.</summary>
        public string NumberFormat { get; private set; } = "%1d/%2d";

        public void SetProgressStyle(ProgressDialogStyle style) => Style = style;

        public void SetProgressNumberFormat(string format) => NumberFormat = format;

        public void IncrementProgressBy(int diff) => Progress = progress + diff;

        /// <summary>The progress as the dialog writes it, e.g. "3 von 10 Dateien" (empty for the spinner style).</summary>
        public string ProgressText =>
            Style == ProgressDialogStyle.Horizontal && NumberFormat != null
                ? NumberFormat.Replace("%1d", progress.ToString()).Replace("%2d", Max.ToString())
                : "";
    }
}
