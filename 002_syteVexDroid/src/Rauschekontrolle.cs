/*
 * Runs an Android screen for entering a "Rausche" control result for one animal chosen by type and
 * number. The user picks a type in the spinner and enters, picks or scans a number. setTierData
 * turns that number into DsaId through Tier and enables or blocks the inputs according to the
 * animal's current status. Daten_Abspeichern maps the checked box to a code, saves it through
 * ModelViewRauschekontrolle and, for the Belegaktion code, opens the Belegen screen. DsaId,
 * sTierNr and date are the state that these handlers share.
 */
using System;
using Android.App;
using Android.Widget;
using Android.OS;
using syteVex.Klassen;
using Android.Content;
using syteVex.ModelView;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using Tier = syteVex.Droid.Klassen.Tier;
using syteVex.Model;
using System.Data;
using Android.Views;
using Java.Lang;
using syteVex.DatenModel;
using InputTypes = Android.Text.InputTypes;
using ZXing;
using ZXing.Mobile;
using Android.Runtime;
using Android.Content.PM;

namespace syteVex.Droid
{
    /// <summary>
    /// Fixed to portrait orientation and not exported, so only this app can start the screen.
    /// </summary>
    [Activity(Label = "Rauschekontrolle", ScreenOrientation = ScreenOrientation.Portrait, Exported = false)]
    public class Rauschekontrolle : BaseActivity
    {
        private Spinner spinnerTierArt;
        private Button buttonOk;
        private Button buttonInfo;
        private EditText editTextKontrolldatum;
        private AutoCompleteTextView autoCompleteTextViewTierNr;
        private CheckBox checkBoxOhne;
        private CheckBox checkBoxDuldung;
        private CheckBox checkBoxRoetung;
        private CheckBox checkBoxBelegaktion;
        private TextView textViewKontrolldatum;
        /// <summary>
        /// Prefix of the window title that setTierData builds, followed by " SauNr " and the
        /// resolved number.
        /// </summary>
        private string sTitel = "Rausche";
        /// <summary>
        /// Last number resolved by setTierData; the focus-loss handler writes it back into an empty
        /// number field, and it starts as "0".
        /// </summary>
        private string sTierNr = "0";
        /// <summary>
        /// Id returned by Tier.getDsaId for the current animal; empty means no animal was found,
        /// and felderLeeren resets it to empty.
        /// </summary>
        string DsaId;
        /// <summary>
        /// Control date behind the date picker and the date text field; setTierData and the save
        /// step read it back as text.
        /// </summary>
        DateTime date;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The layout must be set before Init, because elementeDefinieren looks up every view
            // in it.
            SetContentView(Resource.Layout.Rauschekontrolle);
            Init();
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // Disables the menu item at index toolbarRausche, a value defined outside this class.
            menu.GetItem(toolbarRausche).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Views are looked up first because every later step uses the fields. Events are wired
        /// before the adapters are set. Inputs stay disabled until setTierData accepts an animal.
        /// </summary>
        public void Init()
        {
            elementeDefinieren();
            Beschriftung_setzen();
            EventsSetzen();
            Statische_ComboBoxen_fuellen();
            felderDisablen();
            autoCompleteTextViewTierNr.FocusableInTouchMode = true;
            autoCompleteTextViewTierNr.RequestFocus();
        }

        private void elementeDefinieren()
        {
            spinnerTierArt = FindViewById<Spinner>(Resource.Id.spinnerTierArt);
            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewTierNr);
            buttonInfo = FindViewById<Button>(Resource.Id.buttonInfo);
            buttonOk = FindViewById<Button>(Resource.Id.buttonOk);
            textViewKontrolldatum = FindViewById<TextView>(Resource.Id.textViewKontrolldatum);
            editTextKontrolldatum = FindViewById<EditText>(Resource.Id.editTextKontrolldatum);
            checkBoxOhne = FindViewById<CheckBox>(Resource.Id.checkBoxOhne);
            checkBoxDuldung = FindViewById<CheckBox>(Resource.Id.checkBoxDuldung);
            checkBoxRoetung = FindViewById<CheckBox>(Resource.Id.checkBoxRoetung);
            checkBoxBelegaktion = FindViewById<CheckBox>(Resource.Id.checkBoxBelegaktion);
        }

        private void Beschriftung_setzen()
        {
            textViewKontrolldatum.Text = ModelLocalize.GetString("F_TK_Kontrolle__Monitoring_lbl_Kontrolldatum", "");
            checkBoxOhne.Text = ModelLocalize.GetString("F_Monitoring_rd_keinSymptom", "");
            checkBoxDuldung.Text = ModelLocalize.GetString("F_Monitoring_rd_Duldung", "");
            checkBoxRoetung.Text = ModelLocalize.GetString("F_Monitoring_rd_Roetung", "");
            checkBoxBelegaktion.Text = ModelLocalize.GetString("F_Monitoring_rd_Belegaktion", "");
            buttonOk.Text = ModelLocalize.GetString("F_b_OK", "");
        }

