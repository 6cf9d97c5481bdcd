/*
 * Android screen that links a transponder code to a sow. The user picks an animal type in the
 * spinner, then enters an animal number by typing, choosing a suggestion or scanning a barcode.
 * setTierData loads that animal into disabled display fields, sets the traffic-light image and
 * enables the transponder field. The fields sTierNr and DSaId carry the loaded animal from
 * setTierData to datenSpeichern. Saving removes open assignment rows for that DSaId, writes the
 * code into valtedor_SkSauen, inserts a new assignment row and then clears the screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Views.InputMethods;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using Tier = syteVex.Droid.Klassen.Tier;
using syteVex.Klassen;
using syteVex.Model;
using ZXing.Mobile;
using syteVex.DatenModel;

namespace syteVex.Droid
{
    [Activity(Label = "SauTransponder", ScreenOrientation = ScreenOrientation.Portrait, Exported = false)]
    public class SauTransponder : BaseActivity
    {
        /// <summary>
        /// Number of the last animal passed through setTierData. The focus handler writes it back
        /// into the number field when the field is left blank, and datenSpeichern empties it after
        /// a save.
        /// </summary>
        string sTierNr = "";
        /// <summary>
        /// Key from Tier.getDsaId for the loaded animal, used in every SQL statement here. An empty
        /// string means no animal is loaded.
        /// </summary>
        string DSaId = "";
        AutoCompleteTextView autoCompleteTextViewTierNr;
        /// <summary>
        /// Prefix for the activity title. setTierData builds the title from it, e.g. number 123
        /// gives "Transponder SauNr 123".
        /// </summary>
        string sTitel = "Transponder";

        Spinner spinnerTierArt, spinnerCodeArt;

        EditText textBoxSt,textBoxTiernr,textBoxEurex,textBoxPrt,
           textBoxIndex,textBoxStatus,editTextTransponder;

        TextView textViewTransponder, textViewTiernr, textViewEurex,
            textViewPRT, textViewIndex, textViewStatus, textViewSt;

        ImageView imageViewAmpel;

        Button buttonSave;

        /// <summary>
        /// Disables the menu item at index toolbarSau, which comes from BaseActivity, each time the
        /// options menu is prepared.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            menu.GetItem(toolbarSau).SetEnabled(false);

            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// The layout must be set before Init, because Init resolves every view with FindViewById
        /// against it.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SauTransponder);

            Init();
        }

        /// <summary>
        /// Asks for confirmation only while a number is entered and the save button is enabled.
        /// "Ja" closes the screen; "Nein" only dismisses the dialog and keeps the screen open.
        /// </summary>
        public override void OnBackPressed()
        {
            if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled == true)
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"),
                    ModelLocalize.GetString("F_Belegen_Daten_Close"),
                    ModelLocalize.GetString("F_Button_Ja"),
                    (senderAlert, args) =>
                    {
                        Finish();
                    },
                    ModelLocalize.GetString("F_Button_Nein"),
                    (senderAlert, args) =>
                    {

                    });
            }
            else
            {
                Finish();
            }
        }

        /// <summary>
        /// Wires all view handlers. It dereferences the view fields, so it must run after
        /// elementeDefinieren.
        /// </summary>
        private void EventsSetzen()
        {
            // Changing the animal type rebuilds the number suggestions from SpinnerData.getTierNr
            // for the new type. It also stores the choice both as a setting and in
            // Settings.SelectBoxTierArt, which ComboBoxen_fuellen uses to restore the selection.
            spinnerTierArt.ItemSelected += (sender, e) =>
            {
                Spinner spinner = (Spinner)sender;

                List<string> liste = syteVex.Klassen.SpinnerData.getTierNr(spinner.GetItemAtPosition(e.Position).ToString(), Settings.Sort_Auswahl_Tierinformation,"");

                string[] data = new string[liste.Count];

                int x = 0;
                // Copies the list into an array element by element for the ArrayAdapter.
                foreach (string s in liste)
                {
                    data.SetValue(s, x);
                    x++;
                }

                ArrayAdapter<string> adapter1 = new ArrayAdapter<string>(this, Resource.Layout.simple_list_item_2, data);

                autoCompleteTextViewTierNr.Adapter = adapter1;

                Settings.setSettings("SelectBoxTierArt", spinnerTierArt.SelectedItem.ToString());
                Settings.SelectBoxTierArt = spinnerTierArt.SelectedItem.ToString();
            };

            // A tap on the focused number field clears any text. A tap on an empty field opens the
            // full suggestion list, so two taps show all numbers.
            autoCompleteTextViewTierNr.Click += (sender, e) =>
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

            // Choosing a suggestion loads that animal under the type currently selected in the
            // spinner.
            autoCompleteTextViewTierNr.ItemClick += (sender, e) =>
            {
                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
            };

            // A long press opens a popup whose scan entry gets a localized title. Clicking any
            // popup item starts the barcode scan, using scanner and mobileBarcodeScanningOptions
            // from the base class.
            autoCompleteTextViewTierNr.LongClick += (sender, e) =>
            {
                PopupMenu menu = new PopupMenu(this, autoCompleteTextViewTierNr);

                menu.Inflate(Resource.Layout.edittext_popup_menu);
                menu.Menu.FindItem(Resource.Id.Popupmenu_Edittext_Scan).SetTitle(ModelLocalize.GetString("F_Button_Scanner"));

                menu.MenuItemClick += async (s1, arg1) =>
                {
                    ZXing.Result result = await scanner.Scan(mobileBarcodeScanningOptions);

                    // A null result, such as a cancelled scan, leaves the screen unchanged.
                    if (result != null)
                    {
                        Spinner spinner1 = FindViewById<Spinner>(Resource.Id.spinnerTierArt);

                        setTierData(result.Text, spinnerTierArt.SelectedItem.ToString());
                    }
                };

                menu.Show();
            };

            // Leaving the number field while it is blank puts the loaded number back. Clearing the
            // field with a tap and then moving away therefore restores the previous animal number.
            autoCompleteTextViewTierNr.FocusChange += (sender, e) =>
            {
                if (autoCompleteTextViewTierNr.HasFocus)
                { }
                else
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length < 1)
                    {
                        autoCompleteTextViewTierNr.Text = sTierNr;
                    }
                }
            };

            // Enter normalizes the code through Tier.checkTransponder. Handled stays false so the
            // key still gets its default handling.
            editTextTransponder.KeyPress += (sender, e) =>
            {
                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    editTextTransponder.Text = Tier.checkTransponder(editTextTransponder.Text);
                }

                e.Handled = false;
            };

            // The same normalization runs when focus leaves the field, so the code is checked
            // whether the user presses Enter or just moves on.
            editTextTransponder.FocusChange += (sender, e) =>
            {
                if (editTextTransponder.HasFocus)
                { }
                else
                {
                    editTextTransponder.Text = Tier.checkTransponder(editTextTransponder.Text);
                }
            };

            // The save button and toolbarSaveClick both end in datenSpeichern.
            buttonSave.Click += (e, f) =>
            {
                datenSpeichern();
            };
        }

        /// <summary>
        /// The order matters: views, labels, handlers, adapters, focus, then disabling.
        /// felderDisablen runs last, so the transponder field starts locked until setTierData finds
        /// an animal.
        /// </summary>
        public void Init()
        {
            elementeDefinieren();

            BeschriftungenSetzen();

            EventsSetzen();

            ComboBoxen_fuellen();

            autoCompleteTextViewTierNr.RequestFocus();

            felderDisablen();
        }

        private void elementeDefinieren()
        {
            // ZXing is initialized with the application before the scanner instance is created.
            ZXing.Mobile.MobileBarcodeScanner.Initialize(Application);

            scanner = new ZXing.Mobile.MobileBarcodeScanner();

            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewTierNr);

            spinnerTierArt = FindViewById<Spinner>(Resource.Id.spinnerTierArt);
            spinnerCodeArt = FindViewById<Spinner>(Resource.Id.spinnerTierArt);

            textViewTiernr = FindViewById<TextView>(Resource.Id.textViewTierNr);
            textViewEurex = FindViewById<TextView>(Resource.Id.textViewEurex);
            textViewPRT = FindViewById<TextView>(Resource.Id.textViewPRT);
            textViewIndex = FindViewById<TextView>(Resource.Id.textViewIndex);
            textViewStatus = FindViewById<TextView>(Resource.Id.textViewStatus);
            textViewSt = FindViewById<TextView>(Resource.Id.textViewSt);
            textViewTransponder = FindViewById<TextView>(Resource.Id.textViewRfid);


            textBoxSt = FindViewById<EditText>(Resource.Id.editTextSt);
            textBoxTiernr = FindViewById<EditText>(Resource.Id.editTextTierNr);
            textBoxEurex = FindViewById<EditText>(Resource.Id.editTextEurex);
            textBoxPrt = FindViewById<EditText>(Resource.Id.editTextPRT);
            textBoxIndex = FindViewById<EditText>(Resource.Id.editTextIndex);
            textBoxStatus = FindViewById<EditText>(Resource.Id.editTextStatus);
            editTextTransponder = FindViewById<EditText>(Resource.Id.editTextTransponder);


            buttonSave = FindViewById<Button>(Resource.Id.buttonSave);

            imageViewAmpel = FindViewById<ImageView>(Resource.Id.imageViewAmpel);
        }

        private void BeschriftungenSetzen()
        {
            textViewTiernr.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Tiernr");
            textViewEurex.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Eurex");
            textViewPRT.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_PRT");
            textViewIndex.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Index");
            textViewStatus.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Status");
            textViewSt.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_St");
            textViewTransponder.Text = ModelLocalize.GetString("F_RFID_Zuordnung_RFID_Feld");

            buttonSave.Text = ModelLocalize.GetString("F_Speichern");
        }

        /// <summary>
        /// Sets the default green light, fills the type spinner from getTierCodeArt and restores
        /// the stored type selection. It then preloads number suggestions, passing an empty type
        /// string to getTierNr.
        /// </summary>
        private void ComboBoxen_fuellen()
        {
            imageViewAmpel.SetImageResource(Resource.Drawable.Ampel_Licht_Gruen);

            ArrayAdapter a4 = new ArrayAdapter<string>(this,
                Resource.Layout.simple_spinner_item,
               syteVex.Klassen.SpinnerData.getTierCodeArt());
            a4.SetDropDownViewResource(Resource.Layout.spinner_dropdown_style);
            spinnerTierArt.Adapter = a4;

            spinnerTierArt.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerTierArt,
                Settings.SelectBoxTierArt));

            List<string> liste = syteVex.Klassen.SpinnerData.getTierNr("", Settings.Sort_Auswahl_Tierinformation,"");

            string[] data = new string[liste.Count];

            int x = 0;
            foreach (string s in liste)
            {
                data.SetValue(s, x);
                x++;
            }

            ArrayAdapter<string> adapter1 = new ArrayAdapter<string>(this, Resource.Layout.simple_list_item_2, data);

            autoCompleteTextViewTierNr.Adapter = adapter1;

            // Enter in the number field loads the typed animal and marks the key handled. Any
            // other key passes through unhandled.
            autoCompleteTextViewTierNr.KeyPress += (s, arg) =>
            {
                arg.Handled = false;
                if ((arg.Event.Action == KeyEventActions.Down) && (arg.KeyCode == Keycode.Enter))
                {
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
                    arg.Handled = true;
                }
            };
        }

        /// <summary>
        /// The raw input is first normalized by Tier.getTierId. The title, number field and sTierNr
        /// are updated even when no animal is found. DSaId changes only on a successful lookup, so
        /// after a failed lookup it still holds the previous animal's key.
        /// </summary>
        private void setTierData(string tierId, string typId)
        {
            tierId = Tier.getTierId(tierId);
            sTierNr = tierId;
            Title = sTitel + " SauNr " + sTierNr;
            
            autoCompleteTextViewTierNr.Text = tierId;

            valtedor_skSauen tier = Tier.getTierData(tierId, typId);

            if (tier != null)
            {
                DSaId = Tier.getDsaId(tierId, typId);

                textBoxTiernr.Text = tier.Sau;
                textBoxEurex.Text = tier.Eurex.ToString();
                textBoxPrt.Text = tier.PRT_W.ToString();
                textBoxIndex.Text = tier.IndexSK.ToString();
                textBoxStatus.Text = tier.Status.ToString();

                // Ampelwert values 1 to 7 each select an image. Value 6 and any other value, e.g.
                // 0 or 8, show Ampel_Licht_Gruen.
                switch (tier.Ampelwert)
                {
                    case 7:
                        imageViewAmpel.SetImageResource(Resource.Drawable.Ampel_Noch_Genug_Rot);
                        break;

                    case 6:
                        imageViewAmpel.SetImageResource(Resource.Drawable.Ampel_Licht_Gruen);
                        break;

                    case 5:
                        imageViewAmpel.SetImageResource(Resource.Drawable.Ampel_Noch_Genug_Violett);
                        break;

                    case 4:
                        imageViewAmpel.SetImageResource(Resource.Drawable.Ampel_Noch_Genug_Gelb);
                        break;

                    case 3:
                        imageViewAmpel.SetImageResource(Resource.Drawable.Ampel_Noch_Genug_Blau);
                        break;

                    case 2:
                        imageViewAmpel.SetImageResource(Resource.Drawable.Ampel_Noch_Genug_Gruen);
                        break;

                    case 1:
                        imageViewAmpel.SetImageResource(Resource.Drawable.Ampel_Noch_Genug_Orange);
                        break;

                    default:
                        imageViewAmpel.SetImageResource(Resource.Drawable.Ampel_Licht_Gruen);
                        break;
                }

                textBoxSt.Text = tier.StatTag.ToString();
                // The code stored on the animal record is shown first. An assignment row found
                // below can replace it.
                editTextTransponder.Text = tier.Trp;

                // After a successful load, the soft keyboard is hidden when a focused view with a
                // window token exists.
                InputMethodManager inputManager = (InputMethodManager)GetSystemService(Context.InputMethodService);

                if (CurrentFocus != null && CurrentFocus.WindowToken != null)
                {
                    inputManager.HideSoftInputFromWindow(
                            CurrentFocus.WindowToken,
                            HideSoftInputFlags.NotAlways);
                }

                //Ist Transponder zugeordnet?
                DataTable dt = Datenbank.getData("SELECT Para7 from valtedor_vorgaenge where Para1='Sau' AND Para4='" + DSaId.Replace("'", "''") + "'");
                // Walks the Para7 values of this animal's 'Sau' assignment rows in the order the
                // query returns them. Blank values are skipped and the last non-blank one wins.
                // E.g. rows "", "A1", "B2" leave "B2" in the field.
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i].ItemArray[0].ToString().Trim().Length > 0)
                        {
                            editTextTransponder.Text = dt.Rows[i].ItemArray[0].ToString().Trim();
                        }
                    }
                }

                // The transponder field becomes editable only after an animal was found; Init
                // disabled it.
                editTextTransponder.Enabled = true;
            }
            else
            {
                    // The not-found text is formatted with the type as argument 0 and the
                    // normalized number as argument 1.
                    MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"),
                        string.Format(ModelLocalize.GetString("F_Tierinfo_KeinTierGefunden"), typId, tierId),
                        ModelLocalize.GetString("F_OK"),
                        (senderAlert, args) =>
                        {
                        });
            }
        }

        private void datenSpeichern()
        {
            // The DELETE removes only this animal's 'Sau' rows whose Para14 and Para15 are both
            // empty; rows with values there remain. The INSERT writes Para2 as the current time in
            // day.month.year hour:minute:second form, Para3 as '0', Para4 as DSaId and Para7 as
            // the transponder text, with all other columns empty. setTierData later reads that
            // Para7 back. An empty transponder field is saved as an empty code.
            if (DSaId.Length == 0)
                return;

            //Alte Zuordnungen löschen
            Datenbank.setData("DELETE from valtedor_vorgaenge where Para1='Sau' AND Para15='' AND Para14='' AND Para4='" + DSaId.Replace("'", "''") + "'");
            // DSaId comes from the last setTierData call; saving is skipped while no animal is
            // loaded. Quotes are doubled so a
            // transponder code containing an apostrophe cannot break the statement.
            Datenbank.setData("UPDATE valtedor_SkSauen SET Trp='" + editTextTransponder.Text.Replace("'", "''") + "' WHERE DSaId='" + DSaId.Replace("'", "''") + "'");

            //Neue Zuordnung hinzufügen
            Datenbank.setData("INSERT into valtedor_vorgaenge" +
                "(Para1,Para2,Para3,Para4,Para5,Para6,Para7,Para8,Para9,Para10,Para11,Para12,Para13,Para14,Para15,Para16,Para17,Para18,Para19) " +
                    "VALUES ('Sau','" + string.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now) + "','0'," +
                //TierId
                    "'" + DSaId.Replace("'", "''") + "'," +
                    "'','','" + editTextTransponder.Text.Replace("'", "''") + "','','','','','','','','','','','','')");
            // Fields, DSaId and sTierNr are cleared after saving until another animal is loaded.
            felderLeeren();
            DSaId = "";
            sTierNr = "";
            // The save confirmation appears only after the fields and state are cleared.
            MessageBox.showSave(this);
        }

        /// <summary>
        /// Empties the displayed values and the number field. It leaves the title and the enabled
        /// state of the fields unchanged, so the transponder field stays enabled after a save.
        /// </summary>
        public override void felderLeeren()
        {
            editTextTransponder.Text = "";
            textBoxSt.Text = "";
            textBoxTiernr.Text = "";
            textBoxEurex.Text = "";
            textBoxPrt.Text = "";
            textBoxIndex.Text = "";
            textBoxStatus.Text = "";
            autoCompleteTextViewTierNr.Text = "";
        }

        /// <summary>
        /// Disables every data field. Only the transponder field is enabled again later, by
        /// setTierData.
        /// </summary>
        public override void felderDisablen()
        {
            editTextTransponder.Enabled = false;
            textBoxSt.Enabled = false;
            textBoxTiernr.Enabled = false;
            textBoxEurex.Enabled = false;
            textBoxPrt.Enabled = false;
            textBoxIndex.Enabled = false;
            textBoxStatus.Enabled = false;
        }

        public override void felderEnablen()
        {
        }

        /// <summary>
        /// Routes the toolbar save through the button's click handler, so both paths run
        /// datenSpeichern.
        /// </summary>
        public override void toolbarSaveClick()
        {
            buttonSave.CallOnClick();
        }
    }
}
