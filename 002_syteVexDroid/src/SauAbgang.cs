/*
 * Lets the user record an animal's exit: the user enters an animal number by typing, by choosing
 * from a suggestion list or by scanning, sees that animal's data and a coloured indicator image,
 * and saves a date, a reason code and a buyer code. Each way of entering a number goes through
 * setTierData. setTierData resolves the number, loads the data, preselects the two spinners from
 * the animal's recorded events and sets the shared fields sTierNr and DSaId. datenSpeichern saves
 * only while DSaId is non-empty, then clears the form and DSaId so the next save needs a new
 * lookup. An animal with the status "ferkelführend" and no 'Absetzen' record gets no DSaId and is
 * offered a switch to the Absetzen screen instead.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views.InputMethods;
using System.Data;
using syteVex.Klassen;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using Tier = syteVex.Droid.Klassen.Tier;
using Android.Content;
using System;
using Android.Views;
using syteVex.Model;
using syteVex.ModelView;

namespace syteVex.Droid
{
    /// <summary>
    /// Portrait-only, and with Exported false no other app can start this activity.
    /// </summary>
    [Activity(Label = "SauAbgang", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = false)]
    public class SauAbgang : BaseActivity
    {
        /// <summary>
        /// Public and static so a caller can preset an animal number before starting the activity;
        /// Init looks it up at once when the trimmed value is non-empty.
        /// </summary>
        public static string tierNr = "";
        /// <summary>
        /// Number last resolved by setTierData; the focus handler writes it back into an emptied
        /// number field, and it is cleared after a save.
        /// </summary>
        string sTierNr = "";
        /// <summary>
        /// Key from Tier.getDsaId for the loaded animal. An empty string means nothing may be
        /// saved: it is cleared after a failed lookup, in the unweaned case and after a save.
        /// </summary>
        string DSaId = "";

        Spinner spinnerTierCodeArt;
        Spinner spinnerGrund;
        Spinner spinnerAbnehmer;
        AutoCompleteTextView autoCompleteTextViewTierNr;

        TextView textViewTiernr;
        TextView textViewEurex;
        TextView textViewPRT;
        TextView textViewIndex;
        TextView textViewStatus;
        TextView textViewSt;
        TextView textViewDatum;
        TextView textViewGrund;
        TextView textViewAbnehmer;
        TextView textViewWartezeit;
        TextView textViewWartezeitDatum;

        EditText editTextTiernr;
        EditText editTextEurex;
        EditText editTextPRT;
        EditText editTextIndex;
        EditText editTextStatus;
        EditText editTextSt;
        EditText editTextDatum;

        ImageView imageViewAmpel;

        Button buttonSave;

        /// <summary>
        /// Fixed title prefix used once an animal is loaded; it replaces the localized title set in
        /// OnCreate.
        /// </summary>
        string sTitel = "Abgang";

        protected override void OnCreate(Bundle bundle)
        {
            // The action bar feature has to be requested before base.OnCreate and SetContentView,
            // because Android rejects window features requested after content is set.
            base.RequestWindowFeature(Android.Views.WindowFeatures.ActionBar);
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.sau_abgang);
            this.Title = ModelLocalize.GetString("F_Sau_Abgang_Titel");

            // Init runs after SetContentView because every step in it resolves or uses views from
            // this layout.
            Init();
         }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // Disables the toolbar item at the inherited position toolbarSau on this screen, then
            // lets the base class finish preparing the menu.
            menu.GetItem(toolbarSau).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }

        private void Init()
        {
            elementeDefinieren();
            BeschriftungenSetzen();
            ComboBoxen_fuellen();
            EventsSetzen();

            // A preset number enables the fields and runs the lookup directly. A blank or
            // whitespace-only value (" " trims to length 0) locks the form and focuses the number
            // field.
            if(tierNr.Trim().Length > 0)
            {
                Felder_Enablen();
                autoCompleteTextViewTierNr.Text = tierNr;
                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
                spinnerGrund.RequestFocus();
            }
            else
            {
                autoCompleteTextViewTierNr.RequestFocus();
                Felder_Disablen();
            }
        }
        /// <summary>
        /// The two waiting-date labels are not set here; setTierData fills them only when the
        /// animal's master data has such a date.
        /// </summary>
        private void BeschriftungenSetzen()
        {
            textViewTiernr.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Tiernr");
            textViewEurex.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Eurex");
            textViewPRT.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_PRT");
            textViewIndex.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Index");
            textViewStatus.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Status");
            textViewSt.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_St");

            textViewDatum.Text = ModelLocalize.GetString("F_RFID_lbl_SauAbgang_Abgangsdatum");
            textViewGrund.Text = ModelLocalize.GetString("F_RFID_lbl_SauAbgang_AbgangsGrund");
            textViewAbnehmer.Text = ModelLocalize.GetString("F_RFID_lbl_SauAbgang_Abnehmer");
            buttonSave.Text = ModelLocalize.GetString("F_Speichern");
        }

        /// <summary>
        /// Binds every field to its layout view; every other method depends on these references, so
        /// this must run before anything else in Init.
        /// </summary>
        private void elementeDefinieren()
        {
            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.AutoCompleteTextViewTierNr);

            spinnerTierCodeArt = FindViewById<Spinner>(Resource.Id.spinnerTierCodeArt);
            spinnerGrund = FindViewById<Spinner>(Resource.Id.spinnerGrund);
            spinnerAbnehmer = FindViewById<Spinner>(Resource.Id.spinnerAbnehmer);
            editTextSt = FindViewById<EditText>(Resource.Id.SauAbgangEditTextSt);
            editTextTiernr = FindViewById<EditText>(Resource.Id.SauAbgangEditTextTiernr);
            editTextEurex = FindViewById<EditText>(Resource.Id.SauAbgangEditTextEurex);
            editTextPRT = FindViewById<EditText>(Resource.Id.SauAbgangEditTextPRT);
            editTextIndex = FindViewById<EditText>(Resource.Id.SauAbgangEditTextIndex);
            editTextStatus = FindViewById<EditText>(Resource.Id.SauAbgangEditTextStatus);
            editTextDatum = FindViewById<EditText>(Resource.Id.SauAbgangEditTextDatum);

            textViewTiernr = FindViewById<TextView>(Resource.Id.SauAbgangTextViewTiernr);
            textViewEurex = FindViewById<TextView>(Resource.Id.SauAbgangTextViewEurex);
            textViewPRT = FindViewById<TextView>(Resource.Id.SauAbgangTextViewPRT);
            textViewIndex = FindViewById<TextView>(Resource.Id.SauAbgangTextViewIndex);
            textViewStatus = FindViewById<TextView>(Resource.Id.SauAbgangTextViewStatus);
            textViewSt = FindViewById<TextView>(Resource.Id.SauAbgangTextViewSt);
            textViewDatum = FindViewById<TextView>(Resource.Id.SauAbgangTextViewDatum);
            textViewGrund = FindViewById<TextView>(Resource.Id.SauAbgangTextViewGrund);
            textViewAbnehmer = FindViewById<TextView>(Resource.Id.SauAbgangTextViewAbnehmer);
            textViewWartezeit = FindViewById<TextView>(Resource.Id.SauAbgangTextViewWartezeit);
            textViewWartezeitDatum = FindViewById<TextView>(Resource.Id.SauAbgangTextViewWartezeitDatum);

            buttonSave = FindViewById<Button>(Resource.Id.SauAbgangButtonSave);

            imageViewAmpel = FindViewById<ImageView>(Resource.Id.SauAbgangImageViewAmpel);
        }

        void EventsSetzen()
        {
            spinnerTierCodeArt.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) =>
            {
                var spinner = (Spinner)sender;
                var dataAdapterTierNr = new ArrayAdapter<String>(this, Resource.Layout.spinnertextstyle, syteVex.Klassen.SpinnerData.getTierNr(spinner.GetItemAtPosition(e.Position).ToString(), Settings.Sort_Auswahl_Belegen, ""));
                autoCompleteTextViewTierNr.Adapter = dataAdapterTierNr;
                Settings.setSettings("SelectBoxTierArt", spinnerTierCodeArt.SelectedItem.ToString());
                Settings.SelectBoxTierArt = spinnerTierCodeArt.SelectedItem.ToString();
            };

            // Only the key-down of Enter runs the lookup and is consumed; all other keys,
            // including Enter's key-up, keep Handled false so normal typing still works.
            autoCompleteTextViewTierNr.KeyPress += (s, arg) =>
            {
                arg.Handled = false;
                if(arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Android.Views.Keycode.Enter)
                {
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
                    arg.Handled = true;
                    
                }
            };
            // Tapping the focused field works in two steps: first tap clears text such as "123", a
            // tap on the now empty field opens the full suggestion list.
            autoCompleteTextViewTierNr.Click += (sender, e) =>
            {
                if (autoCompleteTextViewTierNr.HasFocus)
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length > 0) autoCompleteTextViewTierNr.Text = "";
                    else autoCompleteTextViewTierNr.ShowDropDown();
                }
            };

            // After a suggestion is chosen the field already holds that entry, so the lookup reads
            // it from the field text.
            autoCompleteTextViewTierNr.ItemClick += (sender, e) =>
            {
                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
            };

            // Long press opens a popup whose entry is relabelled with the localized scanner
            // caption. The handler does not check which entry was chosen, so any entry starts the
            // scan. A non-null result is looked up with the current code type.
            autoCompleteTextViewTierNr.LongClick += (sender, e) =>
            {
                var appearancePopupMenu = new PopupMenu(this, autoCompleteTextViewTierNr);

                appearancePopupMenu.Inflate(Resource.Menu.search_menu);
                appearancePopupMenu.Menu.FindItem(Resource.Id.Menu_Zuordnung).SetTitle(ModelLocalize.GetString("F_Button_Scanner"));
                appearancePopupMenu.MenuItemClick += async (s, f) =>
                {
                    var result = await scanner.Scan(mobileBarcodeScanningOptions);
                    if(result != null)
                    {
                        var spinner = FindViewById<Spinner>(Resource.Id.spinnerTierCodeArt);
                        setTierData(result.Text, spinnerTierCodeArt.SelectedItem.ToString());
                    }
                };
                appearancePopupMenu.Show();
            };

            // Leaving the field empty restores the last loaded number. Example: clear "123", tap
            // elsewhere, "123" returns. After a save sTierNr is "", so the field stays empty;
            // gaining focus does nothing.
            autoCompleteTextViewTierNr.FocusChange += (sender, e) =>
            {
                if (autoCompleteTextViewTierNr.HasFocus)
                {

                }
                else
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length < 1) autoCompleteTextViewTierNr.Text = sTierNr;
                }
            };
            // Both a tap and gaining focus open the date picker, whose dialog OnCreateDialog
            // builds from the date field.
            editTextDatum.Click += delegate
            {
                ShowDialog(DATE_DIALOG);
            };

            // The date defaults to today and is shown with the current culture's short pattern
            // "d"; datenSpeichern saves this display text, so the saved format follows the device
            // culture.
            date = DateTime.Today;

            editTextDatum.Text = date.ToString("d");
            editTextDatum.FocusChange += (sender, e) =>
            {
                if (editTextDatum.HasFocus)
                {
                    ShowDialog(DATE_DIALOG);
                }
            };
            // Both this button and toolbarSaveClick end in datenSpeichern, so its checks apply to
            // either route.
            buttonSave.Click += delegate
            {
                 datenSpeichern();
            };
        }

        /// <summary>
        /// Backing value for the date picker, kept in step with the date field by OnDateSet.
        /// </summary>
        DateTime date;
        const int DATE_DIALOG = 0;

        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case DATE_DIALOG:
                    // DatePickerDialog counts months from 0 while DateTime.Month runs 1 to 12,
                    // hence the -1: March (3) is passed as 2.
                    return new Android.App.DatePickerDialog(this, OnDateSet, date.Year, date.Month - 1, date.Day);
            }

            // Any id other than DATE_DIALOG gets no dialog.
            return null;
        }

        #region Menüpunkte

        /// <summary>
        /// The inherited field hooks stay empty; locking and clearing here go through
        /// Felder_Disablen, Felder_Enablen and Felder_Leeren.
        /// </summary>
        public override void felderDisablen()
        { }

        public override void felderEnablen()
        { }

        public override void felderLeeren()
        { }
        
        public override void OnBackPressed()
        {
            // Back asks for confirmation only while a number is entered and saving is enabled: Yes
            // closes, No keeps the screen. After a save, or with an empty field, the screen closes
            // at once.
            if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled)
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_Belegen_Daten_Close"), ModelLocalize.GetString("F_Button_Ja"),
                    delegate (object sender, DialogClickEventArgs args)
                    {
                        Finish();
                    }, ModelLocalize.GetString("F_Button_Nein"),
                    delegate (object sender, DialogClickEventArgs args)
                    {
                    });
            }
            else Finish();
        }

        void OnDateSet(object sender, Android.App.DatePickerDialog.DateSetEventArgs e)
        {
            // Stores the picked date and shows it in the same "d" pattern used at start, so the
            // saved text keeps one format.
            date = e.Date;
            editTextDatum.Text = date.ToString("d");
        }

        #endregion Menüpunkte

        private void ComboBoxen_fuellen()
        {
            // Resets the indicator and fills every list; closed spinners use the small text style,
            // their drop-downs the normal one.
            imageViewAmpel.SetImageResource(Resource.Drawable.dot_half_ampel_empty);

            var itemsCodeArt = new ArrayAdapter<string>(this, Resource.Layout.spinnertextstyle_small, syteVex.Klassen.SpinnerData.getTierCodeArt());
            itemsCodeArt.SetDropDownViewResource(Resource.Layout.spinnertextstyle);
            spinnerTierCodeArt.Adapter = itemsCodeArt;
            spinnerTierCodeArt.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerTierCodeArt, Settings.SelectBoxTierArt));

            // This first suggestion list uses an empty type; the ItemSelected handler replaces it
            // with a type-specific list whenever the code-type spinner reports a selection.
            var dataAdapterTierNr = new ArrayAdapter<String>(this, Resource.Layout.spinnertextstyle, syteVex.Klassen.SpinnerData.getTierNr("", Settings.Sort_Auswahl_Belegen, ""));
            autoCompleteTextViewTierNr.Adapter = dataAdapterTierNr;

            var spinnerAdapter = new ArrayAdapter<String>(this, Resource.Layout.spinnertextstyle_small, syteVex.Klassen.SpinnerData.getAbgangsGrund());
            spinnerAdapter.SetDropDownViewResource(Resource.Layout.spinnertextstyle); 
            spinnerGrund.Adapter = spinnerAdapter;

            var spinnerAdapterAbnehmer = new ArrayAdapter<String>(this, Resource.Layout.spinnertextstyle_small, syteVex.Klassen.SpinnerData.getAbnehmer());
            spinnerAdapterAbnehmer.SetDropDownViewResource(Resource.Layout.spinnertextstyle);
            spinnerAbnehmer.Adapter = spinnerAdapterAbnehmer;
        }

        /// <summary>
        /// Shared lookup for typed, chosen and scanned input. The raw text is first normalised by
        /// Tier.getTierId, and the result fixes sTierNr, the field text, the title and DSaId. Type
        /// and number together select the data. Null data locks the inputs and reports the type and
        /// number.
        /// </summary>
        private void setTierData(string tierId, string typId)
        {
            tierId = Tier.getTierId(tierId);
            sTierNr = tierId;
            DSaId = Tier.getDsaId(tierId, typId);

            this.Title = sTitel + " SauNr " + sTierNr;
            autoCompleteTextViewTierNr.Text = tierId;
            var data = Tier.getTierData(tierId, typId);

            if (data != null)
            {
                // Only the exact status text "ferkelführend" is checked. With no 'Absetzen' row
                // for this DSaId, DSaId is cleared so no save is possible. Yes passes the number
                // to Absetzen through its static Saunr, opens that screen and closes this one; No
                // locks the inputs.
                if(data.Status == "ferkelführend")
                {
                    // Quotes are doubled so a DSaId containing ' stays inside the SQL literal; a
                    // null DSaId is matched as "".
                    DataTable dt = Datenbank.getData("select * from valtedor_vorgaenge WHERE Para4='" + (DSaId ?? "").Replace("'", "''") + "' AND Para1='Absetzen'");
                    if(dt.Rows.Count == 0)
                    {
                        DSaId = "";
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_Sau_Abgang_Sau_ferkelfuehrend"),
                            ModelLocalize.GetString("F_Button_Ja"),
                            delegate (object sender, DialogClickEventArgs args)
                            {
                                Absetzen.Saunr = tierId;
                                StartActivity(typeof(Absetzen));
                                Finish();
                            }, ModelLocalize.GetString("F_Button_Nein"), delegate (object s, DialogClickEventArgs args)
                        {
                            spinnerAbnehmer.Enabled = false;
                            spinnerGrund.Enabled = false;
                            buttonSave.Enabled = false;
                            editTextDatum.Enabled = false;
                        });
                    }
                }

                editTextTiernr.Text = data.Sau;
                editTextEurex.Text = data.Eurex.ToString();
                editTextPRT.Text = data.PRT_W.ToString();
                editTextIndex.Text = data.IndexSK.ToString();
                editTextStatus.Text = data.Status;

                // Indicator values 1 to 7 each choose their own image; any other value, including
                // 0, shows the empty image.
                switch (data.Ampelwert)
                {
                    case 7:
                        imageViewAmpel.SetImageResource(Resource.Drawable.dot_half_ampel_rot);
                        break;
                    case 6:
                        imageViewAmpel.SetImageResource(Resource.Drawable.dot_half_ampel_orange);
                        break;
                    case 5:
                        imageViewAmpel.SetImageResource(Resource.Drawable.dot_half_ampel_rotorange);
                        break;
                    case 4:
                        imageViewAmpel.SetImageResource(Resource.Drawable.dot_half_ampel_gr);
                        break;
                    case 3:
                        imageViewAmpel.SetImageResource(Resource.Drawable.dot_half_ampel_gel);
                        break;
                    case 2:
                        imageViewAmpel.SetImageResource(Resource.Drawable.dot_half_ampel_gelorange);
                        break;
                    case 1:
                        imageViewAmpel.SetImageResource(Resource.Drawable.dot_half_ampel_gruen);
                        break;
                    default:
                        imageViewAmpel.SetImageResource(Resource.Drawable.dot_half_ampel_empty);
                        break;
                }

                // Focus moves to the reason spinner so it can be chosen right after the lookup.
                editTextSt.Text = data.StatTag.ToString();
                spinnerGrund.RequestFocus();

                // Each event's reason code and buyer code is rebuilt as "code text", the spinners'
                // entry format, to find its position; an empty code selects the first entry. With
                // several events the last one decides, because each pass overwrites the selection.
                var vorgaenge = Tier.getVorgaenge("Sau", tierId, typId);
                if (vorgaenge != null)
                {
                    foreach (var v in vorgaenge)
                    {
                        if (v.Para15.Length > 0) spinnerGrund.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerGrund, v.Para15  + " " + syteVex.Klassen.SpinnerData.AbgCodeInText(v.Para15)));
                        else spinnerGrund.SetSelection(0);
                        if (v.Para20.Length > 0) spinnerAbnehmer.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerAbnehmer, v.Para20 + " " + syteVex.Klassen.SpinnerData.AbnehmerCodeInText(v.Para20)));
                        else spinnerAbnehmer.SetSelection(0);
                    }
                }

                // Looked up with DSaId, which is already "" when the unweaned check cleared it.
                var daten = Tier.getStammdaten(DSaId);
                // The earlier exit date label appears only when the master data has a non-empty
                // Wartedatum; otherwise it is cleared.
                if(daten != null && daten.Wartedatum != null && daten.Wartedatum.Length > 0)
                {
                    textViewWartezeit.Text = ModelLocalize.GetString("F_RFID_lbl_SauAbgang_VorgAbgangsdatum");
                    textViewWartezeitDatum.Text = daten.Wartedatum;
                }
                else
                {
                    textViewWartezeit.Text = "";
                    textViewWartezeitDatum.Text = "";
                }

                // Hides the keyboard after a successful lookup, but only when a focused view with
                // a window token exists.
                InputMethodManager inputManager = (InputMethodManager)this.GetSystemService(InputMethodService);
                if (CurrentFocus != null && CurrentFocus.WindowToken != null)
                {
                    inputManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
                }
                // Re-enables only the inputs needed to save; the read-only data fields keep
                // whatever state Init gave them.
                spinnerAbnehmer.Enabled = true;
                spinnerGrund.Enabled = true;
                buttonSave.Enabled = true;
                editTextDatum.Enabled = true;
            }
            else
            {
                // A failed lookup clears DSaId so a save is refused. The message receives the type
                // and then the number, filling the localized text's first and second placeholders.
                DSaId = "";
                spinnerAbnehmer.Enabled = false;
                spinnerGrund.Enabled = false;
                buttonSave.Enabled = false;
                editTextDatum.Enabled = false;

                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), string.Format(ModelLocalize.GetString("F_Tierinfo_KeinTierGefunden"), typId, tierId),
                    ModelLocalize.GetString("F_OK"),
                    delegate (object sender, DialogClickEventArgs args)
                    {
                    });
            }
        }

        private void datenSpeichern()
        {
            // Checks run in order: a loaded animal first, then a non-empty reason entry; the buyer
            // entry is not checked.
            if (DSaId.Length < 1)
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_RFID_Zuordnung_Check_Kein_Tier"),
                    ModelLocalize.GetString("F_OK"),
                    delegate (object sender, DialogClickEventArgs args)
                    {
                    });
            }
            else if (spinnerGrund.SelectedItem.ToString().Length < 1)
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_Sau_Abgang_Sau_keinGrund"),
                    ModelLocalize.GetString("F_OK"),
                    delegate (object sender, DialogClickEventArgs args)
                    {
                    });
            }
            else
            {
                string date = editTextDatum.Text;
                string BelegungsCode;
                string AbnehmerCode;
                BelegungsCode = spinnerGrund.SelectedItem.ToString().Split(' ')[0];
                AbnehmerCode = spinnerAbnehmer.SelectedItem.ToString().Split(' ')[0];

                // The date is passed as the text shown in the field, not as the DateTime value.
                ModelViewSauAbgang.datenSpeichern(DSaId, date, BelegungsCode, AbnehmerCode);

                // The fields are cleared after saving, and DSaId is reset and saving locked until
                // another animal is selected.
                Felder_Leeren();
                DSaId = "";
                sTierNr = "";
                buttonSave.Enabled = false;
                MessageBox.showSave(this);
            }
        }

        /// <summary>
        /// Clears the data fields, indicator and waiting-date labels and resets both spinners to
        /// their first entry; the date field and the window title keep their values.
        /// </summary>
        private void Felder_Leeren()
        {
            editTextEurex.Text = "";
            editTextIndex.Text = "";
            editTextPRT.Text = "";
            editTextSt.Text = "";
            editTextStatus.Text = "";
            editTextTiernr.Text = "";
            autoCompleteTextViewTierNr.Text = "";
            imageViewAmpel.SetImageResource(Resource.Drawable.dot_half_ampel_empty);
            textViewWartezeit.Text = "";
            textViewWartezeitDatum.Text = "";
            spinnerGrund.SetSelection(0);
            spinnerAbnehmer.SetSelection(0);
        }

        /// <summary>
        /// Locks every input and display field but not the number field, so a number can still be
        /// entered to start a lookup.
        /// </summary>
        private void Felder_Disablen()
        {
            editTextEurex.Enabled = false;
            editTextIndex.Enabled = false;
            editTextPRT.Enabled = false;
            editTextSt.Enabled = false;
            editTextStatus.Enabled = false;
            editTextTiernr.Enabled = false;
            editTextDatum.Enabled = false;
            spinnerGrund.Enabled = false;
            spinnerAbnehmer.Enabled = false;
            buttonSave.Enabled = false;
        }
        /// <summary>
        /// Used only when Init finds a preset number; later lookups enable just the inputs needed
        /// to save.
        /// </summary>
        private void Felder_Enablen()
        {
            editTextEurex.Enabled = true;
            editTextIndex.Enabled = true;
            editTextPRT.Enabled = true;
            editTextSt.Enabled = true;
            editTextStatus.Enabled = true;
            editTextTiernr.Enabled = true;
            editTextDatum.Enabled = true;
            spinnerGrund.Enabled = true;
            spinnerAbnehmer.Enabled = true;
            buttonSave.Enabled = true;
        }

        public override void toolbarSaveClick()
        {
            // Routes the toolbar save through the button's click handler, so both routes share
            // datenSpeichern.
            buttonSave.CallOnClick();
        }
    }
}