        private void Statische_ComboBoxen_fuellen()
        {
            // Fills the type spinner and selects the type stored in Settings.SelectBoxTierArt, so
            // the last choice is kept.
            ArrayAdapter<string> tierArt = new ArrayAdapter<string>(this, Resource.Layout.SpinnerText, syteVex.Klassen.SpinnerData.getTierCodeArt());
            tierArt.SetDropDownViewResource(Resource.Layout.SpinnerDropDown);
            spinnerTierArt.Adapter = tierArt;
            spinnerTierArt.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerTierArt, Settings.SelectBoxTierArt));
            // Initial number suggestions use an empty type filter and the Rauschekontrolle sort
            // setting; the spinner handler later replaces them.
            ArrayAdapter<string> tierNr = new ArrayAdapter<string>(this, Resource.Layout.SpinnerText, syteVex.Klassen.SpinnerData.getTierNr("", Settings.Sort_Auswahl_Rauschekontrolle, ""));
            tierNr.SetDropDownViewResource(Resource.Layout.SpinnerDropDown);
            autoCompleteTextViewTierNr.Adapter = tierNr;
            date = DateTime.Today;
            // Format "d" is the current culture's short date. setTierData parses this text with
            // Convert.ToDateTime, and the save passes it on as text.
            editTextKontrolldatum.Text = date.ToString("d");
        }

        private void EventsSetzen()
        {
            // When the type changes, the number suggestions are reloaded for that type with the
            // Tierinformation sort setting, and the choice is stored in the settings and in
            // memory.
            spinnerTierArt.ItemSelected += (sender, e) =>
            {
                Spinner spinner = (Spinner)sender;
                ArrayAdapter<string> tier = new ArrayAdapter<string>(this, Resource.Layout.SpinnerDropDown, syteVex.Klassen.SpinnerData.getTierNr(spinner.GetItemAtPosition(e.Position).ToString(), Settings.Sort_Auswahl_Tierinformation, ""));
                autoCompleteTextViewTierNr.Adapter = tier;
                Settings.setSettings("SelectBoxTierArt", spinnerTierArt.SelectedItem.ToString());
                Settings.SelectBoxTierArt = spinnerTierArt.SelectedItem.ToString();
            };
            // A tap on the focused number field clears any text first; a tap on an empty field
            // opens the suggestion list.
            autoCompleteTextViewTierNr.Click += (s, arg) =>
            {
                if (autoCompleteTextViewTierNr.HasFocus) {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length > 0) {
                        autoCompleteTextViewTierNr.Text = "";
                    }
                    else {
                        autoCompleteTextViewTierNr.ShowDropDown();
                    }
                }
            };
            // Only the key-down event of Enter resolves the number and is marked handled; all
            // other keys go on to the default processing.
            autoCompleteTextViewTierNr.KeyPress += (s, arg) => {
                arg.Handled = false;
                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter) {
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
                    arg.Handled = true;
                }
            };
            // When focus leaves an empty field, the last resolved number is put back before
            // resolving, so leaving the field blank re-checks the previous animal; gaining focus
            // clears the field.
            autoCompleteTextViewTierNr.FocusChange += (sender, e) => {
                if (!e.HasFocus) {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length < 1) {
                        autoCompleteTextViewTierNr.Text = sTierNr;
                    }
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
                } else {
                    autoCompleteTextViewTierNr.Text = "";
                }
            };
            // Choosing a suggestion resolves the number at once.
            autoCompleteTextViewTierNr.ItemClick += (sender, e) => {
                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
            };

            // A long press offers a scan entry; scanner and mobileBarcodeScanningOptions come from
            // BaseActivity. Any menu item starts the scan, and a null result (no code read)
            // changes nothing.
            autoCompleteTextViewTierNr.LongClick += (s, arg) => {
                var popup = new PopupMenu(this, autoCompleteTextViewTierNr);
                popup.Inflate(Resource.Menu.PopUp);
                popup.Menu.FindItem(Resource.Id.PopUpScannen).SetTitle(ModelLocalize.GetString("F_Button_Scanner", ""));
                popup.MenuItemClick += async (e, f) => {
                    var result = await scanner.Scan(mobileBarcodeScanningOptions);
                    if (result != null) {
                        Spinner spinnerTierArt = FindViewById<Spinner>(Resource.Id.spinnerTierArt);
                        autoCompleteTextViewTierNr.Text = result.Text;
                        // The scanned text goes through setTierData like typed input, so it is
                        // normalized and checked the same way.
                        setTierData(result.Text, spinnerTierArt.SelectedItem.ToString());
                    }
                };
                popup.Show();
            };
            // The date field opens the picker on a click and also when it gains focus, so one tap
            // opens it either way.
            editTextKontrolldatum.Click += (e, f) =>
            {
                dialogDateTimePicker();
            };
            editTextKontrolldatum.FocusChange += (sender, e) =>
            {
                if (editTextKontrolldatum.HasFocus)
                {
                    dialogDateTimePicker();
                }
            };
            buttonInfo.Click += (sender, e) => {
                buttonInfo_Clicked(autoCompleteTextViewTierNr, spinnerTierArt);
            };
            buttonOk.Click += (e, f) =>
            {
                Daten_Abspeichern();
            };
        }

        private void dialogDateTimePicker()
        {
            // Activity.ShowDialog creates dialog 0 once and then reuses it, so later openings do
            // not rebuild it from the current date field.
            ShowDialog(0); //Wird von OnCreateDialog aufgerufen
        }

        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            // The date is stored and setTierData is run again, because the Belegt check compares
            // the service date with the control date.
            date = e.Date;
            editTextKontrolldatum.Text = date.ToString("d");
            setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
        }

        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case 0:
                    // DatePickerDialog counts months from zero, so 15 March is passed as year, 2,
                    // 15.
                    return new DatePickerDialog(this, OnDateSet, date.Year, date.Month - 1, date.Day); //https://developer.android.com/reference/android/app/DatePickerDialog.html
                default:
                    return null;
            }
        }

        private void Daten_Abspeichern()
        {
            // Only an empty number field blocks saving here; whether an animal was resolved is
            // decided by which buttons setTierData enabled.
            if (autoCompleteTextViewTierNr.Text.Length < 1) {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler", ""), ModelLocalize.GetString("F_Abferkeln_Fehlermeldung_KeineSau", ""), ModelLocalize.GetString("F_OK", ""), (args, e) => { });
                return;
            }
            // Picks the first checked box in the fixed order Ohne, Duldung, Roetung, Belegaktion.
            // The boxes are independent, so if Duldung and Belegaktion are both checked, DULDUNG
            // is saved and Belegen is not started. With none checked, DEFAULT is saved.
            string Skid = ModelRauschekontrolle.DEFAULT;
            if (checkBoxOhne.Checked) {
                Skid = ModelRauschekontrolle.OHNE;
            } else if (checkBoxDuldung.Checked) {
                Skid = ModelRauschekontrolle.DULDUNG;
            } else if (checkBoxRoetung.Checked) {
                Skid = ModelRauschekontrolle.ROETUNG;
            } else if (checkBoxBelegaktion.Checked) {
                Skid = ModelRauschekontrolle.BELEGAKTION;
            } else {
                 Skid = ModelRauschekontrolle.DEFAULT;
            }
            // The date is saved as the displayed text, not as the date field.
            ModelViewRauschekontrolle.datenSpeichern(DsaId, editTextKontrolldatum.Text, Skid);
            // Belegen takes its input through static fields, which are set before it starts; Saunr
            // is copied before the number field is cleared below.
            if (Skid == ModelRauschekontrolle.BELEGAKTION) {
                Belegen.flagRausche = true;
                Belegen.Saunr = autoCompleteTextViewTierNr.Text;
                StartActivity(typeof(Belegen));
            }
            // After saving, the form goes back to its starting state: no animal, today's date,
            // inputs disabled, focus on the number.
            autoCompleteTextViewTierNr.Text = "";
            felderLeeren();
            felderDisablen();
            MessageBox.showSave(this);
            autoCompleteTextViewTierNr.RequestFocus();
        }

        /// <summary>
        /// textViewTierNr.Text ist entweder vom typ 514278 oder 81321 beides wird nun beachtet
        /// </summary>
        /// <param name="tierId"></param>
        /// <param name="typId"></param>
        private void setTierData(string tierId, string typId)
        {
            // Normalizes the input with Tier.getTierId, which the summary above says accepts both
            // number forms; the normalized value is written back to the field and kept in sTierNr.
            tierId = Tier.getTierId(tierId);
            sTierNr = tierId;
            autoCompleteTextViewTierNr.Text = tierId;
            DsaId = Tier.getDsaId(autoCompleteTextViewTierNr.Text, typId);
            this.Title = sTitel + " SauNr " + sTierNr;
            // With no DsaId, the error is shown and felderLeeren also resets DsaId, the date and
            // the checkboxes.
            if (DsaId.Length < 1) {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler", ""), ModelLocalize.GetString("F_Tierinformationen_KeinTierGefunden", ""), ModelLocalize.GetString("F_OK", ""), (args, e) => { });
                felderDisablen();
                felderLeeren();
                autoCompleteTextViewTierNr.RequestFocus();
                return;
            }
            // Aktiv and Gesperrt unlock the form. Belegt unlocks it only within the service-date
            // rule below. Tragend and Abgang clear the number with an error. Any other status
            // leaves the inputs as they were.
            valtedor_StammSau stammsau = Tier.getStammdaten(DsaId);
            if (stammsau != null) //wenn es die Werte schon gibt, lade sie
            {
                if (stammsau.Status_aktuell == (int)Sauenstatus.Aktiv) {
                    felderEnablen();
                    editTextKontrolldatum.RequestFocus();
                } else if (stammsau.Status_aktuell == (int)Sauenstatus.Gesperrt) {
                    felderEnablen();
                    editTextKontrolldatum.RequestFocus();
                } else if (stammsau.Status_aktuell == (int)Sauenstatus.Belegt) {
                    // Single quotes in DsaId are doubled so the value stays inside the SQL string
                    // literal.
                    DataTable dt = Datenbank.getData("SELECT BelDat from valtedor_bel where DSaID='" + DsaId.Replace("'", "''") + "'");
                    // If the Belegt animal has no service row, nothing changes and the inputs keep
                    // their earlier state.
                    if (dt.Rows.Count > 0) {
                        // Only the first row's BelDat is used, parsed with the current culture.
                        DateTime belDatum = Convert.ToDateTime(dt.Rows[0].ItemArray[0].ToString().Trim());
                        DateTime rausche = Convert.ToDateTime(editTextKontrolldatum.Text);
                        // Allowed only while the control date is before BelDat plus five days.
                        // With BelDat 1 March, a 5 March control passes (6 March > 5 March), but a
                        // 6 March control is refused.
                        if (belDatum.AddDays(5) > rausche) {
                            felderEnablen();
                            editTextKontrolldatum.RequestFocus();
                        } else {
                            MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler", ""), ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Belegt", ""), ModelLocalize.GetString("F_OK", ""), (args, e) => { });
                            felderDisablen();
                            autoCompleteTextViewTierNr.Text = "";
                            autoCompleteTextViewTierNr.RequestFocus();
                        }
                    }
                } else if (stammsau.Status_aktuell == (int)Sauenstatus.Tragend) {
                    MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler", ""), ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Ferkelfuehrend", ""), ModelLocalize.GetString("F_OK", ""), (args, e) => { });
                    felderDisablen();
                    autoCompleteTextViewTierNr.Text = "";
                    autoCompleteTextViewTierNr.RequestFocus();
                    return;
                } else if (stammsau.Status_aktuell == (int)Sauenstatus.Abgang) {
                    MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler", ""), ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Abgegangen", ""), ModelLocalize.GetString("F_OK", ""), (args, e) => { });
                    felderDisablen();
                    autoCompleteTextViewTierNr.Text = "";
                    autoCompleteTextViewTierNr.RequestFocus();
                    return;
                }
            }
            else {
                // With no master data, the number is cleared without a message, and the inputs
                // keep whatever state they had.
                autoCompleteTextViewTierNr.Text = "";
                autoCompleteTextViewTierNr.RequestFocus();
            }
        }

        /// <summary>
        /// The number field and the type spinner are not in this list, so another animal can always
        /// be chosen.
        /// </summary>
        public override void felderEnablen()
        {
            buttonInfo.Enabled = true;
            editTextKontrolldatum.Enabled = true;
            checkBoxOhne.Enabled = true;
            checkBoxRoetung.Enabled = true;
            checkBoxDuldung.Enabled = true;
            checkBoxBelegaktion.Enabled = true;
            buttonOk.Enabled = true;
        }

        public override void felderDisablen()
        {
            buttonInfo.Enabled = false;
            editTextKontrolldatum.Enabled = false;
            checkBoxOhne.Enabled = false;
            checkBoxRoetung.Enabled = false;
            checkBoxDuldung.Enabled = false;
            checkBoxBelegaktion.Enabled = false;
            buttonOk.Enabled = false;
        }

        public override void felderLeeren()
        {
            DsaId = "";
            autoCompleteTextViewTierNr.Text = "";
            date = DateTime.Today;
            editTextKontrolldatum.Text = date.ToString("d");
            checkBoxBelegaktion.Checked = false;
            checkBoxDuldung.Checked = false;
            checkBoxOhne.Checked = false;
            checkBoxRoetung.Checked = false;
        }

        private void felderLeerenDaten()
        {
            checkBoxBelegaktion.Checked = false;
            checkBoxDuldung.Checked = false;
            checkBoxOhne.Checked = false;
            checkBoxRoetung.Checked = false;
        }

        /// <summary>
        /// The toolbar save runs the OK button's click handler, so both go through
        /// Daten_Abspeichern.
        /// </summary>
        public override void toolbarSaveClick()
        {
            buttonOk.CallOnClick();
        }

    }
}
