// The start of the app on this machine, which has no phone: plays the phone for the Android stand-in.
// It starts the activity marked MainLauncher, acts on the screen's views as a person would (tap, type,
// pick, check, menu, dialog, date, scan, folder, back) and describes the screen after each command.
// The launcher's Program and the tests drive the app through this one class.
using System.Globalization;
using System.Text;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidStandIn;

namespace Launcher
{
    public class Phone
    {
        int toastsShown, intentsShown;

        /// <summary>Starts the app on a data folder (the phone's storage), on the calling thread as UI thread.</summary>
        public Phone(string dataFolder)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("de-DE");
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            Host.Reset();
            Host.DataFolder = dataFolder;
            Host.AttachUiThread();
            Host.StartMainLauncher(typeof(syteVex.Droid.MainActivity).Assembly);
            Host.WaitIdle();
        }

        public Activity Current => Host.Current;

        public bool Ended => Host.Ended;

        /// <summary>The view with this id name on the window in front.</summary>
        public View View(string idName) => Host.FindView(idName) ?? throw new ArgumentException("no view " + idName + " on this screen");

        /// <summary>Carries out one command, waits until the work it started has finished and returns the screen.</summary>
        public string Do(string line)
        {
            string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return Screen();
            string rest = line.Trim().Length > w[0].Length ? line.Trim().Substring(w[0].Length).Trim() : "";
            string result = Act(w[0].ToLowerInvariant(), w, rest);
            Host.WaitIdle();
            return (result == null ? "" : "! " + result + "\n") + Screen();
        }

