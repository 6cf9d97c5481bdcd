/*
 * Records body condition for one sow: the user picks an animal type and number, the matching
 * condition record for a date is loaded into the form, edited and saved. OnCreate wires everything
 * through Init, then leaves the input fields disabled until setTierData runs; that happens after
 * an auto-complete pick, an Enter key or a barcode scan. setTierData keeps the loaded number in
 * sTierNr, the record key in DSaId and the working date in date; the date picker and
 * datenSpeichern rely on these. Picking a date in OnDateSet reloads the same animal for that date.
 * Saving builds a valtedor_SaKond, validates it through ModelSauKond.checkValues, stores it, then
 * clears and disables the form.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using syteVex.Model;
using syteVex.Droid.Klassen;
using Tier = syteVex.Droid.Klassen.Tier;
using syteVex.Klassen;
using syteVex.DatenModel;
using syteVex.ModelView;

namespace syteVex.Droid
{
    [Activity(Label = "Sauenkondition", ScreenOrientation = ScreenOrientation.Portrait, Exported= false)]
    public class Sauenkondition : BaseActivity
    {
        private TextView textViewTiernr;
        private TextView textViewDatum;
        private TextView textViewGewicht;
        private TextView textViewBCS;
        private TextView textViewSpeck;
        private TextView textViewZitzen;
        private TextView textViewTemperatur1;
        private TextView textViewTemperatur2;

        private EditText editTextTiernr;
        private EditText editTextDatum;
        private EditText editTextGewicht;
        private EditText editTextSpeck1;
        private EditText editTextSpeck2;
        private EditText editTextSpeck3;
        private EditText editTextZiLi;
        private EditText editTextZiRe;
        private EditText editTextTemperatur1;
        private EditText editTextTemperatur2;

        private Button buttonInfo;
        private Spinner spinnerTierCodeArt;
        private AutoCompleteTextView autoCompleteTextViewTierNr;
        private AutoCompleteTextView editTextBCS;
        private Button buttonSave;


        /// <summary>
        /// Localized once per activity instance; setTierData appends the label and animal number to
        /// it for the window title.
        /// </summary>
        private string sTitle = ModelLocalize.GetString("F_SaKond_Titel", "");
        /// <summary>
        /// Number of the last loaded animal; the auto-complete box falls back to it when it loses
        /// focus while empty.
        /// </summary>
        private string sTierNr = "0";
        /// <summary>
        /// Record key from Tier.getDsaId, kept as text; datenSpeichern converts it with int.Parse,
        /// so it must hold digits when saving.
        /// </summary>
        private string DSaId = "0";
        /// <summary>
        /// Working date: the date picker starts from it, and setTierData resets it to today unless
        /// a condition date is passed in.
        /// </summary>
        private DateTime date;

        /// <summary>
        /// ermöglicht die übergabe eines Pakets von z.b. ScannerActivity
        /// </summary>
        public static string tierNr = "0";
        public static int selectionCodeArt = 0;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Sauenkondition);
            this.Title = sTitle;
            // Starting value only; the date dialog re-reads the date from the date field before it
            // opens.
            date = DateTime.Now;

            //Define elements
            Init();

            //disable
            this.felderDisablen();
            autoCompleteTextViewTierNr.Focusable = true;
            autoCompleteTextViewTierNr.RequestFocus();
        }

        /// <summary>
        /// Order matters: the views must be found first, because the labels, adapters and handlers
        /// all use the fields set there.
        /// </summary>
        private void Init()
        {
            this.elementeDefinieren();
            this.elementeBeschriften();
            this.comboboxenfuellen();
            this.eventsSetzen();
        }

        /// <summary>
        /// Loads one animal and its condition record into the form; kondDate is empty for a new
        /// selection and holds the picked date when called from OnDateSet. It always starts by
        /// disabling and clearing, so the branch taken sets the final state: record found (fields
        /// editable only when canEdit), animal found without record (empty editable form for the
        /// current date), or nothing found (message, info button hidden).
        /// </summary>
        private void setTierData(string tierId, string typId, string kondDate = "")
        {
            // alle Felder disablen
            this.felderDisablen();
            // felder leeren
            this.felderLeerenDaten();
            // From here on the value returned by Tier.getTierId is used for the title, the record
            // key lookup and the auto-complete text.
            tierId = Tier.getTierId(tierId);

            // With a date passed in, date already holds the picked value from OnDateSet and must
            // not be overwritten.
            if (kondDate.Trim().Length == 0) date = System.DateTime.Now;

            sTierNr = tierId;
            this.Title = sTitle + " " + ModelLocalize.GetString("F_SauKond_lbl_Tiernr", "") + " " + sTierNr;
            DSaId = Tier.getDsaId(tierId, typId);

            autoCompleteTextViewTierNr.Text = tierId;

            // Daten aus der Datenbank holen und in die edit felder setzen
            valtedor_skSauen tierDaten = Tier.getTierData(tierId, typId);
            bool canEdit;

            // canEdit is filled by getSauKond and decides below whether a found record may be
            // changed.
            valtedor_SaKond saKondDaten = Model.ModelSauKond.getSauKond(DSaId, kondDate, out canEdit);

            if (saKondDaten != null)
            {
                this.editTextTiernr.Text = tierDaten.Sau;
                this.editTextDatum.Text = saKondDaten.SauKoDat;
                // The stored date becomes the working date, so the next date dialog opens on the
                // record's date; parsing follows the current culture.
                date = DateTime.Parse(saKondDaten.SauKoDat);
                this.editTextGewicht.Text = saKondDaten.Gewicht;
                // The stored numeric BCS code is shown as its text from the B_CS code table;
                // datenSpeichern converts the text back with TextToCode.
                this.editTextBCS.Text = syteVex.Klassen.Codes.CodeToText(saKondDaten.BCS.ToString(), "B_CS");
                this.editTextSpeck1.Text = saKondDaten.Speck1;
                this.editTextSpeck2.Text = saKondDaten.Speck2;
                this.editTextSpeck3.Text = saKondDaten.Speck3;
                // A teat count of 0 is shown as an empty field, and an empty field is saved as 0
                // again.
                this.editTextZiLi.Text = saKondDaten.ZiLi > 0 ? saKondDaten.ZiLi.ToString() : "";
                this.editTextZiRe.Text = saKondDaten.ZiRe > 0 ? saKondDaten.ZiRe.ToString() : "";
                this.editTextTemperatur1.Text = saKondDaten.KTemperatur1;
                this.editTextTemperatur2.Text = saKondDaten.KTemperatur2;

                // After loading, the suggestion list and the soft keyboard are closed so the form
                // is visible.
                autoCompleteTextViewTierNr.DismissDropDown();

                var imm = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                if (this.CurrentFocus != null && this.CurrentFocus.WindowToken != null)
                {
                    imm.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
                }

                this.buttonInfo.Visibility = ViewStates.Visible;
                // so kann das Datum erneut für eine Kondition andere Kondition gewählt werden
                this.editTextDatum.Enabled = true;

                if (canEdit) felderEnablen();
            }
            else if (tierDaten != null)
            {
                // Enabling before clearing leaves an empty editable form for a new record of this
                // animal.
                felderEnablen();
                felderLeerenDaten();
                this.buttonInfo.Visibility = ViewStates.Visible;
                this.editTextTiernr.Text = tierDaten.Sau;
                // Short date pattern "d" of the current culture; OnCreateDialog and datenSpeichern
                // parse this text back with Convert.ToDateTime, so both sides use the same
                // culture.
                this.editTextDatum.Text = date.ToString("d");
                this.editTextDatum.RequestFocusFromTouch();
            }
            else
            {
                // Daten für das Tier nicht gefunden
                var message = string.Format(ModelLocalize.GetString("F_Tierinfo_KeinTierGefunden", ""), typId, tierId);

                new AlertDialog.Builder(this)
                    .SetPositiveButton(ModelLocalize.GetString("F_b_OK", ""), (sender, args) => { })
                    .SetMessage(message)
                    .Show();
                this.buttonInfo.Visibility = ViewStates.Invisible;
            }

        }

        /// <summary>
        /// Attaches all user interaction handlers; the animal number can be loaded by list pick,
        /// Enter key (set in comboboxenfuellen) or scanner, and all three end in setTierData.
        /// </summary>
        private void eventsSetzen()
        {
            // The info screen gets its input through static fields of TierInfoNeu that are set
            // just before it starts; an empty number opens nothing.
            this.buttonInfo.Click += (e, f) => {
                //Anzeige Tierinformation auf Grundlage der gewählten Tierdaten
                if (autoCompleteTextViewTierNr.Text.Trim() != "")
                {
                    TierInfoNeu.tierNr = autoCompleteTextViewTierNr.Text;
                    TierInfoNeu.selectionCodeArt = spinnerTierCodeArt.SelectedItemPosition;
                    this.StartActivity(typeof(TierInfoNeu));
                }
            };

            // Changing the animal type reloads the number suggestions for that type and stores the
            // choice in the saved settings and in Settings.SelectBoxTierArt, which
            // comboboxenfuellen reads to restore the selection.
            this.spinnerTierCodeArt.ItemSelected += (sender, e) => {
                var spinner = sender as Spinner;
                var TierNrListe = syteVex.Klassen.SpinnerData.getTierNr(spinner.GetItemAtPosition(e.Position).ToString(), syteVex.Klassen.Settings.Sort_Auswahl_Tierinformation, "");
                // The list is copied into an array because the ArrayAdapter is built from one.
                string[] array = new string[TierNrListe.Count];
                int i = 0;
                foreach (string item in TierNrListe)
                {
                    array.SetValue(item, i);
                    i++;
                }
                var autoComplete_TierNrAdapter = new ArrayAdapter<string>(this, Resource.Layout.support_simple_spinner_dropdown_item, array);
                autoCompleteTextViewTierNr.Adapter = autoComplete_TierNrAdapter;
                syteVex.Klassen.Settings.setSettings("SelectBoxTierArt", spinnerTierCodeArt.SelectedItem.ToString());
                syteVex.Klassen.Settings.SelectBoxTierArt = spinnerTierCodeArt.SelectedItem.ToString();
            };

            // While the box has focus, a click on a filled box clears it, and a click on an empty
            // box opens the full list.
            this.autoCompleteTextViewTierNr.Click += (sender, e) =>
            {
                if (autoCompleteTextViewTierNr.HasFocus)
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length > 0)
                    {
                        autoCompleteTextViewTierNr.Text = "";
                    }
                    else
                    {
                        autoCompleteTextViewTierNr.ShowDropDown();
                    }
                }
            };
            // The control has already put the chosen item into its text when ItemClick fires, so
            // the text is the selected number.
            this.autoCompleteTextViewTierNr.ItemClick += (sender, e) => {
                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
            };
            // A long press offers a scanner entry; the scanned text is loaded like a typed number,
            // and a null result loads nothing.
            this.autoCompleteTextViewTierNr.LongClick += (sender, e) =>
            {
                PopupMenu popmenu = new PopupMenu(this, autoCompleteTextViewTierNr);
                popmenu.Inflate(Resource.Menu.mob_edittext_scanner);
                popmenu.Menu.FindItem(Resource.Id.menu_scanner).SetTitle(ModelLocalize.GetString("F_Button_Scanner", ""));

                popmenu.MenuItemClick += async (s, f) => {
                    var result = await scanner.Scan(mobileBarcodeScanningOptions);

                    if (result != null)
                    {
                        setTierData(result.Text, spinnerTierCodeArt.SelectedItem.ToString());
                    }
                };

                popmenu.Show();
            };
            // Restores the last loaded number when the box is left empty, for example after the
            // click handler cleared it.
            this.autoCompleteTextViewTierNr.FocusChange += (sender, e) =>
            {
                if (autoCompleteTextViewTierNr.HasFocus)
                {
                    // get Focus
                }
                else
                {
                    // lost Focus
                    if (autoCompleteTextViewTierNr.Text.Trim().Length < 1)
                    {
                        autoCompleteTextViewTierNr.Text = sTierNr;
                    }
                }
            };
            // Both a click and gaining focus open dialog 0, which OnCreateDialog builds as the
            // date picker.
            this.editTextDatum.Click += (e, f) =>
            {
                int id = 0;
                this.ShowDialog(id);
            };
            this.editTextDatum.FocusChange += (sender, e) =>
            {
                if (editTextDatum.HasFocus)
                {
                    // get Focus
                    int id = 0;
                    this.ShowDialog(id);
                }
            };

            // The BCS box shows its suggestions on click, but only once it has focus.
            this.editTextBCS.Click += (e, f) =>
            {
                if (editTextBCS.HasFocus)
                {
                    editTextBCS.ShowDropDown();
                }
            };
            // On leaving the BCS box, a bare code such as "3" is replaced by its code-table text;
            // text with a dash after the first character is read up to the first dash, so "3 -
            // text" also yields code 3.
            this.editTextBCS.FocusChange += (s, args) =>
            {
                if (!args.HasFocus)
                {
                    // lost Focus
                    int iBCSBewertung = 0;

                    if (int.TryParse(editTextBCS.Text, out iBCSBewertung))
                    {
                        editTextBCS.Text = syteVex.Klassen.Codes.CodeToText(iBCSBewertung.ToString(), "B_CS");
                    }
                    else if (editTextBCS.Text.IndexOf("-") > 0)
                    {
                        var pos1 = editTextBCS.Text.Split("-")[0].Trim();
                        if (int.TryParse(pos1, out iBCSBewertung))
                        {
                            editTextBCS.Text = syteVex.Klassen.Codes.CodeToText(iBCSBewertung.ToString(), "B_CS");
                        }
                    }
                }
            };

            this.buttonSave.Click += (e, f) => {
                this.datenSpeichern();
            };
        }

        /// <summary>
        /// Android calls this only the first time a given id is shown and reuses that dialog
        /// afterwards. The date field must hold a date that Convert.ToDateTime can parse in the
        /// current culture.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            date = Convert.ToDateTime(editTextDatum.Text);
            switch (id)
            {
                case 0:
                    // DatePickerDialog counts months from zero, so month 3 is passed as 2.
                    DatePickerDialog _dateDialog = new DatePickerDialog(
                        this, OnDateSet, date.Year, date.Month - 1, date.Day);

                    //DatePicker
                    _dateDialog.DatePicker.CalendarViewShown = true;
                    _dateDialog.DatePicker.SpinnersShown = false;
                    return _dateDialog;
            }
            // Ids other than 0 have no dialog here.
            return null;
        }

        /// <summary>
        /// Shows the picked date and reloads the animal for it; setTierData disables and re-enables
        /// the fields itself, depending on whether a record exists for that date and may be edited.
        /// </summary>
        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            date = e.Date;
            this.editTextDatum.Text = date.ToString("d");

            felderEnablen();
            felderLeerenDaten();
            // The number comes from editTextTiernr, which setTierData filled with the animal's Sau
            // value, and the non-empty date keeps date from being reset to today.
            setTierData(editTextTiernr.Text, spinnerTierCodeArt.SelectedItem.ToString(), editTextDatum.Text);
            editTextGewicht.RequestFocusFromTouch();
        }

        /// <summary>
        /// Fills the type spinner, the number suggestions and the BCS suggestions. It also attaches
        /// the Enter key handler for the number box.
        /// </summary>
        private void comboboxenfuellen()
        {
            var adapterSpinnerTierCodeArt = new ArrayAdapter<string>(this, Resource.Layout.myspinner, syteVex.Klassen.SpinnerData.getTierCodeArt());
            adapterSpinnerTierCodeArt.SetDropDownViewResource(Resource.Layout.support_simple_spinner_dropdown_item);
            this.spinnerTierCodeArt.Adapter = adapterSpinnerTierCodeArt;
            // Restores the type last stored in Settings.SelectBoxTierArt.
            this.spinnerTierCodeArt.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(this.spinnerTierCodeArt, syteVex.Klassen.Settings.SelectBoxTierArt));

            // The initial number list is requested with an empty type filter, before the type
            // handler narrows it.
            var TierNrListe = syteVex.Klassen.SpinnerData.getTierNr("", syteVex.Klassen.Settings.Sort_Auswahl_Tierinformation, "");
            string[] array = new string[TierNrListe.Count];
            int i = 0;
            foreach (string item in TierNrListe)
            {
                array.SetValue(item, i);
                i++;
            }
            var autoComplete_TierNrAdapter = new ArrayAdapter<string>(this, Resource.Layout.support_simple_spinner_dropdown_item, array);
            autoCompleteTextViewTierNr.Adapter = autoComplete_TierNrAdapter;

            this.autoCompleteTextViewTierNr.KeyPress += (s, arg) => {
                // Only Enter on key-down is consumed; every other key passes on to the text field.
                arg.Handled = false;
                if ((arg.Event.Action == KeyEventActions.Down) && (arg.KeyCode == Keycode.Enter))
                {
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
                    arg.Handled = true;
                }

            };

            // BCS suggestions come from ModelViewSauKond.getBCS; their text is what CodeToText and
            // TextToCode convert.
            var editTextBCSAdapter = new ArrayAdapter<string>(this, Resource.Layout.support_simple_spinner_dropdown_item, ModelViewSauKond.getBCS(true));
            editTextBCS.Adapter = editTextBCSAdapter;

        }

        private void elementeBeschriften()
        {
            this.textViewTiernr.Text = ModelLocalize.GetString("F_SauKond_lbl_Tiernr", "");
            this.textViewDatum.Text = ModelLocalize.GetString("F_SauKond_lbl_Datum", "");
            this.textViewGewicht.Text = ModelLocalize.GetString("F_SauKond_lbl_Gewicht", "");
            this.textViewBCS.Text = ModelLocalize.GetString("F_SauKond_lbl_BCS", "");
            this.textViewSpeck.Text = ModelLocalize.GetString("F_SauKond_lbl_Speck", "");
            this.textViewZitzen.Text = ModelLocalize.GetString("F_SauKond_lbl_Zitzen", "");
            // Both temperature labels share one localized text and differ only in the appended
            // number.
            this.textViewTemperatur1.Text = ModelLocalize.GetString("F_SauKond_lbl_Temperatur", "") + " 1";
            this.textViewTemperatur2.Text = ModelLocalize.GetString("F_SauKond_lbl_Temperatur", "") + " 2";
            this.buttonSave.Text = ModelLocalize.GetString("F_Speichern", "");
        }

        /// <summary>
        /// Looks up every view from the Sauenkondition layout; editTextBCS is an
        /// AutoCompleteTextView so it can show the BCS suggestion list.
        /// </summary>
        private void elementeDefinieren()
        {

            this.buttonInfo = this.FindViewById<Button>(Resource.Id.buttonInfo);
            this.spinnerTierCodeArt = this.FindViewById<Spinner>(Resource.Id.spinnerTierArt);
            this.autoCompleteTextViewTierNr = this.FindViewById<AutoCompleteTextView>(Resource.Id.autoComplete_TierNr);

            this.textViewTiernr = this.FindViewById<TextView>(Resource.Id.textViewTiernr);
            this.textViewDatum = this.FindViewById<TextView>(Resource.Id.textViewDatum);
            this.textViewGewicht = this.FindViewById<TextView>(Resource.Id.textViewGewicht);
            this.textViewBCS = this.FindViewById<TextView>(Resource.Id.textViewBCS);
            this.textViewSpeck = this.FindViewById<TextView>(Resource.Id.textViewSpeck);
            this.textViewZitzen = this.FindViewById<TextView>(Resource.Id.textViewZitzen);
            this.textViewTemperatur1 = this.FindViewById<TextView>(Resource.Id.textViewTemperatur1);
            this.textViewTemperatur2 = this.FindViewById<TextView>(Resource.Id.textViewTemperatur2);

            this.editTextTiernr = this.FindViewById<EditText>(Resource.Id.editTextTiernr);
            this.editTextDatum= this.FindViewById<EditText>(Resource.Id.editTextDatum);
            this.editTextGewicht= this.FindViewById<EditText>(Resource.Id.editTextGewicht);
            this.editTextBCS = this.FindViewById<AutoCompleteTextView>(Resource.Id.editTextBCS);
            this.editTextSpeck1= this.FindViewById<EditText>(Resource.Id.editTextSpeck1);
            this.editTextSpeck2= this.FindViewById<EditText>(Resource.Id.editTextSpeck2);
            this.editTextSpeck3= this.FindViewById<EditText>(Resource.Id.editTextSpeck3);
            this.editTextZiLi = this.FindViewById<EditText>(Resource.Id.editTextZiLi);
            this.editTextZiRe = this.FindViewById<EditText>(Resource.Id.editTextZiRe);
            this.editTextTemperatur1= this.FindViewById<EditText>(Resource.Id.editTextTemperatur1);
            this.editTextTemperatur2= this.FindViewById<EditText>(Resource.Id.editTextTemperatur2);


            this.buttonSave = this.FindViewById<Button>(Resource.Id.saveData);
        }

        /// <summary>
        /// Also hides the info button; the auto-complete number box is not touched, so a new animal
        /// can always be chosen.
        /// </summary>
        public override void felderDisablen()
        {
            // alle Eingabefelder disablen
            this.editTextTiernr.Enabled = false;
            this.editTextDatum.Enabled = false;
            this.editTextGewicht.Enabled = false;
            this.editTextBCS.Enabled = false;
            this.editTextSpeck1.Enabled = false;
            this.editTextSpeck2.Enabled = false;
            this.editTextSpeck3.Enabled = false;
            this.editTextZiLi.Enabled = false;
            this.editTextZiRe.Enabled = false;
            this.editTextTemperatur1.Enabled = false;
            this.editTextTemperatur2.Enabled = false;

            this.buttonSave.Enabled = false;
            this.buttonInfo.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// editTextTiernr is not enabled here, so the displayed animal number stays read-only.
        /// </summary>
        public override void felderEnablen()
        {
            // alle Eingabefelder enablen
            this.editTextDatum.Enabled = true;
            this.editTextGewicht.Enabled = true;
            this.editTextBCS.Enabled = true;
            this.editTextSpeck1.Enabled = true;
            this.editTextSpeck2.Enabled = true;
            this.editTextSpeck3.Enabled = true;
            this.editTextZiLi.Enabled = true;
            this.editTextZiRe.Enabled = true;
            this.editTextTemperatur1.Enabled = true;
            this.editTextTemperatur2.Enabled = true;

            this.buttonSave.Enabled = true;
        }

        /// <summary>
        /// Clears only the measurement fields and keeps the number and date, so a reload can reset
        /// values while the chosen date stays.
        /// </summary>
        public void felderLeerenDaten()
        {
            this.editTextGewicht.Text = "";
            this.editTextBCS.Text = "";
            this.editTextSpeck1.Text = "";
            this.editTextSpeck2.Text = "";
            this.editTextSpeck3.Text = "";
            this.editTextZiLi.Text = "";
            this.editTextZiRe.Text = "";
            this.editTextTemperatur1.Text = "";
            this.editTextTemperatur2.Text = "";
        }

        /// <summary>
        /// Clears the number and date too, including the auto-complete box; datenSpeichern calls
        /// this after a save.
        /// </summary>
        public override void felderLeeren()
        {
            // alle Felder zum Eingeben leeren

            this.editTextTiernr.Text = "";
            this.editTextDatum.Text = "";
            this.autoCompleteTextViewTierNr.Text = "";
            this.editTextGewicht.Text = "";
            this.editTextBCS.Text = "";
            this.editTextSpeck1.Text = "";
            this.editTextSpeck2.Text = "";
            this.editTextSpeck3.Text = "";
            this.editTextZiLi.Text = "";
            this.editTextZiRe.Text = "";
            this.editTextTemperatur1.Text = "";
            this.editTextTemperatur2.Text = "";

        }

        /// <summary>
        /// The toolbar save goes through the same path as the save button.
        /// </summary>
        public override void toolbarSaveClick()
        {
            datenSpeichern();
        }

        /// <summary>
        /// Builds the record from the form, validates it and stores it; on a validation error the
        /// form stays filled so the input can be corrected.
        /// </summary>
        private void datenSpeichern()
        {
            // Decimal values are stored as text with a comma separator, for example "85.5" becomes
            // "85,5".
            string sGewicht = this.editTextGewicht.Text.Replace(".", ",");
            int iBCS = 0;
            string sSpeck1 = this.editTextSpeck1.Text.Replace(".", ",");
            string sSpeck2 = this.editTextSpeck2.Text.Replace(".", ",");
            string sSpeck3 = this.editTextSpeck3.Text.Replace(".", ",");
            int iZiLi = 0;
            int iZiRe = 0;
            string sTemperatur1 = this.editTextTemperatur1.Text.Replace(".", ",");
            string sTemperatur2 = this.editTextTemperatur2.Text.Replace(".",",");

            // Edit Text Feld 
            int.TryParse(syteVex.Klassen.Codes.TextToCode(editTextBCS.Text, "B_CS"), out iBCS);



            // Empty or non-numeric teat counts are saved as 0.
            int.TryParse(this.editTextZiLi.Text, out iZiLi);
            int.TryParse(this.editTextZiRe.Text, out iZiRe);

            valtedor_SaKond SaKond = new valtedor_SaKond();
            SaKond.DSaID = int.Parse(DSaId);
            // The field text is parsed in the current culture and stored in the fixed
            // day.month.year format with two-digit day and month.
            SaKond.SauKoDat = String.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(this.editTextDatum.Text));
            SaKond.Gewicht = sGewicht;
            SaKond.BCS = iBCS;
            SaKond.Speck1 = sSpeck1;
            SaKond.Speck2 = sSpeck2;
            SaKond.Speck3 = sSpeck3;
            SaKond.ZiLi = iZiLi;
            SaKond.ZiRe = iZiRe;
            SaKond.KTemperatur1 = sTemperatur1;
            SaKond.KTemperatur2 = sTemperatur2;

            // checkValues returns the error text; an empty or blank result means the record
            // passed.
            var errormessage = ModelSauKond.checkValues(SaKond);
            if (errormessage.Trim().Length == 0)
            {
                bool bSuccess = ModelSauKond.datenSpeichern(SaKond);

                //Save richtig? Message and break
                MessageBox.showSave(this);
                // After saving, the form is cleared and locked and the number box gets focus for
                // the next animal.
                this.felderLeeren();
                this.felderDisablen();
                this.autoCompleteTextViewTierNr.RequestFocusFromTouch();
            }
            else 
            {
                //Save probleme? Message and break
                MessageBox.showMessage(this, "Fehler", errormessage, "OK", (sender, args) => { });
                return;
            }
        }
    }
}
