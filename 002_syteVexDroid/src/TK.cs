/*
 * Records one of three mutually exclusive check results (positive, questionable, negative) for a
 * single animal on a chosen date, as rows in the valtedor_vorgaenge table. Init looks up the
 * views, sets labels, attaches the handlers and fills the lists, then leaves the input fields
 * disabled until an animal is entered. Entering a number through Enter, a list pick, leaving the
 * field, a barcode scan or a date change all go through setTierData. setTierData resolves DsaId,
 * checks the animal's status and reloads any result already stored for that date.
 * Daten_Abspeichern then replaces the stored row for that animal and date. DsaId, sTierNr and date
 * are the state these steps share.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using syteVex.Klassen;
using syteVex.Model;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using SpinnerData = syteVex.Droid.Klassen.SpinnerData;
using Tier = syteVex.Droid.Klassen.Tier;

namespace syteVex.Droid
{

    /// <summary>
    /// The activity is not exported, so only this app can start it, and it is locked to portrait
    /// orientation.
    /// </summary>
    [Activity(Label = "TK-Kontrolle", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = false)]
    public class TK : BaseActivity
    {
        private Spinner spinnerTierArt;

        private AutoCompleteTextView autoCompleteTextViewTierNr;
        private Button buttonOk;
        private Button buttonInfo;
        private Button buttonSave;

        private CheckBox checkBoxPositiv;
        private CheckBox checkBoxFraglich;
        private CheckBox checkBoxNegativ;

        private TextView textViewDatum;
        /// <summary>
        /// Date shown by the picker dialog; it starts as today in Statische_ComboBoxen_fuellen and
        /// is replaced by OnDateSet.
        /// </summary>
        private DateTime date;
        private EditText editTextDatum;

        /// <summary>
        /// Key of the animal resolved by setTierData. It is empty after felderLeeren and is used by
        /// the delete, the insert and the result lookup.
        /// </summary>
        private string DsaId;
        /// <summary>
        /// Last animal number resolved by setTierData; it starts as "0" and is put back into the
        /// field when the field loses focus while empty.
        /// </summary>
        private string sTierNr = "0";
        private string sTitel = ModelLocalize.GetString("TK-Kontrolle");

        protected override void OnCreate(Bundle bundle)
        {
            // The view lookups in Init need the layout, so SetContentView must run before Init.
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.TK);
            this.Title = sTitel;
            Init();
        }

        /// <summary>
        /// Confirmation is asked only when a number is typed and Save is enabled, which is the
        /// state after an animal resolved successfully. The "No" handler is empty, so the dialog
        /// just closes and the activity stays open.
        /// </summary>
        public override void OnBackPressed()
        {
            //Ungespeicherte Daten vor dem Schließen bestätigen lassen
            if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled)
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Belegen_Daten_Hinweis"), ModelLocalize.GetString("F_Belegen_Daten_Close"), ModelLocalize.GetString("F_Button_Ja"),
                (sender, args) =>
                {
                    Finish();
                }, ModelLocalize.GetString("F_Button_Nein"),
                    (sender, args) =>
                    {
                    });
            }
            else
            {
                Finish();
            }
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // The menu item at the position held in toolbarTK is disabled every time the menu is
            // prepared, so it cannot be picked from this screen.
            menu.GetItem(toolbarTK).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }



        /// <summary>
        /// Must run before every other setup step, because all later methods dereference these
        /// fields.
        /// </summary>
        private void elementeDefinieren()
        {
            spinnerTierArt = FindViewById<Spinner>(Resource.Id.spinnerTierArt);
            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewTierNr);
            editTextDatum = FindViewById<EditText>(Resource.Id.editTextDatum);
            buttonOk = FindViewById<Button>(Resource.Id.buttonOk);
            buttonSave = FindViewById<Button>(Resource.Id.buttonSave);

            checkBoxPositiv = FindViewById<CheckBox>(Resource.Id.checkBoxPositiv);
            checkBoxFraglich = FindViewById<CheckBox>(Resource.Id.checkBoxFraglich);
            checkBoxNegativ = FindViewById<CheckBox>(Resource.Id.checkBoxNegativ);

            textViewDatum = FindViewById<TextView>(Resource.Id.textViewDatum);
            buttonInfo = FindViewById<Button>(Resource.Id.buttonInfo);
        }

        private void EventsSetzen()
        {
            //EVENTS
            spinnerTierArt.ItemSelected += (sender, e) =>
            {
                // A new animal type reloads the number suggestions for that type, using the sort
                // order stored for this screen.
                Spinner s = (Spinner)sender;
                var results = SpinnerData.getTierNr(s.GetItemAtPosition(e.Position).ToString(), Settings.Sort_Auswahl_TK_Kontrolle);
                string[] source = new string[results.Count];
                int i = 0;
                foreach (string row in results)
                {
                    // The result collection is copied into a plain array because the ArrayAdapter
                    // constructor used here takes a string array.
                    source.SetValue(row, i);
                    i++;
                }
                var adapter = new ArrayAdapter<string>(this, 2131427363, source);
                autoCompleteTextViewTierNr.Adapter = adapter;
                // The choice is written both to persistent settings and to the in-memory field.
                // Statische_ComboBoxen_fuellen reads Settings.SelectBoxTierArt to preselect the
                // type on the next start.
                Settings.setSettings("SelectBoxTierArt", spinnerTierArt.SelectedItem.ToString());
                Settings.SelectBoxTierArt = spinnerTierArt.SelectedItem.ToString();

            };
            this.autoCompleteTextViewTierNr.Click += (s, arg) =>
            {
                //Auswahlmenü der TierNr anzeigen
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

            //Auf TastaturButtonDrücken abfragen
            this.autoCompleteTextViewTierNr.KeyPress += (s, arg) =>
            {
                // Other keys stay unhandled so normal typing still works; only the Enter key-down
                // resolves the animal and is consumed.
                arg.Handled = false;
                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                {
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
                    arg.Handled = true;
                }
            };
            this.autoCompleteTextViewTierNr.FocusChange += (sender, e) =>
            {
                // When focus leaves an empty field, the last resolved number is restored and
                // resolved again, so the screen keeps showing a valid animal.
                if (!e.HasFocus)
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length < 1)
                    {
                        autoCompleteTextViewTierNr.Text = sTierNr;
                    }
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
                }
                else
                {
                    // When focus arrives, the text is cleared and the checkboxes are reloaded with
                    // the DsaId still left from the previous animal.
                    autoCompleteTextViewTierNr.Text = "";
                    MoeglicheDaten_ausVorgaenge_eintragen();
                }
            };

            this.autoCompleteTextViewTierNr.ItemClick += (sender, e) =>
            {
                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
            };

            this.autoCompleteTextViewTierNr.LongClick += (s, arg) =>
            {
                // A long press offers a popup menu whose only handled entry starts the camera
                // barcode scan.
                PopupMenu menu = new PopupMenu(this, autoCompleteTextViewTierNr);
                menu.Inflate(Resource.Menu.Barcode_Input);
                menu.Menu.FindItem(Resource.Id.itemScanner).SetTitle(ModelLocalize.GetString("F_Button_Scanner"));

                menu.MenuItemClick += async (e, f) =>
                {
                    switch (f.Item.ItemId)
                    {
                        case Resource.Id.itemScanner:
                            scanner.UseCustomOverlay = false;
                            // start scanning
                            ZXing.Result result = await scanner.Scan(mobileBarcodeScanningOptions);

                            // If the scan returns no result, the field is left unchanged;
                            // otherwise the scanned text is resolved like a typed number.
                            if (result != null)
                            {
                                spinnerTierArt = FindViewById<Spinner>(Resource.Id.spinnerTierArt);
                                autoCompleteTextViewTierNr.Text = result.Text;
                                setTierData(result.Text, spinnerTierArt.SelectedItem.ToString());
                            }
                            break;
                        default:
                            break;
                    }

                };
                menu.Show();
            };
            // Datum
            editTextDatum.Click += (e, f) =>
            {
                // Dialog id 0 is built by OnCreateDialog. Android creates it once and reuses it
                // for later ShowDialog calls.
                ShowDialog(0);
            };

            editTextDatum.FocusChange += (sender, e) =>
            {
                if (editTextDatum.HasFocus)
                {
                    ShowDialog(0);
                }
            };
            //Button OK
            buttonOk.Click += (sender, e) =>
            {
                // OK and Save run the same save routine.
                Daten_Abspeichern();
            };
            //Button Save
            buttonSave.Click += (e, f) =>
            {
                Daten_Abspeichern();
            };

            //Button Info
            buttonInfo.Click += (sender, e) =>
            {
                // Hands the number field and type spinner to the buttonInfo_Clicked routine.
                buttonInfo_Clicked(autoCompleteTextViewTierNr, spinnerTierArt);
            };

            //checkbox 
            checkBoxPositiv.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
            {
                // Each checkbox clears the other two only when it becomes checked. Unchecking
                // affects nothing, so zero or one box is checked at a time, and the cleared boxes'
                // handlers do nothing.
                if (checkBoxPositiv.Checked)
                {
                    checkBoxFraglich.Checked = false;
                    checkBoxNegativ.Checked = false;
                }
            };
            checkBoxFraglich.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
            {
                if (checkBoxFraglich.Checked)
                {
                    checkBoxPositiv.Checked = false;
                    checkBoxNegativ.Checked = false;
                }
            };
            checkBoxNegativ.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
            {
                if (checkBoxNegativ.Checked)
                {
                    checkBoxFraglich.Checked = false;
                    checkBoxPositiv.Checked = false;
                }
            };
        }

        private void Statische_ComboBoxen_fuellen()
        {
            //TierArt
            var tierArtAdapter = new ArrayAdapter<string>(this, Resource.Layout.spinneritem, SpinnerData.getTierCodeArt());
            // Suggestions open in a separate drop-down layout given by its resource id.
            tierArtAdapter.SetDropDownViewResource(2131427363);
            spinnerTierArt.Adapter = tierArtAdapter;
            // Restores the animal type chosen last time, taken from the setting saved by the
            // spinner handler.
            spinnerTierArt.SetSelection(SpinnerData.getSelectedPosition(spinnerTierArt, Settings.SelectBoxTierArt));

            //Tiernummer
            var adapter = new ArrayAdapter<string>(this, Resource.Layout.spinneritem, SpinnerData.getTierNr("", Settings.Sort_Auswahl_TK_Kontrolle));
            adapter.SetDropDownViewResource(2131427363);
            autoCompleteTextViewTierNr.Adapter = adapter;

            //Datum
            date = DateTime.Today;
            // The "d" format is the current culture's short date. This text is the date key stored
            // in Para5 and matched by the delete and the lookup.
            editTextDatum.Text = date.ToString("d");
        }

        private void Beschriftung_setzen()
        {
            checkBoxPositiv.Text = ModelLocalize.GetString("F_TK_Kontrolle_lbl_Positiv");
            checkBoxFraglich.Text = ModelLocalize.GetString("F_TK_Kontrolle_lbl_fraglich");
            checkBoxNegativ.Text = ModelLocalize.GetString("F_TK_Kontrolle_lbl_negativ");
            buttonOk.Text = ModelLocalize.GetString("F_b_OK");
            buttonSave.Text = ModelLocalize.GetString("F_Speichern");
            textViewDatum.Text = ModelLocalize.GetString("F_TK_Kontrolle__Monitoring_lbl_Kontrolldatum");
        }

        public void Init()
        {
            // Views must exist before labels and handlers are attached. Handlers are attached
            // before the lists are filled, so filling the spinner can already trigger its
            // selection handler.
            elementeDefinieren();
            Beschriftung_setzen();
            EventsSetzen();

            //comboboxen füllen
            Statische_ComboBoxen_fuellen();

            //felder disablen
            felderDisablen();
            autoCompleteTextViewTierNr.FocusableInTouchMode = true;
            autoCompleteTextViewTierNr.RequestFocus();

        }

        void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            // After a new date is picked, the animal is resolved again so the checkboxes reload
            // the result stored for that date.
            date = e.Date;
            editTextDatum.Text = date.ToString("d");
            setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
        }

        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case 0:
                    {
                        // DatePickerDialog uses zero-based months, so the month is shifted down by
                        // one: for 15 March, date.Month is 3 and 2 is passed.
                        return new DatePickerDialog(this, OnDateSet, date.Year, date.Month - 1, date.Day);
                    }
                default:
                    {
                        // No other dialog id is used, so any other id yields no dialog.
                        return null;
                    }
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal: O'Neil
        /// becomes O''Neil. Null is passed through unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }

        private void Daten_Abspeichern()
        {
            // A result must be chosen before saving; otherwise an error is shown and nothing is
            // written.
            if (!(checkBoxPositiv.Checked || checkBoxFraglich.Checked || checkBoxNegativ.Checked))
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_Abferkeln_Fehlermeldung_KeineCheckBox"), ModelLocalize.GetString("F_OK"), (sender, args) =>
                {
                });
                return;
            }

            //doppelte Eintragungen am selben Tag verhindern 
            Datenbank.getData("DELETE from valtedor_vorgaenge WHERE Para4='" + SqlText(DsaId) + "' AND Para1='TK_Kontrolle' AND Para5='" + SqlText(editTextDatum.Text) + "'");

            // The mutual exclusion of the checkboxes leaves at most one checked, so exactly one
            // code is picked: positive 1, questionable 2, negative 3.
            string result = "";
            if (checkBoxPositiv.Checked)
            {
                result = "1";
            }
            else if (checkBoxFraglich.Checked)
            {
                result = "2";
            }
            else if (checkBoxNegativ.Checked)
            {
                result = "3";
            }

            // The row stores Para1 as the TK_Kontrolle kind, Para2 as the save timestamp, Para3 as
            // '0', Para4 as DsaId, Para5 as the date field's text and Para6 as the result code.
            // Para5 matches the key used by the preceding delete and by
            // MoeglicheDaten_ausVorgaenge_eintragen.
            Datenbank.setData("INSERT into valtedor_vorgaenge(Para1,Para2,Para3,Para4,Para5,Para6)" +
               "VALUES ('TK_Kontrolle','" + string.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now) + "','0','" + SqlText(DsaId) + "','" + SqlText(string.Format("{0:dd.MM.yyyy}", editTextDatum.Text)) + "','" + result + "')");


            // After saving, the screen returns to the empty, disabled state with the cursor in the
            // number field, ready for the next animal.
            felderLeeren();
            felderDisablen();
            autoCompleteTextViewTierNr.RequestFocus();

            //Meldung, dass Daten gespeichert wurden
            MessageBox.showSave(this);
        }

        private void setTierData(string tierId, string typId)
        {
            // The typed or scanned text is normalized by Tier.getTierId. The result becomes the
            // field text, sTierNr and part of the title, then DsaId is looked up for that number
            // and the selected type.
            string id = Tier.getTierId(tierId);
            sTierNr = id;
            this.Title = sTitel + " SauNr " + sTierNr;
            autoCompleteTextViewTierNr.Text = id;
            DsaId = Tier.getDsaId(autoCompleteTextViewTierNr.Text, typId);

            // An empty DsaId means no animal matched: an error is shown and the screen is reset.
            if (DsaId.Length < 1)
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_Tierinformationen_KeinTierGefunden"), ModelLocalize.GetString("F_OK"), (sender, args) =>
                {
                });
                felderDisablen();
                felderLeeren();
                autoCompleteTextViewTierNr.RequestFocus();
                return;
            }
            else
            {
                // Fields are enabled first; the status branches below disable them again for
                // statuses that must not be recorded.
                felderEnablen();

                var sauItems = Datenbank.getData("SELECT Status_aktuell from valtedor_stammsau where DSaID='" + SqlText(DsaId) + "'");
                // Status codes 1, 2, 4 and 5 show their own message and reset the screen. Code 3
                // moves focus to the date. Any other value only reloads the checkboxes.
                if (sauItems.Rows.Count > 0)
                {
                    if (sauItems.Rows[0].ItemArray[0].ToString().Trim() == "1")
                    {
                        //Zuchtläufer
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Zuchtlaufer"), ModelLocalize.GetString("F_OK"), (sender, args) =>
                        {
                        });
                        felderDisablen();
                        felderLeeren();
                        autoCompleteTextViewTierNr.RequestFocus();
                    }
                    else if (sauItems.Rows[0].ItemArray[0].ToString().Trim() == "2")
                    {
                        //Abgesetzt
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Abgesetzt"), ModelLocalize.GetString("F_OK"), (sender, args) =>
                        {
                        });
                        felderDisablen();
                        felderLeeren();
                        autoCompleteTextViewTierNr.RequestFocus();
                    }
                    else if (sauItems.Rows[0].ItemArray[0].ToString().Trim() == "3")
                    {
                        //traechtig
                        editTextDatum.RequestFocus();
                    }
                    else if (sauItems.Rows[0].ItemArray[0].ToString().Trim() == "4")
                    {
                        //Ferkelführend
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Ferkelfuehrend"), ModelLocalize.GetString("F_OK"), (sender, args) =>
                        {
                        });
                        felderDisablen();
                        felderLeeren();
                        autoCompleteTextViewTierNr.RequestFocus();
                    }
                    else if (sauItems.Rows[0].ItemArray[0].ToString().Trim() == "5")
                    {
                        //Abgegangen
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Abgegangen"), ModelLocalize.GetString("F_OK"), (sender, args) =>
                        {
                        });
                        felderDisablen();
                        felderLeeren();
                        autoCompleteTextViewTierNr.RequestFocus();
                    }

                    // In the blocking cases felderLeeren has already emptied DsaId, so this lookup
                    // runs with an empty key.
                    MoeglicheDaten_ausVorgaenge_eintragen();
                }
                else
                {
                    // Without a master row the animal is still accepted, but the checkboxes are
                    // not reloaded.
                    editTextDatum.RequestFocus();
                }
                // Runs for every matched animal, so the info button is enabled even after a
                // blocking status disabled the other fields.
                buttonInfo.Enabled = true;
                autoCompleteTextViewTierNr.DismissDropDown();
            }
        }

        private void MoeglicheDaten_ausVorgaenge_eintragen()
        {
            // Looks up results stored for the current DsaId and the date field's text. Ordered by
            // Para2, the save timestamp, with the first row deciding the checkboxes.
            string query = "SELECT Para6 from valtedor_vorgaenge WHERE Para4='" + SqlText(DsaId) + "' AND Para1='TK_Kontrolle' AND Para5='" + SqlText(editTextDatum.Text) + "' order by Para2";
            var resultData = Datenbank.getData(query);
            var result = resultData.Rows;
            // Stored codes 1, 2 and 3 check the matching box. Any other value, or no row at all,
            // leaves all three unchecked.
            if (result.Count > 0)
            {
                // A stored result makes the checkboxes editable even if the fields were disabled
                // before.
                checkBoxPositiv.Enabled = true;
                checkBoxFraglich.Enabled = true;
                checkBoxNegativ.Enabled = true;

                if (resultData.Rows[0].ItemArray[0].ToString().Trim() == "1")
                {
                    //positiv
                    checkBoxPositiv.Checked = true;
                    checkBoxFraglich.Checked = false;
                    checkBoxNegativ.Checked = false;
                }
                else if (resultData.Rows[0].ItemArray[0].ToString().Trim() == "2")
                {
                    //fraglich
                    checkBoxPositiv.Checked = false;
                    checkBoxFraglich.Checked = true;
                    checkBoxNegativ.Checked = false;
                }
                else if (resultData.Rows[0].ItemArray[0].ToString().Trim() == "3")
                {
                    //negativ
                    checkBoxPositiv.Checked = false;
                    checkBoxFraglich.Checked = false;
                    checkBoxNegativ.Checked = true;
                }
                else
                {
                    checkBoxPositiv.Checked = false;
                    checkBoxFraglich.Checked = false;
                    checkBoxNegativ.Checked = false;
                }
            }
            else
            {
                checkBoxPositiv.Checked = false;
                checkBoxFraglich.Checked = false;
                checkBoxNegativ.Checked = false;
            }
        }

        /// <summary>
        /// The number field and type spinner are never touched here or in felderDisablen, so a new
        /// animal can always be entered.
        /// </summary>
        public override void felderEnablen()
        {

            editTextDatum.Enabled = true;
            buttonOk.Enabled = true;
            buttonSave.Enabled = true;

            checkBoxPositiv.Enabled = true;
            checkBoxFraglich.Enabled = true;
            checkBoxNegativ.Enabled = true;

            buttonInfo.Enabled = true;
        }

        public override void felderDisablen()
        {

            editTextDatum.Enabled = false;
            buttonOk.Enabled = false;
            buttonSave.Enabled = false;

            checkBoxPositiv.Enabled = false;
            checkBoxFraglich.Enabled = false;
            checkBoxNegativ.Enabled = false;

            buttonInfo.Enabled = false;
        }

        /// <summary>
        /// Clearing DsaId means a later save or lookup runs without an animal until setTierData
        /// resolves one again.
        /// </summary>
        public override void felderLeeren()
        {
            autoCompleteTextViewTierNr.Text = "";
            DsaId = "";

            checkBoxPositiv.Checked = false;
            checkBoxFraglich.Checked = false;
            checkBoxNegativ.Checked = false;
        }
        private void felderLeerenDaten()
        {
            autoCompleteTextViewTierNr.Text = "";
            DsaId = "";

            checkBoxPositiv.Checked = false;
            checkBoxFraglich.Checked = false;
            checkBoxNegativ.Checked = false;
        }


        public override void toolbarSaveClick()
        {
            // The toolbar save action runs the Save button's click handler, so it goes through
            // Daten_Abspeichern as well.
            buttonSave.CallOnClick();
        }

    }
}