        string Act(string command, string[] w, string rest)
        {
            switch (command)
            {
                case "tap": return View(w[1]).Tap() ? null : "not tapped (disabled or hidden)";
                case "longtap": View(w[1]).PerformLongClick(); return null;
                case "type":
                    return ((TextView)View(w[1])).TypeText(w.Length > 2 ? w[2] : "") ? null : "not typed (disabled or hidden)";
                case "input":
                    EditText field = Host.TopDialog == null ? null : Host.Views(Host.TopDialog.ContentView).OfType<EditText>().FirstOrDefault();
                    return field != null && field.TypeText(rest) ? null : "no text field in the dialog";
                case "key":
                    View(w[1]).RequestFocus();
                    return View(w[1]).DispatchKey(w.Length > 2 ? Enum.Parse<Keycode>(w[2], true) : Keycode.Enter) ? null : "key not handled";
                case "pick":
                    View p = View(w[1]);
                    int index = int.Parse(w[2]);
                    if (p is AutoCompleteTextView auto) return auto.PickSuggestion(index) ? null : "no such suggestion";
                    return ((Spinner)p).Pick(index) ? null : "no such entry";
                case "check":
                    View box = View(w[1]);   // a box toggles on a tap even when no click listener is set
                    return box.Tap() || box.Enabled && box.IsShown ? null : "not tapped (disabled or hidden)";
                case "tab": ((TabHost)View(w[1])).CurrentTab = int.Parse(w[2]); return null;
                case "menu": return Host.SelectMenuItem(rest) ? null : "no such menu item";
                case "popup": return Host.PickPopupItem(rest) ? null : "no such popup item";
                case "dialog":
                    if (int.TryParse(rest, out int item)) return Host.PickDialogItem(item) ? null : "no such item";
                    return Host.PressDialogButton(rest) ? null : "no such button";
                case "date":
                    DateTime d = DateTime.ParseExact(rest, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    if (!(Host.TopDialog is DatePickerDialog picker)) return "no date picker open";
                    picker.UpdateDate(d.Year, d.Month - 1, d.Day);
                    return Host.PressDialogButton("positive") ? null : "not set";
                case "scan": return ZXing.Mobile.ScannerDevice.Answer(rest.Length > 0 ? rest : null) ? null : "no scan waiting";
                case "folder": return PortableStorage.Droid.SafStorageHelper.AnswerFolder(rest.Length > 0 ? rest : null) ? null : "no folder picker open";
                case "back": Host.Back(); return null;
                case "screen": return null;
                default: return "unknown command " + command;
            }
        }

        /// <summary>The screen as text: the activity's title and views, open dialogs and menus, new toasts.</summary>
        public string Screen()
        {
            var s = new StringBuilder();
            if (Host.Ended) return "(the app has ended)\n";
            Activity a = Host.Current;
            if (a != null)
            {
                s.AppendLine("== " + a.Title + " (" + a.GetType().Name + ") ==");
                Describe(s, a.ContentView, "  ");
            }
            foreach (Dialog d in Host.OpenDialogs)
            {
                s.AppendLine("-- dialog: " + d.TitleText);
                if (d is AlertDialog alert)
                {
                    if (alert.MessageText.Length > 0) s.AppendLine("   " + alert.MessageText.Replace("\n", "\n   "));
                    for (int i = 0; i < alert.ItemTexts.Count; i++) s.AppendLine("   [" + i + "] " + alert.ItemTexts[i]);
                }
                if (d is ProgressDialog progress) s.AppendLine("   progress " + progress.Progress + "/" + progress.Max);
                if (d is DatePickerDialog date) s.AppendLine("   date " + date.DatePicker.DateTime.ToString("yyyy-MM-dd"));
                View content = d is AlertDialog withView ? withView.CustomView : d.ContentView;
                if (content != null) Describe(s, content, "   ");
                string buttons = string.Join(" | ", d.ButtonTexts.Where(t => t.Length > 0));
                if (buttons.Length > 0) s.AppendLine("   buttons: " + buttons);
            }
            if (Host.OpenPopupMenu != null) s.AppendLine("-- popup menu: " + string.Join(" | ", Items(Host.OpenPopupMenu.Menu)));
            while (toastsShown < Host.Toasts.Count) s.AppendLine("-- toast: " + Host.Toasts[toastsShown++]);
            while (intentsShown < Host.ExternalIntents.Count) s.AppendLine("-- intent for another app (not installed here): " + Host.ExternalIntents[intentsShown++]);
            if (AndroidHUD.AndHUD.Shared.CurrentText != null) s.AppendLine("-- hud: " + AndroidHUD.AndHUD.Shared.CurrentText);
            if (ZXing.Mobile.ScannerDevice.IsWaiting) s.AppendLine("-- camera scanner open: answer with scan TEXT (scan alone cancels)");
            if (PortableStorage.Droid.SafStorageHelper.PendingRequest != null) s.AppendLine("-- folder picker open: answer with folder PATH");
            return s.ToString();
        }

        static IEnumerable<string> Items(IMenu menu)
        {
            for (int i = 0; i < menu.Size(); i++)
                if (menu.GetItem(i).IsVisible) yield return menu.GetItem(i).Title + (menu.GetItem(i).IsEnabled ? "" : " (disabled)");
        }

        static void Describe(StringBuilder s, View root, string indent)
        {
            if (root == null) return;
            foreach (View v in Host.Views(root))
            {
                string id = v.Id == Android.Views.View.NoId ? null : Host.IdName(v.Id) ?? "#" + v.Id;
                bool shows = id != null || v is TextView || v is AdapterView;
                if (!shows || !v.IsShown) continue;
                var line = new StringBuilder(indent + (id ?? "-") + " " + v.GetType().Name);
                if (v is TextView t)
                {
                    line.Append(" \"" + t.Text.Replace("\n", "\\n").Replace("\r", "") + "\"");
                    if (t.Text.Length == 0 && t.Hint.Length > 0) line.Append(" hint \"" + t.Hint + "\"");
                    if (t.ShownTextColor != null) line.Append(" text-colour " + Colour(t.ShownTextColor.Value));
                }
                if (v is CompoundButton c) line.Append(c.Checked ? " [x]" : " [ ]");
                if (v is AdapterView list && list.Count > 0)
                {
                    var entries = Enumerable.Range(0, Math.Min(list.Count, 40)).Select(i => list.GetItemAtPosition(i)?.ToString());
                    line.Append(" {" + string.Join(" | ", entries) + (list.Count > 40 ? " | … " + list.Count + " entries" : "") + "}");
                    if (v is AbsSpinner) line.Append(" selected " + list.SelectedItemPosition);
                }
                if (v is AutoCompleteTextView auto && auto.IsPopupShowing) line.Append(" suggestions {" + string.Join(" | ", auto.DropDownItems) + "}");
                if (v.ShownBackgroundColor != null) line.Append(" colour " + Colour(v.ShownBackgroundColor.Value));
                if (!v.Enabled) line.Append(" (disabled)");
                if (v.IsFocused) line.Append(" (focus)");
                s.AppendLine(line.ToString());
            }
        }


        static string Colour(Android.Graphics.Color c) => "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
    }
}
