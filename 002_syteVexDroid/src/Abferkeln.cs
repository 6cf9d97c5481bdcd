/*
 * Records one litter entry for a single animal: the live, dead and Mumien counts, a litter date,
 * two coded comments and a remark, plus lists of losses, transfers and anomalies. The user picks a
 * type in the spinner and an animal number, either typed, chosen from the dropdown or scanned.
 * setTierData resolves that to a DsaId, loads stored rows from the valtedor_abf, verl, vers and
 * anom tables, then lets pending valtedor_vorgaenge rows override them. The loss, transfer and
 * anomaly rows live in the static list aAbgang, which VerlusteVersetzenAnomalien edits by
 * reference. Saving checks the gap between the service date and the litter date before
 * Daten_Abspeichern deletes and rewrites every table row for the DsaId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using syteVex.Droid;
using syteVex.Klassen;

using ZXing.Mobile;
using syteVex.ModelView;
using syteVex.Model;

namespace syteVex.Droid
{
    /// <summary>
    /// The activity is portrait-only and not exported, so other apps cannot start it. It is reached
    /// only from inside this app.
    /// </summary>
    [Activity(Label = "Abferkeln", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = false)]
    public class Abferkeln : BaseActivity
    {
        /// <summary>
        /// The Verluste, Versetzen and Anomalien buttons hand this value to
        /// VerlusteVersetzenAnomalien.sTarget, which tells that screen that this one started it.
        /// </summary>
        public const string ABFERKELN = "Abferkeln";

        /// <summary>
        /// Input for the animal number. Its suggestion adapter is rebuilt each time the type
        /// spinner changes. Focus, click, Enter and long-click handlers decide when setTierData
        /// runs.
        /// </summary>
        private AutoCompleteTextView autoCompleteTextViewTierNr;
        private Spinner spinnerTierArt;
        /// <summary>
        /// The live count. It feeds the total in Eintrag_InfoFelder. It is also checked on save
        /// when the litter date is less than 108 days after the service date.
        /// </summary>
        private AutoCompleteTextView autoLebend;
        private AutoCompleteTextView autoTot;
        private AutoCompleteTextView autoMumien;
        private AutoCompleteTextView autoKommentar1;
        private AutoCompleteTextView autoKommentar2;
        private TextView textViewWurfdatum;
        private TextView textViewSollAbfDatum;
        private TextView textViewLebend;
        private TextView textViewTot;
        private TextView textViewMumien;
        private TextView textViewSollAbfDatumValue;
        private TextView textViewKommentar1;
        private TextView textViewKommentar2;
        private TextView textViewBemerkung;
        private TextView textViewInfo;
        private Button buttonInfo;
        private Button buttonVerluste;
        private Button buttonVersetzen;
        private Button buttonAnomalien;
        private Button buttonSave; 
        private EditText editTextWurfdatum;
        private EditText editTextBemerkung;

        /// <summary>
        /// The last resolved animal number. It starts as "0". It is put back into the number field
        /// when that field loses focus while empty, and it is passed to VerlusteVersetzenAnomalien.
        /// </summary>
        private string sTierNr = "0";
        /// <summary>
        /// Key of the loaded animal, used in every query and delete. An empty value means no animal
        /// is loaded, and the save handler then refuses to store anything.
        /// </summary>
        private string DsaId = "";
        /// <summary>
        /// Static, so it outlives this instance. The three list buttons set it from the number
        /// field, Init reloads the animal from it, and OnBackPressed and felderLeeren reset it to
        /// empty.
        /// </summary>
        public static string SauNr = "";

        /// <summary>
        /// Public flags read near the end of setTierData. When AbortFlag is true there, the count
        /// fields are forced to an abort layout. When UmrauschFlag is true, the form is disabled.
        /// </summary>
        public bool AbortFlag = false;
        public bool UmrauschFlag = false;
        /// <summary>
        /// OnCreate binds views and runs Init only while this is true.
        /// </summary>
        public bool firstFlag = true;

        /// <summary>
        /// Shared rows of six strings: kind label, count, display text, code or raw value, flag,
        /// and "True" or "False" for whether the row came from the stored tables. Each list button
        /// assigns this same list object to VerlusteVersetzenAnomalien.aAbgang, so changes made
        /// there appear here.
        /// </summary>
        public static List<string[]> aAbgang = new List<string[]>();
        
        /// <summary>
        /// Backs the litter-date field and seeds the date picker. EventsSetzen sets it to today,
        /// and OnDateSet replaces it with the picked date.
        /// </summary>
        private DateTime date;
        /// <summary>
        /// Holds the parsed litter date when setTierData finds one stored or pending.
        /// </summary>
        private DateTime wurfDatum;
        /// <summary>
        /// Base title. setTierData appends " SauNr " and the resolved number to it.
        /// </summary>
        private string sTitel = ModelLocalize.GetString("F_Abferkeln_Titel");
        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.FAbferkeln);

            Title = sTitel;

            if (firstFlag)
            {
                // The view fields must be bound before Init runs, because every step in Init reads
                // them.
                elementeDefinieren();
                Init();
            }
        }

        /// <summary>
        /// Disables the menu item at the index held by the base-class field toolbarAbferkeln, then
        /// lets the base class finish preparing the menu.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            menu.GetItem(toolbarAbferkeln).SetEnabled(false);

            return base.OnPrepareOptionsMenu(menu);
        }

        public override void OnBackPressed()
        {
            // Asks for confirmation only when a number is present and saving is still enabled.
            // Both the Yes path and the direct path clear the static aAbgang and SauNr, so the
            // next opening starts empty. The No path leaves everything as it is.
            if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled)
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Belegen_Daten_Hinweis"), ModelLocalize.GetString("F_Belegen_Daten_Close")
                    , ModelLocalize.GetString("F_Button_Ja"), (s, arg) => { Abferkeln.aAbgang.Clear(); Abferkeln.SauNr = ""; Finish(); }
                    , ModelLocalize.GetString("F_Button_Nein"), (s, arg) => { });
            }
            else
            {
                Abferkeln.aAbgang.Clear();
                Abferkeln.SauNr = "";
                Finish();
            }
        }

        /// <summary>
        /// Runs after returning from VerlusteVersetzenAnomalien as well, so the totals shown
        /// reflect any rows that screen added to or removed from aAbgang.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            Eintrag_InfoFelder("");
        }

        /// <summary>
        /// Id 0 is the only dialog, the litter-date picker opened by ShowDialog(0).
        /// DatePickerDialog counts months from zero, hence Month - 1; for example, March is passed
        /// as 2. Any other id returns null.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case 0:
                    var dialog = new DatePickerDialog(this, Resource.Style.MyDatePickerDialogTheme, OnDateSet, date.Year, date.Month - 1, date.Day);
                    dialog.DatePicker.CalendarViewShown = true;
                    dialog.DatePicker.SpinnersShown = false;
                    return dialog;
            }
            return null;
        }

        /// <summary>
        /// Keeps the picked date and writes it in the current culture's short date pattern. The
        /// save handler later parses that same text back with Convert.ToDateTime.
        /// </summary>
        void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            date = e.Date;
            editTextWurfdatum.Text = date.ToString("d");
        }

        /// <summary>
        /// Binds every view field from the FAbferkeln layout. This must happen before any handler
        /// or adapter is attached.
        /// </summary>
        private void elementeDefinieren()
        {
            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.fAbferkeln_AutoCompleteTextViewTierNr);

            // aAbgang is cleared only when neither the static SauNr nor the number field holds a
            // value. A list carried over under a set SauNr is kept for Init to reuse.
            if (SauNr.Length == 0 && autoCompleteTextViewTierNr.Text.Length == 0)
                aAbgang.Clear();

            spinnerTierArt = FindViewById<Spinner>(Resource.Id.fAbferkeln_SpinnerTierArt);
            
            autoLebend = FindViewById<AutoCompleteTextView>(Resource.Id.fAbferkeln_AutoCompleteTextViewLebend);
            autoTot = FindViewById<AutoCompleteTextView>(Resource.Id.fAbferkeln_AutoCompleteTextViewTot);
            autoMumien = FindViewById<AutoCompleteTextView>(Resource.Id.fAbferkeln_AutoCompleteTextViewMumien);
            autoKommentar1 = FindViewById<AutoCompleteTextView>(Resource.Id.fAbferkeln_AutoCompleteTextViewKommentar1);
            autoKommentar2 = FindViewById<AutoCompleteTextView>(Resource.Id.fAbferkeln_AutoCompleteTextViewKommentar2);
            editTextWurfdatum = FindViewById<EditText>(Resource.Id.fAbferkeln_TextViewWurfdatum);
            editTextBemerkung = FindViewById<EditText>(Resource.Id.fAbferkeln_EditTextBemerkung);
            textViewWurfdatum = FindViewById<TextView>(Resource.Id.fAbferkeln_TextViewLabelWurfdatum);
            textViewSollAbfDatum = FindViewById<TextView>(Resource.Id.fAbferkeln_TextViewLabelSollAbfDatum);
            textViewLebend = FindViewById<TextView>(Resource.Id.fAbferkeln_TextViewLabelLebend);
            textViewTot = FindViewById<TextView>(Resource.Id.fAbferkeln_TextViewLabelTot);
            textViewMumien = FindViewById<TextView>(Resource.Id.fAbferkeln_TextViewLabelMumien);
            textViewSollAbfDatumValue = FindViewById<TextView>(Resource.Id.fAbferkeln_TextViewLabelSollAbfDatumValue);
            textViewKommentar1 = FindViewById<TextView>(Resource.Id.fAbferkeln_TextViewLabelKommentar1);
            textViewKommentar2 = FindViewById<TextView>(Resource.Id.fAbferkeln_TextViewLabelKommentar2);
            textViewInfo = FindViewById<TextView>(Resource.Id.fAbferkeln_TextViewLabelInfo);
            textViewBemerkung = FindViewById<TextView>(Resource.Id.fAbferkeln_TextViewLabelBemerkung);
            buttonInfo = FindViewById<Button>(Resource.Id.fAbferkeln_ButtonInfo);
            buttonVerluste = FindViewById<Button>(Resource.Id.fAbferkeln_ButtonVerluste);
            buttonVersetzen = FindViewById<Button>(Resource.Id.fAbferkeln_ButtonVersetzen);
            buttonAnomalien = FindViewById<Button>(Resource.Id.fAbferkeln_ButtonAnomalien);
            buttonSave = FindViewById<Button>(Resource.Id.fAbferkeln_ButtonSave);
        }

        /// <summary>
        /// Sets label and button texts from localized strings. Init calls it after the adapters are
        /// filled.
        /// </summary>
        private void Beschriftung_setzen()
        {
            textViewWurfdatum.Text = ModelLocalize.GetString("F_Abferkeln_Label_Wurfdatum");
            textViewLebend.Text = ModelLocalize.GetString("F_Abferkeln_Label_lebend");
            textViewTot.Text = ModelLocalize.GetString("F_Abferkeln_Label_tot");
            textViewMumien.Text = ModelLocalize.GetString("F_Abferkeln_Label_Mumien");
            textViewSollAbfDatum.Text = ModelLocalize.GetString("F_Abferkeln_lbl_SollAbfDatum");
            textViewKommentar1.Text = ModelLocalize.GetString("F_Kommentar_lbl_Kommentar1");
            textViewKommentar2.Text = ModelLocalize.GetString("F_Kommentar_lbl_Kommentar2");
            textViewBemerkung.Text = ModelLocalize.GetString("F_Kommentar_lbl_Bemerkung");
            buttonAnomalien.Text = ModelLocalize.GetString("F_Abferkeln_Label_Anomalien");
            buttonVerluste.Text = ModelLocalize.GetString("F_Abferkeln_Label_Verluste");
            buttonVersetzen.Text = ModelLocalize.GetString("F_Abferkeln_Label_Versetzen");
            buttonSave.Text = ModelLocalize.GetString("F_Speichern");
        }

        /// <summary>
        /// Attaches all view handlers. Calling it twice on one instance would attach every handler
        /// again. It also resets the litter date to today as a side step.
        /// </summary>
        private void EventsSetzen()
        {
            // When a type is selected, the number suggestions are reloaded for that type using the
            // Abferkeln sort setting. The choice is then saved both persistently and in the
            // in-memory Settings value.
            spinnerTierArt.ItemSelected += (sender, e) =>
            {
                Spinner spinner = (Spinner)sender;
                List<string> l = syteVex.Klassen.SpinnerData.getTierNr(spinner.GetItemAtPosition(e.Position).ToString(), Settings.Sort_Auswahl_Abferkeln, "");
                // Copies the list into an array so it can be handed to the ArrayAdapter.
                String[] s1 = new String[l.Count];
                int i = 0;

                foreach (string s in l)
                {
                    s1.SetValue(s, i);
                    i += 1;
                }

                var auto = new ArrayAdapter<string>(this, Resource.Layout.layout_autocomple_textview, s1);
                autoCompleteTextViewTierNr.Adapter = auto;

                Settings.setSettings("SelectBoxTierArt", spinnerTierArt.SelectedItem.ToString());
                Settings.SelectBoxTierArt = spinnerTierArt.SelectedItem.ToString();
            };

            // Gaining focus clears the field so a new number can be typed. Losing focus with only
            // blanks restores the last resolved sTierNr, so the field never stays empty.
            autoCompleteTextViewTierNr.FocusChange += (sender, e) =>
            {
                if (autoCompleteTextViewTierNr.HasFocus)
                    autoCompleteTextViewTierNr.Text = "";
                else
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length < 1)
                        autoCompleteTextViewTierNr.Text = sTierNr;
                }
            };

            // Only an Enter key-down loads the animal and marks the event handled. All other keys
            // stay unhandled so the view processes them normally.
            autoCompleteTextViewTierNr.KeyPress += (object s, View.KeyEventArgs arg) =>
            {
                arg.Handled = false;
                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                {
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
                    arg.Handled = true;
                }
            };

            // A tap on the focused field clears any text it holds. A tap on an empty field opens
            // the suggestion list instead.
            autoCompleteTextViewTierNr.Click += (s, arg) =>
            {
                if (autoCompleteTextViewTierNr.HasFocus)
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length > 0)
                        autoCompleteTextViewTierNr.Text = "";
                    else
                        autoCompleteTextViewTierNr.ShowDropDown();
                }
            };

            // Picking a suggestion loads that animal at once, using the type currently selected in
            // the spinner.
            autoCompleteTextViewTierNr.ItemClick += (sender, e) =>
            {
                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
            };

            // A long press offers a barcode item. Choosing it awaits the scanner and options from
            // the base class. A non-null result is loaded as the number with the current type, and
            // a null result does nothing.
            autoCompleteTextViewTierNr.LongClick += (s, arg) =>
            {
                PopupMenu menu = new PopupMenu(this, autoCompleteTextViewTierNr);
                menu.Inflate(Resource.Menu.popup_menu);
                menu.Menu.FindItem(Resource.Id.menu_barcode).SetTitle(ModelLocalize.GetString("F_Button_Scanner"));
                menu.MenuItemClick += async (e, f) =>
                {
                    ZXing.Result result = await scanner.Scan(mobileBarcodeScanningOptions);

                    if (result != null)
                    {
                        // This looks up the same spinner view that spinnerTierArt already holds.
                        Spinner sp = FindViewById<Android.Widget.Spinner>(Resource.Id.fAbferkeln_SpinnerTierArt);
                        setTierData(result.Text, sp.SelectedItem.ToString());
                    }
                };

                menu.Show();
            };

            // Both branches open the dropdown, so a tap on the focused field always shows the
            // count choices. The dead and Mumien fields below behave the same way.
            autoLebend.Click += (s, arg) =>
            {
                if (autoLebend.HasFocus)
                {
                    if (autoLebend.Text.Trim().Length > 0)
                        autoLebend.ShowDropDown();
                    else
                        autoLebend.ShowDropDown();
                }
            };

            autoTot.Click += (s, arg) =>
            {
                if (autoTot.HasFocus)
                {
                    if (autoTot.Text.Trim().Length > 0)
                        autoTot.ShowDropDown();
                    else
                        autoTot.ShowDropDown();
                }
            };

            autoMumien.Click += (s, arg) =>
            {
                if (autoMumien.HasFocus)
                {
                    if (autoMumien.Text.Trim().Length > 0)
                        autoMumien.ShowDropDown();
                    else
                        autoMumien.ShowDropDown();
                }
            };

            // A tap on the focused comment field always shows the comment choices.
            autoKommentar1.Click += (e, f) =>
            {
                if (autoKommentar1.HasFocus)
                    autoKommentar1.ShowDropDown();
            };

            // On losing focus, a plain number such as "12" is replaced by Codes.CodeToText("12",
            // "K_30"). Text like "7 - x" has its dash after position 0, so the part before it is
            // trimmed to "7" and converted the same way. Other text is left as it is.
            autoKommentar1.FocusChange += (s, args) =>
            {
                if (!args.HasFocus)
                {
                    int parse = 0;
                    
                    if (int.TryParse(autoKommentar1.Text, out parse))
                    {
                        autoKommentar1.Text = Codes.CodeToText(parse.ToString(), "K_30");
                    }
                    else if (autoKommentar1.Text.IndexOf("-") > 0)
                        if (int.TryParse(autoKommentar1.Text.Split("-")[0].Trim(), out parse))
                        {
                            autoKommentar1.Text = Codes.CodeToText(parse.ToString(), "K_30");
                        }
                }
            };
            // Same as the first comment field: a tap while focused opens the choices.
            autoKommentar2.Click += (e, f) =>
            {
                if (autoKommentar2.HasFocus)
                    autoKommentar2.ShowDropDown();
            };

            // Same conversion as the first comment field: a bare code, or the part before a dash,
            // becomes its K_30 text when focus leaves.
            autoKommentar2.FocusChange += (s, args) =>
            {
                if (!args.HasFocus)
                {
                    int parse = 0;

                    if (int.TryParse(autoKommentar2.Text, out parse))
                        autoKommentar2.Text = Codes.CodeToText(parse.ToString(), "K_30");
                    else if (autoKommentar2.Text.IndexOf("-") > 0)
                        if (int.TryParse(autoKommentar2.Text.Split("-")[0].Trim(), out parse))
                        {
                            autoKommentar2.Text = Codes.CodeToText(parse.ToString(), "K_30");
                        }
                }
            };

            // Tapping the date field opens the date picker dialog (id 0).
            editTextWurfdatum.Click += (e, f) =>
            {
                ShowDialog(0);
            };
            // The litter date defaults to today. setTierData overwrites it when a stored or
            // pending date exists.
            date = DateTime.Today;
            editTextWurfdatum.Text = date.ToString("d");

            // Gaining focus also opens the picker, so the date is normally chosen in the dialog
            // rather than typed.
            editTextWurfdatum.FocusChange += (sender, e) =>
            {
                if (editTextWurfdatum.HasFocus)
                    ShowDialog(0);
            };

            // Focus moves to the remark field first. That fires the focus-lost handlers of the
            // comment fields, so any typed code becomes text before the values are read and saved.
            buttonSave.Click += (e, f) =>
            {
                editTextBemerkung.RequestFocus();
                editTextBemerkung.RequestFocusFromTouch();

                // No animal has been resolved, so there is nothing to save for.
                if (DsaId.Length < 1)
                {
                    MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_Abferkeln_Fehlermeldung_KeineSau"), ModelLocalize.GetString("F_OK"),
                        (sender, arg) => { });
                    return;
                }

                // The service date comes from valtedor_bel first. If there is none, the newest date
                // from valtedor_skprod is used, because the DESC order puts it in row 0.
                DataTable dt = Datenbank.getData("SELECT BelDat from valtedor_bel WHERE DSaID='" + DsaId + "'");

                // No service date exists in either table, so the gap cannot be computed and the
                // save stops.
                if (dt.Rows.Count < 1)
                {
                    dt = Datenbank.getData("SELECT BelDat from valtedor_skprod WHERE DSaID='" + DsaId + "' order by Beldat DESC");

                    if (dt.Rows.Count < 1)
                    {
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_Abferkeln_Fehlermeldung_KeinBelegdatum"), ModelLocalize.GetString("F_OK"),
                        (sender, arg) => { });
                        return;
                    }
                }

                // belDatum is used only in the message for gaps over 125 days.
                DateTime belDatum = Convert.ToDateTime(dt.Rows[0].ItemArray[0].ToString().Trim());
                
                // The gap in whole days from the service date to the litter date, both parsed with
                // the current culture. A litter date 100 days after the service date gives 100,
                // which takes the branch below.
                int days = (Convert.ToDateTime(editTextWurfdatum.Text) - Convert.ToDateTime(dt.Rows[0].ItemArray[0].ToString().Trim())).Days;

                // Both empty-table paths have already returned, so a row always exists at this
                // point.
                if (dt.Rows.Count > 0)
                {
                    // Gaps under 108 days are treated as the Abort case. Gaps from 108 to 125 days
                    // go straight to saving.
                    if (days < 108)
                    {
                        if (autoLebend.Text.Length > 0)
                        {
                            // A positive live count is refused here, and focus moves back to the
                            // live field. Convert.ToInt16 throws if the field does not hold a
                            // number.
                            if (Convert.ToInt16(autoLebend.Text.ToString()) > 0)
                            {
                                string message = ModelLocalize.GetString("F_Abferkeln_Abort_1") + String.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(dt.Rows[0].ItemArray[0].ToString().Trim())) +
                                 ModelLocalize.GetString("F_Abferkeln_Abort_2") + days.ToString() + ModelLocalize.GetString("F_Abferkeln_Abort_3") + 
                                 ModelLocalize.GetString("F_Abferkeln_Abort_lebend_geborene_Ferkel");

                                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), message, ModelLocalize.GetString("F_OK"),
                                    (sender, arg) => { });
                                autoLebend.RequestFocus();
                                return;
                            }
                        }

                        // Existing rows in aAbgang must be dropped for this case. Yes clears them,
                        // sets the first comment to the literal "Abort", saves and resets the
                        // form. The return ends the click right away; the dialog acts later.
                        if (Abferkeln.aAbgang.Count > 0)
                        {
                            MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_Abferkeln_Abort_Datagrid"), ModelLocalize.GetString("F_Button_Ja"),
                                (sender, arg) =>
                                {
                                    Abferkeln.aAbgang.Clear();
                                    autoKommentar1.Text = "Abort";
                                    Daten_Abspeichern();
                                    felderLeeren();
                                    felderDisablen();
                                    autoCompleteTextViewTierNr.RequestFocus();
                                },
                                ModelLocalize.GetString("F_Button_Nein"),
                                (sender, arg) => { });
                            return;
                        }

                        // If neither comment already reads "Abort", the user must confirm. Yes
                        // fills an empty live count with "0", clears aAbgang, sets comment 1,
                        // saves and resets. No sends focus back to the date field.
                        if ((autoKommentar1.Text.ToString() != "Abort") && (autoKommentar2.Text.ToString() != "Abort"))
                        {
                            string message = ModelLocalize.GetString("F_Abferkeln_Abort_1") + String.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(dt.Rows[0].ItemArray[0].ToString().Trim())) +
                                 ModelLocalize.GetString("F_Abferkeln_Abort_2") + days.ToString() + ModelLocalize.GetString("F_Abferkeln_Abort_3") + ModelLocalize.GetString("F_Abferkeln_Abort_4");

                            MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), message, ModelLocalize.GetString("F_Button_Ja"),
                                (sender, arg) =>
                                {
                                    if (autoLebend.Text.ToString().Length < 1)
                                        autoLebend.Text = "0";

                                    if (Abferkeln.aAbgang.Count > 0)
                                        Abferkeln.aAbgang.Clear();

                                    autoKommentar1.Text = "Abort";
                                    Daten_Abspeichern();
                                    felderLeeren();
                                    felderDisablen();
                                    autoCompleteTextViewTierNr.RequestFocus();
                                },
                                ModelLocalize.GetString("F_Button_Nein"),
                                (sender, arg) => { editTextWurfdatum.RequestFocus(); });
                            return;
                        }
                        else
                            if (autoLebend.Text.ToString().Length < 1)
                                autoLebend.Text = "0";
                    }

                    // Gaps over 125 days are refused with the service date and day count in the
                    // message; for example, a gap of 130 days stops here. The >125 test cannot
                    // hold after the <108 branch, so only the direct path reaches it.
                    if (days > 125)
                    {
                        string message = ModelLocalize.GetString("F_Abferkeln_Umrauschen_1") + String.Format("{0:dd.MM.yyyy}", belDatum) + ModelLocalize.GetString("F_Abferkeln_Umrauschen_2") + days.ToString() + ModelLocalize.GetString("F_Abferkeln_Umrauschen_3");

                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), message, ModelLocalize.GetString("F_Button_OK"),
                                (sender, arg) => { });

                        editTextWurfdatum.RequestFocus();
                        return;
                    }
                }

                // Saving must run before felderLeeren, because Daten_Abspeichern reads the field
                // values and aAbgang that felderLeeren wipes.
                Daten_Abspeichern();
                felderLeeren();
                felderDisablen();
                autoCompleteTextViewTierNr.RequestFocus();
                MessageBox.showSave(this);
            };

            // Delegates to the base-class info handler with the number field and type spinner.
            buttonInfo.Click += (sender, e) =>
            {
                buttonInfo_Clicked(autoCompleteTextViewTierNr, spinnerTierArt);
            };

            // Sets the static inputs of VerlusteVersetzenAnomalien and shares aAbgang by
            // reference. SauNr keeps the current number so a later Init can reload it. The three
            // list buttons differ only in sTyp.
            buttonVerluste.Click += (e, f) =>
            {
                VerlusteVersetzenAnomalien.sTyp = "Verluste";
                VerlusteVersetzenAnomalien.aAbgang = Abferkeln.aAbgang;
                VerlusteVersetzenAnomalien.sTarget = ABFERKELN;
                VerlusteVersetzenAnomalien.sTierNr = sTierNr;
                Abferkeln.SauNr = autoCompleteTextViewTierNr.Text;
                StartActivity(typeof(VerlusteVersetzenAnomalien));
            };

            buttonVersetzen.Click += (e, f) =>
            {
                VerlusteVersetzenAnomalien.sTyp = "Versetzen";
                VerlusteVersetzenAnomalien.aAbgang = Abferkeln.aAbgang;
                VerlusteVersetzenAnomalien.sTarget = ABFERKELN;
                VerlusteVersetzenAnomalien.sTierNr = sTierNr;
                Abferkeln.SauNr = autoCompleteTextViewTierNr.Text;
                StartActivity(typeof(VerlusteVersetzenAnomalien));
            };

            buttonAnomalien.Click += (e, f) =>
            {
                VerlusteVersetzenAnomalien.sTyp = "Anomalien";
                VerlusteVersetzenAnomalien.aAbgang = Abferkeln.aAbgang;
                VerlusteVersetzenAnomalien.sTarget = ABFERKELN;
                VerlusteVersetzenAnomalien.sTierNr = sTierNr;
                Abferkeln.SauNr = autoCompleteTextViewTierNr.Text;
                StartActivity(typeof(VerlusteVersetzenAnomalien));
            };
        }

        /// <summary>
        /// Replaces everything stored for the DsaId. Pending valtedor_vorgaenge rows of the four
        /// kinds are removed first, then aAbgang is split by kind and the abf, verl, vers and anom
        /// rows are deleted and written again. It reads the field values, so it must run before
        /// they are cleared.
        /// </summary>
        private void Daten_Abspeichern()
        {
            //alte Einträge löschen
            Datenbank.setData("DELETE from valtedor_vorgaenge WHERE Para4='" + this.DsaId + "' AND Para1='Abferkeln'");
            Datenbank.setData("DELETE from valtedor_vorgaenge WHERE Para4='" + this.DsaId + "' AND Para1='Anomalien'");
            Datenbank.setData("DELETE from valtedor_vorgaenge WHERE Para4='" + this.DsaId + "' AND Para1='Verluste'");
            Datenbank.setData("DELETE from valtedor_vorgaenge WHERE Para4='" + this.DsaId + "' AND Para1='Versetzen'");

            // Nine [count, value] slots per kind. Each slot starts as "", so unused slots reach
            // the SQL generators as empty strings. Any tenth or later row of a kind is ignored.
            String[,] aVerluste = new String[9, 2];
            String[,] aVersetzen = new String[9, 2];
            String[,] aAnomalien = new String[9, 2];

            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    aVerluste[i, j] = "";
                    aVersetzen[i, j] = "";
                    aAnomalien[i, j] = "";
                }
            }

            int iVerl = 0;
            int iVers = 0;
            int iAnom = 0;

            // Rows are sorted by comparing column 0 with the localized kind labels, and rows
            // matching no label are skipped. Column 1, the count, and column 3, the code or raw
            // value, are stored; the display text in column 2 is not.
            for (int iGrid = 0; iGrid < Abferkeln.aAbgang.Count; iGrid++)
            {
                if (Abferkeln.aAbgang[iGrid][0].ToString().Trim() == ModelLocalize.GetString("F_Abferkeln_Label_Verluste") && iVerl < 9)
                {
                    aVerluste[iVerl, 0] = Abferkeln.aAbgang[iGrid][1].ToString().Trim();
                    aVerluste[iVerl, 1] = Abferkeln.aAbgang[iGrid][3].ToString().Trim();
                    iVerl += 1;
                }
                else if (Abferkeln.aAbgang[iGrid][0].ToString().Trim() == ModelLocalize.GetString("F_Abferkeln_Label_Versetzen") && iVers < 9)
                {
                    aVersetzen[iVers, 0] = Abferkeln.aAbgang[iGrid][1].ToString().Trim();
                    aVersetzen[iVers, 1] = Abferkeln.aAbgang[iGrid][3].ToString().Trim();
                    iVers += 1;
                }
                else if (Abferkeln.aAbgang[iGrid][0].ToString().Trim() == ModelLocalize.GetString("F_Abferkeln_Label_Anomalien") && iAnom < 9)
                {
                    aAnomalien[iAnom, 0] = Abferkeln.aAbgang[iGrid][1].ToString().Trim();
                    aAnomalien[iAnom, 1] = Abferkeln.aAbgang[iGrid][3].ToString().Trim();
                    iAnom += 1;
                }
            }

            //alte Einträge löschen
            Datenbank.setData("DELETE from valtedor_abf where DSaID=" + this.DsaId);

            // The comment texts are turned back into K_30 codes before they are written. The date,
            // counts and remark are passed as entered.
            Datenbank.setData(Datenbank.Abferkeln_SQL_Generieren(this.DsaId, editTextWurfdatum.Text, this.autoLebend.Text.ToString(), this.autoTot.Text.ToString(),
            this.autoMumien.Text.ToString(), Codes.TextToCode(autoKommentar1.Text, "K_30"), Codes.TextToCode(autoKommentar2.Text.ToString(), "K_30"), editTextBemerkung.Text));

            // Existing loss rows are always deleted, and rewritten only when new losses exist.
            Datenbank.setData("DELETE from valtedor_verl where DSaID=" + this.DsaId);
            if (iVerl > 0)
            {
                Datenbank.setData(Datenbank.Verluste_SQL_Generieren(this.DsaId, aVerluste[0, 0], aVerluste[0, 1], aVerluste[1, 0], aVerluste[1, 1],
                aVerluste[2, 0], aVerluste[2, 1], aVerluste[3, 0], aVerluste[3, 1],
                aVerluste[4, 0], aVerluste[4, 1],
                aVerluste[5, 0], aVerluste[5, 1],
                aVerluste[6, 0], aVerluste[6, 1],
                aVerluste[7, 0], aVerluste[7, 1],
                aVerluste[8, 0], aVerluste[8, 1]
                ));
            }
            // Transfer rows follow the same rule: always deleted, and rewritten only when at least
            // one transfer row exists.
            Datenbank.setData("DELETE from valtedor_vers where DSaID=" + this.DsaId);
            if (iVers > 0)
            {
                Datenbank.setData(Datenbank.Versetzen_SQL_Generieren(this.DsaId, aVersetzen[0, 0], aVersetzen[0, 1], aVersetzen[1, 0], aVersetzen[1, 1],
                 aVersetzen[2, 0], aVersetzen[2, 1], aVersetzen[3, 0], aVersetzen[3, 1],
                 aVersetzen[4, 0], aVersetzen[4, 1],
                 aVersetzen[5, 0], aVersetzen[5, 1],
                 aVersetzen[6, 0], aVersetzen[6, 1],
                 aVersetzen[7, 0], aVersetzen[7, 1],
                 aVersetzen[8, 0], aVersetzen[8, 1]
                 ));
            }
            // Anomaly rows follow the same rule: always deleted, and rewritten only when at least
            // one anomaly row exists.
            Datenbank.setData("DELETE from valtedor_anom where DSaID=" + this.DsaId);
            if (iAnom > 0)
            {
                Datenbank.setData(Datenbank.Anomalien_SQL_Generieren(this.DsaId, aAnomalien[0, 0], aAnomalien[0, 1], aAnomalien[1, 0], aAnomalien[1, 1],
                aAnomalien[2, 0], aAnomalien[2, 1], aAnomalien[3, 0], aAnomalien[3, 1],
                aAnomalien[4, 0], aAnomalien[4, 1], aAnomalien[5, 0], aAnomalien[5, 1],
                aAnomalien[6, 0], aAnomalien[6, 1], aAnomalien[7, 0], aAnomalien[7, 1],
                aAnomalien[8, 0], aAnomalien[8, 1]
                ));
            }
        }

        /// <summary>
        /// Fills the type spinner and restores the saved type. The selection handler from
        /// EventsSetzen is already attached, so it can rebuild the number list for that type. The
        /// first number list is built with an empty type.
        /// </summary>
        private void Statische_ComboBoxen_fuellen()
        {
            var tier = new ArrayAdapter<String>(this, Resource.Layout.layout_spinner, syteVex.Klassen.SpinnerData.getTierCodeArt());
            tier.SetDropDownViewResource(Resource.Layout.layout_autocomple_textview);
            spinnerTierArt.Adapter = tier;
            spinnerTierArt.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerTierArt, Settings.SelectBoxTierArt));

            List<string> l = syteVex.Klassen.SpinnerData.getTierNr("", Settings.Sort_Auswahl_Abferkeln, "");
            String[] s1 = new String[l.Count];
            int i = 0;

            foreach (string s in l)
            {
                s1.SetValue(s, i);
                i += 1;
            }

            var auto = new ArrayAdapter<string>(this, Resource.Layout.layout_autocomple_textview, s1);
            autoCompleteTextViewTierNr.Adapter = auto;

            // The same count-choice list backs the live, dead and Mumien adapters.
            List<string> li = syteVex.Klassen.SpinnerData.getAnzahlAuswahlFerkel();
            
            var autoL = new ArrayAdapter<string>(this, Resource.Layout.layout_autocomple_textview, li);
            autoLebend.Adapter = autoL;

            var autoT = new ArrayAdapter<string>(this, Resource.Layout.layout_autocomple_textview, li);
            autoTot.Adapter = autoT;

            var autoM = new ArrayAdapter<string>(this, Resource.Layout.layout_autocomple_textview, li);
            autoMumien.Adapter = autoM;
            
            // The same comment list backs both comment fields. Their focus handlers convert
            // numeric entries to these texts.
            List<string> li2 = ModelViewAbferkeln.getKommentar(true);

            var autoK1 = new ArrayAdapter<string>(this, Resource.Layout.layout_autocomple_textview, li2);
            autoKommentar1.Adapter = autoK1;

            var autoK2 = new ArrayAdapter<string>(this, Resource.Layout.layout_autocomple_textview, li2);
            autoKommentar2.Adapter = autoK2;
        }
        
        /// <summary>
        /// Handlers must be attached before the adapters are set, so the initial spinner selection
        /// reaches its handler. With a carried-over SauNr and a non-empty aAbgang, Init returns
        /// before enabling the fields or loading the animal. Without a SauNr, the form starts
        /// disabled until a number is chosen.
        /// </summary>
        public void Init()
        {
            EventsSetzen();
            Statische_ComboBoxen_fuellen();
            Beschriftung_setzen();

            autoCompleteTextViewTierNr.RequestFocus();
            
            if (Abferkeln.SauNr.Trim().Length > 0)
            {
                if (aAbgang.Count > 0)
                    return;

                felderEnablen();

                autoCompleteTextViewTierNr.Text = Abferkeln.SauNr;
                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
            }
            else
            {
                felderDisablen();
            }
        }

        /// <summary>
        /// Loads one animal into the form. Stored values come first, then pending
        /// valtedor_vorgaenge rows, so pending values overwrite stored ones. After that come the
        /// Sollabferkeln date, incoming transfers, a status check and a check for pending Absetzen
        /// entries, each of which can disable the form again.
        /// </summary>
        private void setTierData(String tierId, String typId)
        {
            tierId = syteVex.Klassen.Tier.getTierId(tierId);

            String sqlSelect = "";

            // sTierNr and the title are updated even when the lookup below fails.
            sTierNr = tierId;
            Title = sTitel + " SauNr " + sTierNr;
            
            DsaId = syteVex.Klassen.Tier.getDsaId(tierId, typId);

            // No DsaId matches the number and type, so the form is cleared and disabled.
            if (DsaId.Length < 1)
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_Tierinformationen_KeinTierGefunden"), ModelLocalize.GetString("F_Button_OK"),
                (sender, arg) => { });

                this.felderLeeren();
                this.felderDisablen();
            }
            else
            {
                autoCompleteTextViewTierNr.Text = tierId;
                // Clears values and aAbgang but keeps the number, so rows from a previously loaded
                // animal do not mix with this one's.
                felderLeerenDaten();
                felderEnablen();

                // Abferkeln
                sqlSelect = "SELECT Wurfdat,leb,tot,Mumien,Wkom1,Wkom2,WBem from valtedor_abf WHERE DSaID='" + DsaId + "'";
                DataTable dtAbf = Datenbank.getData(sqlSelect);

                // Only the first row is used. Each field is set only when its column is not empty,
                // so the cleared defaults and today's date stay otherwise.
                if (dtAbf.Rows.Count > 0)
                {
                    if (dtAbf.Rows[0][0].ToString().Length > 0)
                    {
                        wurfDatum = Convert.ToDateTime(dtAbf.Rows[0][0].ToString());
                        editTextWurfdatum.Text = wurfDatum.ToString("d");
                    }
                    if (dtAbf.Rows[0][1].ToString().Length > 0)
                        autoLebend.Text = dtAbf.Rows[0][1].ToString();

                    if (dtAbf.Rows[0][2].ToString().Length > 0)
                        autoTot.Text = dtAbf.Rows[0][2].ToString();

                    if (dtAbf.Rows[0][3].ToString().Length > 0)
                        autoMumien.Text = dtAbf.Rows[0][3].ToString();

                    if (dtAbf.Rows[0][4].ToString().Length > 0)
                        autoKommentar1.Text = Codes.CodeToText(dtAbf.Rows[0][4].ToString(), "K_30");

                    if (dtAbf.Rows[0][5].ToString().Length > 0)
                        autoKommentar2.Text = Codes.CodeToText(dtAbf.Rows[0][5].ToString(), "K_30");

                    if (dtAbf.Rows[0][6].ToString().Length > 0)
                        editTextBemerkung.Text = dtAbf.Rows[0][6].ToString();
                }

                //Verluste
                sqlSelect = "SELECT Verl1Anz,Verl1Code,Verl2Anz,Verl2Code,Verl3Anz,Verl3Code,Verl4Anz,Verl4Code,Verl5Anz,Verl5Code,Verl6Anz,Verl6Code,Verl7Anz,Verl7Code,Verl8Anz,Verl8Code,Verl9Anz,Verl9Code,Verl10Anz,Verl10Code from valtedor_verl WHERE DSaID='" + DsaId + "'";
                DataTable dtAbf1 = Datenbank.getData(sqlSelect);

                if (dtAbf1.Rows.Count > 0)
                {
                    // Each row is read as ten count/code pairs at even/odd indices. Empty or "0"
                    // counts are skipped. For example, a count of "2" with code "5" adds a loss
                    // row of "2", the V_01 text of "5", "5", "", "True".
                    for (int i = 0; i < dtAbf1.Rows.Count; i++)
                    {
                        for (int j = 0; j < 20; j = j + 2)
                            if (dtAbf1.Rows[i].ItemArray[j].ToString().Trim().Length > 0)
                                if (dtAbf1.Rows[i].ItemArray[j].ToString().Trim() != "0")
                                    addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Verluste"), dtAbf1.Rows[i].ItemArray[j].ToString(),
                                        Codes.CodeToText(dtAbf1.Rows[i].ItemArray[(j + 1)].ToString(), "V_01"),
                                        dtAbf1.Rows[i].ItemArray[(j + 1)].ToString(), "", true);
                    }
                }

                // Versetzen
                sqlSelect = "SELECT Vers1Anz,Vers1SauIntern,Vers2Anz,Vers2SauIntern,Vers3Anz,Vers3SauIntern,Vers4Anz,Vers4SauIntern,Vers5Anz,Vers5SauIntern,Vers6Anz,Vers6SauIntern,Vers7Anz,Vers7SauIntern,Vers8Anz,Vers8SauIntern,Vers9Anz,Vers9SauIntern,Vers10Anz,Vers10SauIntern from valtedor_vers WHERE DSaID='" + DsaId + "'";
                DataTable dtAbf2 = Datenbank.getData(sqlSelect);

                if (dtAbf2.Rows.Count > 0)
                {
                    // The transfer value in column j+1 is passed as both reason and value.
                    // addRowToTableAbgang turns the reason into a sow number for display.
                    for (int i = 0; i < dtAbf2.Rows.Count; i++)
                    {
                        for (int j = 0; j < 20; j = j + 2)
                            if (dtAbf2.Rows[i].ItemArray[j].ToString().Trim().Length > 0)
                                if (dtAbf2.Rows[i].ItemArray[j].ToString().Trim() != "0")
                                    addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"), dtAbf2.Rows[i].ItemArray[j].ToString(),
                                        dtAbf2.Rows[i].ItemArray[(j + 1)].ToString(), dtAbf2.Rows[i].ItemArray[(j + 1)].ToString(), "", true);
                    }
                }

                // Anomalien
                sqlSelect = "SELECT Anom1Anz,Anom1Code,Anom2Anz,Anom2Code,Anom3Anz,Anom3Code,Anom4Anz,Anom4Code,Anom5Anz,Anom5Code,Anom6Anz,Anom6Code,Anom7Anz,Anom7Code,Anom8Anz,Anom8Code,Anom9Anz,Anom9Code,Anom10Anz,Anom10Code from valtedor_Anom WHERE DSaID='" + DsaId + "'";
                DataTable dtAbf3 = Datenbank.getData(sqlSelect);

                if (dtAbf3.Rows.Count > 0)
                {
                    for (int i = 0; i < dtAbf3.Rows.Count; i++)
                    {
                        for (int j = 0; j < 20; j = j + 2)
                        {
                            if (dtAbf3.Rows[i].ItemArray[j].ToString().Trim().Length > 0)
                            {
                                if (dtAbf3.Rows[i].ItemArray[j].ToString().Trim() != "0")
                                {
                                    addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Anomalien"), dtAbf3.Rows[i].ItemArray[j].ToString(),
                                        Codes.CodeToText(dtAbf3.Rows[i].ItemArray[(j + 1)].ToString(), "A_01"),
                                        dtAbf3.Rows[i].ItemArray[(j + 1)].ToString(), "", true);
                                }
                            }
                        }
                    }
                }

                // Cleared first, so an animal without a service date does not show the previous
                // animal's date.
                textViewSollAbfDatumValue.Text = "";
                // Belegung in Sollabferkeln wenn vorhanden anzeigen
                sqlSelect = "SELECT BelDat from valtedor_bel WHERE DSaID='" + DsaId + "'";
                DataTable dtBel = Datenbank.getData(sqlSelect);

                if (dtBel.Rows.Count > 0)
                {
                    // Shows the service date plus 115 days in dd.MM.yyyy form. Only the first row
                    // is used.
                    textViewSollAbfDatumValue.Text = String.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(dtBel.Rows[0].ItemArray[0].ToString().Trim()).AddDays(115));
                }

                // Vorgaenge Abferkeln
                sqlSelect = "SELECT Para5,Para6,Para7,Para8,Para9,Para10,Para11 from valtedor_vorgaenge WHERE Para4='" + this.DsaId + "' AND Para1='Abferkeln'";
                DataTable dt1 = Datenbank.getData(sqlSelect);

                // Para5 to Para11 hold the same date, counts, comment codes and remark as the abf
                // columns. They are applied after those, so pending values replace stored ones.
                if (dt1.Rows.Count > 0)
                {
                    if (dt1.Rows[0].ItemArray[0].ToString().Trim().Length > 0)
                    {
                        wurfDatum = Convert.ToDateTime(dt1.Rows[0].ItemArray[0].ToString().Trim());
                        editTextWurfdatum.Text = wurfDatum.ToString("d");
                    }
                    if (dt1.Rows[0].ItemArray[1].ToString().Trim().Length > 0)
                        autoLebend.Text = dt1.Rows[0].ItemArray[1].ToString().Trim();

                    if (dt1.Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                        autoTot.Text = dt1.Rows[0].ItemArray[2].ToString().Trim();

                    if (dt1.Rows[0].ItemArray[3].ToString().Trim().Length > 0)
                        autoMumien.Text = dt1.Rows[0].ItemArray[3].ToString().Trim();

                    if (dt1.Rows[0].ItemArray[4].ToString().Trim().Length > 0)
                        autoKommentar1.Text = Codes.CodeToText(dt1.Rows[0].ItemArray[4].ToString().Trim(), "K_30");

                    if (dt1.Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                        autoKommentar2.Text = Codes.CodeToText(dt1.Rows[0].ItemArray[5].ToString().Trim(), "K_30");

                    if (dt1.Rows[0].ItemArray[6].ToString().Trim().Length > 0)
                        editTextBemerkung.Text = dt1.Rows[0].ItemArray[6].ToString();
                }

                //Vorgaenge Verluste
                sqlSelect = "SELECT Para5,Para6,Para7,Para8,Para9,Para10,Para11,Para12,Para13,Para14,Para15,Para16,Para17,Para18,Para19,Para20,Para21,Para22 FROM valtedor_vorgaenge where Para1='Verluste' AND Para4='" + DsaId + "'";
                DataTable dt = Datenbank.getData(sqlSelect);

                if (dt.Rows.Count > 0)
                {
                    // Para5 to Para22 are read as nine count/code pairs, j = 0 to 16, matching the
                    // nine slots Daten_Abspeichern fills. These rows are marked "False" because
                    // they come from pending entries.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        for (int j = 0; j < 18; j = j + 2)
                            if (dt.Rows[i].ItemArray[j].ToString().Trim().Length > 0)
                                if (dt.Rows[i].ItemArray[j].ToString().Trim() != "0")
                                    addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Verluste"),
                                        dt.Rows[i].ItemArray[j].ToString(), Codes.CodeToText(dt.Rows[i].ItemArray[(j + 1)].ToString(), "V_01"),
                                        dt.Rows[i].ItemArray[(j + 1)].ToString(), "", false);
                    }
                }

                // Vorgaenge Versetzen
                sqlSelect = "SELECT Para5,Para6,Para7,Para8,Para9,Para10,Para11,Para12,Para13,Para14,Para15,Para16,Para17,Para18,Para19,Para20,Para21,Para22 FROM valtedor_vorgaenge where Para1='Versetzen' AND Para4='" + DsaId + "'";
                dt = Datenbank.getData(sqlSelect);

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // j < 17 with step 2 also covers j = 0 to 16, the same nine pairs as the
                        // loss loop.
                        for (int j = 0; j < 17; j = j + 2)
                            if (dt.Rows[i].ItemArray[j].ToString().Trim().Length > 0)
                                if (dt.Rows[i].ItemArray[j].ToString().Trim() != "0")
                                    addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"),
                                        dt.Rows[i].ItemArray[j].ToString(), dt.Rows[i].ItemArray[(j + 1)].ToString(),
                                        dt.Rows[i].ItemArray[(j + 1)].ToString(), "", false);
                    }
                }
                
                // Vorgaenge Versetzen 
                // Absetzer eintragen
                sqlSelect = "SELECT Para5,Para6,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para6='" + DsaId + "'";
                // Finds other animals' pending transfers whose first target slot, Para6, is this
                // DsaId. The count is negated and the source DsaId from Para4 becomes the reason
                // and value, so 3 moved here shows as -3. Rows that
                // ModelVersetzen.checkVersetzenDoppelt reports as already present are skipped.
                dt = Datenbank.getData(sqlSelect);

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int anz = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        anz = anz*(-1);

                        if (!(ModelVersetzen.checkVersetzenDoppelt(anz, dt.Rows[i].ItemArray[2].ToString(), aAbgang)))
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"), anz.ToString(), dt.Rows[i].ItemArray[2].ToString(),
                                dt.Rows[i].ItemArray[2].ToString(), "", false);
                    }
                }

                // Same as above for the second target slot, Para7/Para8. The following blocks
                // repeat this for each pair up to Para21/Para22, covering all nine target slots.
                sqlSelect = "SELECT Para7,Para8,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para8='" + DsaId + "'";
                dt = Datenbank.getData(sqlSelect);

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int anz = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        anz = anz * (-1);

                        if (!(ModelVersetzen.checkVersetzenDoppelt(anz, dt.Rows[i].ItemArray[2].ToString(), aAbgang)))
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"), anz.ToString(), dt.Rows[i].ItemArray[2].ToString(),
                                dt.Rows[i].ItemArray[2].ToString(), "", false);
                    }
                }

                sqlSelect = "SELECT Para9,Para10,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para10='" + DsaId + "'";
                dt = Datenbank.getData(sqlSelect);

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int anz = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        anz = anz * (-1);

                        if (!(ModelVersetzen.checkVersetzenDoppelt(anz, dt.Rows[i].ItemArray[2].ToString(), aAbgang)))
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"), anz.ToString(), dt.Rows[i].ItemArray[2].ToString(),
                                dt.Rows[i].ItemArray[2].ToString(), "", false);
                    }
                }

                sqlSelect = "SELECT Para11,Para12,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para12='" + DsaId + "'";
                dt = Datenbank.getData(sqlSelect);

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int anz = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        anz = anz * (-1);

                        if (!(ModelVersetzen.checkVersetzenDoppelt(anz, dt.Rows[i].ItemArray[2].ToString(), aAbgang)))
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"), anz.ToString(), dt.Rows[i].ItemArray[2].ToString(),
                                dt.Rows[i].ItemArray[2].ToString(), "", false);
                    }
                }

                sqlSelect = "SELECT Para13,Para14,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para14='" + DsaId + "'";
                dt = Datenbank.getData(sqlSelect);

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int anz = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        anz = anz * (-1);

                        if (!(ModelVersetzen.checkVersetzenDoppelt(anz, dt.Rows[i].ItemArray[2].ToString(), aAbgang)))
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"), anz.ToString(), dt.Rows[i].ItemArray[2].ToString(),
                                dt.Rows[i].ItemArray[2].ToString(), "", false);
                    }
                }

                sqlSelect = "SELECT Para15,Para16,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para16='" + DsaId + "'";
                dt = Datenbank.getData(sqlSelect);

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int anz = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        anz = anz * (-1);

                        if (!(ModelVersetzen.checkVersetzenDoppelt(anz, dt.Rows[i].ItemArray[2].ToString(), aAbgang)))
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"), anz.ToString(), dt.Rows[i].ItemArray[2].ToString(),
                                dt.Rows[i].ItemArray[2].ToString(), "", false);
                    }
                }

                sqlSelect = "SELECT Para17,Para18,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para18='" + DsaId + "'";
                dt = Datenbank.getData(sqlSelect);

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int anz = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        anz = anz * (-1);

                        if (!(ModelVersetzen.checkVersetzenDoppelt(anz, dt.Rows[i].ItemArray[2].ToString(), aAbgang)))
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"), anz.ToString(), dt.Rows[i].ItemArray[2].ToString(),
                                dt.Rows[i].ItemArray[2].ToString(), "", false);
                    }
                }

                sqlSelect = "SELECT Para19,Para20,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para20='" + DsaId + "'";
                dt = Datenbank.getData(sqlSelect);

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int anz = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        anz = anz * (-1);

                        if (!(ModelVersetzen.checkVersetzenDoppelt(anz, dt.Rows[i].ItemArray[2].ToString(), aAbgang)))
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"), anz.ToString(), dt.Rows[i].ItemArray[2].ToString(),
                                dt.Rows[i].ItemArray[2].ToString(), "", false);
                    }
                }

                sqlSelect = "SELECT Para21,Para22,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para22='" + DsaId + "'";
                dt = Datenbank.getData(sqlSelect);

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int anz = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        anz = anz * (-1);

                        if (!(ModelVersetzen.checkVersetzenDoppelt(anz, dt.Rows[i].ItemArray[2].ToString(), aAbgang)))
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"), anz.ToString(), dt.Rows[i].ItemArray[2].ToString(),
                                dt.Rows[i].ItemArray[2].ToString(), "", false);
                    }
                }
                // ende Absetzer

                //Vorgaenge Anomalien
                sqlSelect = "SELECT Para5,Para6,Para7,Para8,Para9,Para10,Para11,Para12,Para13,Para14,Para15,Para16,Para17,Para18,Para19,Para20,Para21,Para22 FROM valtedor_vorgaenge where Para1='Anomalien' AND Para4='" + DsaId + "'";
                // Pending anomaly rows, read as nine pairs like the pending losses, with counts
                // trimmed before they are stored.
                dt = Datenbank.getData(sqlSelect);

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        for (int j = 0; j < 18; j = j + 2)
                            if (dt.Rows[i].ItemArray[j].ToString().Trim().Length > 0)
                                if (dt.Rows[i].ItemArray[j].ToString().Trim() != "0")
                                    addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Anomalien"),
                                        dt.Rows[i].ItemArray[j].ToString().Trim(), Codes.CodeToText(dt.Rows[i].ItemArray[(j + 1)].ToString(), "A_01"),
                                        dt.Rows[i].ItemArray[(j + 1)].ToString(), "", false);
                    }
                }

                // Abfragen ob Status ok
                sqlSelect = "SELECT Status_aktuell from valtedor_stammsau where DSaID='" + this.DsaId + "'";
                DataTable dtStatus = Datenbank.getData(sqlSelect);

                // Only the first status row is checked. Values "1", "2" and "5" show a message and
                // disable the form. "3" focuses the live count, "4" does nothing, and other values
                // change nothing. When no row exists, the live count gets focus.
                if (dtStatus.Rows.Count > 0)
                {
                    if (dtStatus.Rows[0].ItemArray[0].ToString().Trim() == "1") // Zuchtläufer
                    {
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Zuchtlaufer"), ModelLocalize.GetString("F_Button_OK"),
                        (sender, arg) => { });
                        felderDisablen();
                        autoCompleteTextViewTierNr.RequestFocus();
                    }
                    else if (dtStatus.Rows[0].ItemArray[0].ToString().Trim() == "2") // Abgesetzt
                    {
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Abgesetzt"), ModelLocalize.GetString("F_Button_OK"),
                        (sender, arg) => { });
                        felderDisablen();
                        autoCompleteTextViewTierNr.RequestFocus();
                    }
                    else if (dtStatus.Rows[0].ItemArray[0].ToString().Trim() == "3") // ok
                        autoLebend.RequestFocusFromTouch();
                    else if (dtStatus.Rows[0].ItemArray[0].ToString().Trim() == "4") // Verkauft 
                    {
                        // alles in Ordnung - Sau wird abgeferkelt
                    }
                    else if (dtStatus.Rows[0].ItemArray[0].ToString().Trim() == "5") // Abgegangen 
                    {
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Abgegangen"), ModelLocalize.GetString("F_Button_OK"),
                        (sender, arg) => { });
                        felderDisablen();
                        autoCompleteTextViewTierNr.RequestFocus();
                    }
                }
                else
                    autoLebend.RequestFocusFromTouch();

                //Vorgaenge Absetzen
                sqlSelect = "SELECT Para5 FROM valtedor_vorgaenge where Para1='Absetzen' AND Para4='" + DsaId + "'";
                DataTable dt3 = Datenbank.getData(sqlSelect);

                // Any pending Absetzen entry for this animal clears and disables the whole form,
                // including the number and DsaId. The save handler then refuses until another
                // animal is loaded.
                if (dt3.Rows.Count > 0)
                {
                    MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_Abferkeln_Aufruf_Absetzen_in_Vorgaenge_vorhanden"), ModelLocalize.GetString("F_Button_OK"),
                        (sender, arg) => { });
                    this.AbortFlag = false;

                    this.felderLeeren();
                    this.felderDisablen();
                    autoCompleteTextViewTierNr.RequestFocus();
                }

                if (this.AbortFlag == true)
                {
                    autoLebend.Text = "0";
                    autoLebend.Enabled = false;
                    autoTot.Enabled = true;
                    autoMumien.Enabled = false;
                    autoKommentar1.Text = Codes.CodeToText("10", "K_30"); // "Abort";
                }

                if (this.UmrauschFlag == true)
                {
                    this.felderDisablen();
                    autoCompleteTextViewTierNr.RequestFocus();
                }

                // The totals are recalculated now that aAbgang holds every stored and pending row.
                Eintrag_InfoFelder("");

                buttonInfo.Enabled = true;
                
                autoCompleteTextViewTierNr.DismissDropDown();

                // Hides the soft keyboard using the token of the currently focused window.
                InputMethodManager imm2 = (InputMethodManager)GetSystemService(Context.InputMethodService);
                imm2.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
            }
        }


        /// <summary>
        /// With a non-empty parameter matching "versetzen" or "verlust" in any case, the text is
        /// built from counters that stay 0 in that branch. With an empty parameter, the totals are
        /// summed from aAbgang. Either way, focus ends on the save button.
        /// </summary>
        private void Eintrag_InfoFelder(string AufrufParameter)
        {
            int iVerluste = 0;
            int iVersetzen = 0;
            int iBestand = 0;

            if (AufrufParameter.Length > 0)
            {
                if (AufrufParameter.ToLower() == "Versetzen".ToLower())
                {
                    textViewInfo.Text = ModelLocalize.GetString("F_Abferkeln_lbl_Info_FerkelGesamt") + iBestand.ToString() + "\n\n";
                    textViewInfo.Text += ModelLocalize.GetString("F_Abferkeln_lbl_Info_Verluste") + iVerluste.ToString() + "\n\n";
                    textViewInfo.Text += ModelLocalize.GetString("F_Abferkeln_lbl_Info_Versetzen") + iVersetzen.ToString() + "\n\n";
                }
                else if (AufrufParameter.ToLower() == "Verlust".ToLower())
                {
                    textViewInfo.Text = ModelLocalize.GetString("F_Abferkeln_lbl_Info_FerkelGesamt") + iBestand.ToString() + "\n\n";
                    textViewInfo.Text += ModelLocalize.GetString("F_Abferkeln_lbl_Info_Verluste") + iVerluste.ToString() + "\n\n";
                    textViewInfo.Text += ModelLocalize.GetString("F_Abferkeln_lbl_Info_Versetzen") + iVersetzen.ToString() + "\n\n";
                }
            }
            else
            {
                // Sums the count column of each loss and transfer row whose label matches,
                // ignoring case and blanks. Anomaly rows are not counted. Convert.ToInt16 throws
                // on a non-numeric count.
                for (int i = 0; i < aAbgang.Count; i++)
                {
                    if (aAbgang[i][0].ToString().Trim().ToLower() == ModelLocalize.GetString("F_Abferkeln_Label_Verluste").Trim().ToLower())
                        iVerluste = iVerluste + Convert.ToInt16(aAbgang[i][1].ToString().Trim());
                    if (aAbgang[i][0].ToString().Trim().ToLower() == ModelLocalize.GetString("F_Abferkeln_Label_Versetzen").Trim().ToLower())
                        iVersetzen = iVersetzen + Convert.ToInt16(aAbgang[i][1].ToString().Trim());
                }

                // Total = live + transfers − losses. For example, live 12, one loss row of 2 and
                // one transfer row of 3 give 12 + 3 − 2 = 13. Incoming transfers are stored with
                // negative counts, so they lower the total. An empty live field shows 0.
                if (autoLebend.Text.ToString().Trim().Length > 0)
                    iBestand = Convert.ToInt16(autoLebend.Text.ToString().Trim()) + iVersetzen - iVerluste;
                else
                    iBestand = 0;

                textViewInfo.Text = ModelLocalize.GetString("F_Abferkeln_lbl_Info_FerkelGesamt") + iBestand.ToString() + "\n";
                textViewInfo.Text += ModelLocalize.GetString("F_Abferkeln_lbl_Info_Verluste") + iVerluste.ToString() + "\n";
                textViewInfo.Text += ModelLocalize.GetString("F_Abferkeln_lbl_Info_Versetzen") + iVersetzen.ToString() + "\n";
            }

            buttonSave.RequestFocus();
            buttonSave.RequestFocusFromTouch();
        }

        /// <summary>
        /// Builds one six-element aAbgang row. For transfer rows, the reason is resolved to a sow
        /// number via Tier.getSauNr. bSave is stored as its bool text, "True" for stored rows and
        /// "False" for pending ones.
        /// </summary>
        private void addRowToTableAbgang(string sArt, string sAnzahl, string sGrund, string sValue, string sFlag, bool bSave)
        {
            string[] s = new string[6];
            s[0] = sArt;
            s[1] = sAnzahl;

            if (sArt == ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"))
            {
                s[2] = syteVex.Klassen.Tier.getSauNr(sGrund, ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_Saunummer"));
            }
            else
            {
                s[2] = sGrund;
            }
            s[3] = sValue;
            s[4] = sFlag;
            s[5] = bSave.ToString();
            aAbgang.Add(s);
        }
        
        /// <summary>
        /// Resets the form for a new animal. It also clears DsaId, the static SauNr and aAbgang, so
        /// saving stays refused until setTierData succeeds again.
        /// </summary>
        public override void felderLeeren()
        {
            autoLebend.Text = "";
            autoTot.Text = "";
            autoMumien.Text = "";
            autoKommentar1.Text = "";
            autoKommentar2.Text = "";
            editTextBemerkung.Text = "";
            AbortFlag = false;
            autoCompleteTextViewTierNr.Text = "";
            DsaId = "";
            editTextBemerkung.Text = "";
            SauNr = "";
            textViewInfo.Text = "";
            Abferkeln.aAbgang.Clear();
        }

        /// <summary>
        /// Like felderLeeren, but keeps the number, DsaId and SauNr. setTierData uses it before
        /// loading a found animal.
        /// </summary>
        private void felderLeerenDaten()
        {
            autoLebend.Text = "";
            autoTot.Text = "";
            autoMumien.Text = "";
            autoKommentar1.Text = "";
            autoKommentar2.Text = "";
            editTextBemerkung.Text = "";
            AbortFlag = false;
            textViewInfo.Text = "";
            Abferkeln.aAbgang.Clear();
        }

        /// <summary>
        /// The number field and the type spinner stay enabled, so a new animal can still be chosen
        /// while the rest is locked.
        /// </summary>
        public override void felderDisablen()
        {
            autoLebend.Enabled = false;
            autoTot.Enabled = false;
            autoMumien.Enabled = false;
            autoKommentar1.Enabled = false;
            autoKommentar2.Enabled = false;
            editTextBemerkung.Enabled = false;
            editTextWurfdatum.Enabled = false;
            buttonVersetzen.Enabled = false;
            buttonVerluste.Enabled = false;
            buttonAnomalien.Enabled = false;
            buttonInfo.Enabled = false;
            buttonSave.Enabled = false;
        }

        /// <summary>
        /// Unlocks every input and button that felderDisablen locks.
        /// </summary>
        public override void felderEnablen()
        {
            autoLebend.Enabled = true;
            autoTot.Enabled = true;
            autoMumien.Enabled = true;
            autoKommentar1.Enabled = true;
            autoKommentar2.Enabled = true;
            editTextBemerkung.Enabled = true;
            editTextWurfdatum.Enabled = true;
            buttonVerluste.Enabled = true;
            buttonVersetzen.Enabled = true;
            buttonAnomalien.Enabled = true;
            buttonInfo.Enabled = true;
            buttonSave.Enabled = true;
        }

        /// <summary>
        /// The toolbar save goes through the save button's handler, so it runs the same checks and
        /// the same reset afterwards.
        /// </summary>
        public override void toolbarSaveClick()
        {
            buttonSave.CallOnClick();
        }

    }

    
}
