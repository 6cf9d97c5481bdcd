/*
 * Runs one breeding-test entry screen, in portrait, for one animal at a time. The user picks a
 * code type, then types, chooses or scans an animal number; setTierData resolves it to a record
 * id, runs the mode checks for testArt and loads the record into the fields. DatenSpeichern writes
 * the fields back and saves through ModelZucht. The static Tier, Linear and Kommentar dictionaries
 * carry the values between loading, editing and saving, and Kommentar is also shared with the
 * comment screen through Zucht.Kommentar. OnCreate must find the views before it sets labels,
 * events and adapters, and Init leaves the data fields disabled until an animal has been loaded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using syteVex.Model;
using syteVex.ModelView;
using syteVex.DatenModel;
using syteVex.Klassen;
using syteVex.Droid.Klassen;

using Android.Hardware;

using ZXing;
using ZXing.Mobile;
using ZXing.Common;
using ZXing.Client.Result;

namespace syteVex.Droid
{
    /// <summary>
    /// Exported = false means only this application can start the activity, and the screen stays in
    /// portrait.
    /// </summary>
    [Activity(Label = "Zucht_Standart", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = false)]
    public class Zucht_VII : BaseActivity
    {
        /// <summary>
        /// Holds the last animal number that setTierData resolved, whether or not its lookup
        /// succeeded. It refills the number field when that field loses focus while empty, and it
        /// is handed to the comment screen. It starts as "0" and felderLeeren does not reset it.
        /// </summary>
        private string sTierNr = "0";
        /// <summary>
        /// Record id returned by ModelViewZucht.getDsaId for the loaded animal. The checks, the
        /// data load and the save all use it. It stays "0" until the first lookup and is not
        /// cleared after a save.
        /// </summary>
        private string DSaId = "0";

        private Button buttonSave;
        private Button buttonKommentar;

        private EditText editTextKombination;
        private EditText editTextTestDT;
        private EditText editTextMutter;
        private EditText editTextWurf;
        private EditText editTextVKOhrmarke;
        private EditText editTextBucht;
        private EditText editTextGewicht;
        private EditText editTextZitzenLi;
        private EditText editTextZitzenRe;
        private EditText editTextStuelp;
        private EditText editTextAbgesch;
        private EditText editTextLTZ;
        private EditText editTextAlter;

        private Spinner spinnerTierCodeArt;
        private Spinner spinnerZuchtTech;

        private AutoCompleteTextView autoCompleteTextViewTierNr;
        private AutoCompleteTextView autoCompleteTextViewAnomalie;

        private EditText editTextSP1;
        private EditText editTextSP2;
        private EditText editTextSP3;
        private EditText editTextVHS;
        private EditText editTextLBV;
        private EditText editTextHHS;
        private EditText editTextLBH;
        private EditText editTextBem;
        private EditText editTextRah;
       
        private TextView textViewTestDT;
        private TextView textViewAlter;
        private TextView textViewZuchtTech;
        private TextView textViewLTZ;
        private TextView textViewKombination;
        private TextView textViewMutter;
        private TextView textViewWurf;
        private TextView textViewVK;
        private TextView textViewBucht;
        private TextView textViewGewicht;
        private TextView textViewZitzen;
        private TextView textViewStuelp;
        private TextView textViewAbgesch;
        private TextView textViewAnomalie;

        private TextView textViewVHS;
        private TextView textViewLBV;
        private TextView textViewHHS;
        private TextView textViewLBH;
        private TextView textViewBem;
        private TextView textViewRah;
        private TextView textViewSpeck;

        /// <summary>
        /// Base window title. OnCreate appends testArt to it, setTierData shows type and number
        /// after it without changing it, and felderLeeren puts it back as the title.
        /// </summary>
        private string sTitel = "El-Test Vermehrer ";
        /// <summary>
        /// Static, so the value set before the activity starts decides its mode. "vorab" selects
        /// the vorAbTest check and status "3" on save. "regulär" selects the regulaerTest check.
        /// Any other value skips both checks and saves with status "1".
        /// </summary>
        public static string testArt = "regulär";

        private DateTime date;
        /// <summary>
        /// Date shown in the test date field. ComboBoxen_fuellen seeds it, OnCreateDialog parses it
        /// again from the field's text, and the picker sets it.
        /// </summary>
        private DateTime testDT;

        /// <summary>
        /// Passed by reference to getDsaId, which may set it while it looks up the record id.
        /// </summary>
        private Boolean doppelteIdent = false;

        /// <summary>
        /// These three dictionaries start out as the same dictionary objects that ModelZucht
        /// exposes statically. getTierDaten may swap them through ref, and felderLeeren points them
        /// back at ModelZucht's.
        /// </summary>
        public static Dictionary<string, string> Kommentar = ModelZucht.Kommentar;
        public static Dictionary<string, string> Linear = ModelZucht.Linear;
        private static Dictionary<string, string> Tier = ModelZucht.Tier;

        /// <summary>
        /// Created in OnCreate for the current testArt. It keeps the test date and the technician,
        /// runs the per-record checks, does the save and reports failures through ErrorMessage.
        /// </summary>
        private ModelZucht _ModelZucht;
        //------------------------------------------------------------------------------------
        // kommt immer zuerst beim start
        //------------------------------------------------------------------------------------
        protected override void OnCreate(Bundle savedInstanceState)
        {

            // SetContentView has to come before elementeDefinieren, because FindViewById only
            // finds views in the inflated activity_zucht_VII layout.
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_zucht_VII);
            // A new instance starts from the field initializer, so the mode is appended once per
            // activity, e.g. "El-Test Vermehrer regulär".
            sTitel += testArt;
            this.Title = sTitel;
            // The model is built before the helpers below, because ComboBoxen_fuellen and Init
            // read its Testdatum and Zuchttechniker.
            this._ModelZucht = new ModelZucht(testArt);
            // Every later step uses the view fields, so they are looked up first.
            // ComboBoxen_fuellen attaches the spinner adapters before Init tries to preselect the
            // technician.
            this.elementeDefinieren();           // elemte definieren
            this.BeschriftungSetzen();
            this.EventsSetzen();                 // events setzen
            this.ComboBoxen_fuellen();           // comboxen fuellen
            this.Init();                         // diverse
            setOrientation();
        }
        //------------------------------------
        //
        //------------------------------------
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // Disables the menu item at index toolbarZucht each time the menu is prepared, so that
            // entry cannot be chosen from this screen.
            menu.GetItem(toolbarZucht).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }
        //------------------------------------
        // DatePicker
        //------------------------------------
        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                // Id 0 is the date picker that the date field opens with ShowDialog(0). Any other
                // id returns null.
                case 0:
                    // Parses the field's current text with the current culture, and throws
                    // FormatException if it is not a date. DatePickerDialog counts months from
                    // zero, so March (3) is passed as 2.
                    testDT = Convert.ToDateTime(editTextTestDT.Text);
                    return new DatePickerDialog(this, OnDateSet, testDT.Year, testDT.Month - 1, testDT.Day);
            }
            return null;
        }

        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            testDT = e.Date;
            // Writes the date in the culture's short date pattern ("d"), the same form
            // ComboBoxen_fuellen uses.
            editTextTestDT.Text = testDT.ToString("d");
            // The age is only recomputed once a litter date has been loaded, because
            // Convert.ToDateTime cannot parse the empty Wurf text. LTZ is not recomputed here; it
            // follows the next change of the weight.
            if (editTextWurf.Text.Trim().Length > 0)
            {
                // getTestAlter gets the test date first and the litter date second. Both are
                // parsed from the field texts rather than taken from testDT.
                editTextAlter.Text = Convert.ToString(ModelViewZucht.getTestAlter(Convert.ToDateTime(editTextTestDT.Text), Convert.ToDateTime(editTextWurf.Text)));
            }
        }
        //------------------------------------------------------------------
        // zurück button nachfragen
        //------------------------------------------------------------------
        public override void OnBackPressed()  
        {
            // Asks for confirmation only while a record is loaded and unsaved. In that state the
            // number field has text, and setTierData has enabled the save button that
            // felderDisablen turns off after a successful save.
            if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled)
            {
                MessageBox.showMessage(this,
                    ModelLocalize.GetString("F_Belegen_Daten_Hinweis", ""),
                    ModelLocalize.GetString("F_Belegen_Daten_Close", ""),
                    ModelLocalize.GetString("F_Button_Ja", ""),
                    delegate
                    {
                        // On Yes, the shared ModelViewZucht._Tiere is replaced by an empty
                        // dictionary before the activity closes. On No the screen stays open with
                        // its entries.
                        ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                        base.Finish();
                    },
                    ModelLocalize.GetString("F_Button_Nein", ""),
                    delegate { });
            }
            else
            {
                // With nothing pending, it clears the same shared dictionary and closes at once.
                ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                base.Finish();
            }
        }
        //------------------------------------------------------------------
        // labelt beschriften
        //------------------------------------------------------------------
        private void BeschriftungSetzen()
        {
            // Every label is looked up through ModelLocalize with "" as the second argument. This
            // must run after elementeDefinieren, or the label fields are still null.
            this.textViewTestDT.Text = ModelLocalize.GetString("F_Zucht_Testdatum", "");
            this.textViewAlter.Text = ModelLocalize.GetString("F_Zucht_Alter", "");
            this.textViewZuchtTech.Text = ModelLocalize.GetString("F_Zucht_Techniker", "");
            this.textViewLTZ.Text = ModelLocalize.GetString("F_Zucht_LTZ", "");
            this.textViewKombination.Text = ModelLocalize.GetString("F_Zucht_Kombination", "");
            this.textViewMutter.Text = ModelLocalize.GetString("F_Zucht_Mutter", "");
            this.textViewWurf.Text = ModelLocalize.GetString("F_Zucht_Wurf", "");
            this.textViewVK.Text = ModelLocalize.GetString("F_Zucht_VKOhrm", "");
            this.textViewBucht.Text = ModelLocalize.GetString("F_Zucht_Bucht", "");
            this.textViewGewicht.Text = ModelLocalize.GetString("F_Zucht_Gewicht", "");
            this.textViewZitzen.Text = ModelLocalize.GetString("F_Zucht_Zitzen", "");
            this.textViewStuelp.Text = ModelLocalize.GetString("F_Zucht_Stuelp", "");
            this.textViewAbgesch.Text = ModelLocalize.GetString("F_Zucht_Abgesch", "");
            this.textViewAnomalie.Text = ModelLocalize.GetString("F_Zucht_Anomalie", "");
            this.textViewSpeck.Text = ModelLocalize.GetString("F_Zucht_Speck", "");
            this.textViewVHS.Text = ModelLocalize.GetString("F_Zucht_VHS", "");
            this.textViewLBV.Text = ModelLocalize.GetString("F_Zucht_LBV", "");
            this.textViewHHS.Text = ModelLocalize.GetString("F_Zucht_HHS", "");
            this.textViewLBH.Text = ModelLocalize.GetString("F_Zucht_LBH", "");
            this.textViewBem.Text = ModelLocalize.GetString("F_Zucht_Bemuskelung", "");
            this.textViewRah.Text = ModelLocalize.GetString("F_Zucht_Rahmen", "");
            // One label covers both teat counts, so the left and right fields tell themselves
            // apart only through localized hints.
            editTextZitzenLi.Hint = ModelLocalize.GetString("F_Zucht_Zitzen_Links", "");
            editTextZitzenRe.Hint = ModelLocalize.GetString("F_Zucht_Zitzen_Rechts", "");
            buttonKommentar.Text = ModelLocalize.GetString("F_Zucht_Kommentar", "");
            buttonSave.Text = ModelLocalize.GetString("F_Speichern", "");
        }
        //------------------------------------------------------------------
        // elemte definieren
        //------------------------------------------------------------------
        void elementeDefinieren()
        {
            // ZXing is initialised with the Application before the scanner is created. The
            // long-click menu on the number field later scans with this scanner.
            ZXing.Mobile.MobileBarcodeScanner.Initialize(Application);

            this.scanner = new ZXing.Mobile.MobileBarcodeScanner();


            // Each lookup uses an id from activity_zucht_VII. FindViewById returns null for an id
            // that the layout lacks.
            this.editTextTestDT = FindViewById<EditText>(Resource.Id.Zucht_editText_Date);
            this.editTextKombination = FindViewById<EditText>(Resource.Id.Zucht_editText_Kombination);
            this.editTextMutter = FindViewById<EditText>(Resource.Id.Zucht_editText_Mutter);
            this.editTextWurf = FindViewById<EditText>(Resource.Id.Zucht_editText_Wurf);
            this.editTextVKOhrmarke = FindViewById<EditText>(Resource.Id.Zucht_editText_VK);
            this.editTextBucht = FindViewById<EditText>(Resource.Id.Zucht_editText_Bucht);
            this.editTextGewicht = FindViewById<EditText>(Resource.Id.Zucht_editText_Gewicht);
            this.editTextZitzenLi = FindViewById<EditText>(Resource.Id.Zucht_editText_ZitzenLi);
            this.editTextZitzenRe = FindViewById<EditText>(Resource.Id.Zucht_editText_ZitzenRe);
            this.editTextStuelp = FindViewById<EditText>(Resource.Id.Zucht_editText_Stuelp);
            this.editTextAbgesch = FindViewById<EditText>(Resource.Id.Zucht_editText_Abgesch);
            this.editTextAlter = FindViewById<EditText>(Resource.Id.Zucht_editText_Alter);
            this.editTextLTZ = FindViewById<EditText>(Resource.Id.Zucht_editText_LTZ);
            this.editTextSP1 = FindViewById<EditText>(Resource.Id.Zucht_editText_Speck1);
            this.editTextSP2 = FindViewById<EditText>(Resource.Id.Zucht_editText_Speck2);
            this.editTextSP3 = FindViewById<EditText>(Resource.Id.Zucht_editText_Speck3);
            this.editTextVHS = FindViewById<EditText>(Resource.Id.Zucht_editText_VHS);
            this.editTextLBV = FindViewById<EditText>(Resource.Id.Zucht_editText_LBV);
            this.editTextHHS = FindViewById<EditText>(Resource.Id.Zucht_editText_HHS);
            this.editTextLBH = FindViewById<EditText>(Resource.Id.Zucht_editText_LBH);
            this.editTextBem = FindViewById<EditText>(Resource.Id.Zucht_editText_Bemu);
            this.editTextRah = FindViewById<EditText>(Resource.Id.Zucht_editText_Rah);
            
            textViewTestDT = FindViewById<TextView>(Resource.Id.Zucht_TextView_Date);
            textViewAlter = FindViewById<TextView>(Resource.Id.Zucht_TextView_Alter);
            textViewZuchtTech = FindViewById<TextView>(Resource.Id.Zucht_TextView_Techniker);
            textViewLTZ = FindViewById<TextView>(Resource.Id.Zucht_TextView_LTZ);
            textViewKombination = FindViewById<TextView>(Resource.Id.Zucht_TextView_Kombination);
            textViewMutter = FindViewById<TextView>(Resource.Id.Zucht_TextView_Mutter);
            textViewWurf = FindViewById<TextView>(Resource.Id.Zucht_TextView_Wurf);
            textViewVK = FindViewById<TextView>(Resource.Id.Zucht_TextView_VK);
            textViewBucht = FindViewById<TextView>(Resource.Id.Zucht_TextView_Bucht);
            textViewGewicht = FindViewById<TextView>(Resource.Id.Zucht_TextView_Gewicht);
            textViewZitzen = FindViewById<TextView>(Resource.Id.Zucht_TextView_Zitzen);
            textViewStuelp = FindViewById<TextView>(Resource.Id.Zucht_TextView_Stuelp);
            textViewAbgesch = FindViewById<TextView>(Resource.Id.Zucht_TextView_Abgesch);
            textViewAnomalie = FindViewById<TextView>(Resource.Id.Zucht_TextView_Anomalie);
            textViewSpeck = FindViewById<TextView>(Resource.Id.Zucht_TextView_Speck);
            textViewVHS = FindViewById<TextView>(Resource.Id.Zucht_TextView_VHS);
            textViewLBV = FindViewById<TextView>(Resource.Id.Zucht_TextView_LBV);
            textViewHHS = FindViewById<TextView>(Resource.Id.Zucht_TextView_HHS);
            textViewLBH = FindViewById<TextView>(Resource.Id.Zucht_TextView_LBH);
            textViewBem = FindViewById<TextView>(Resource.Id.Zucht_TextView_Bem);
            textViewRah = FindViewById<TextView>(Resource.Id.Zucht_TextView_Rah);

            this.buttonSave = FindViewById<Button>(Resource.Id.Zucht_button_Save);
            this.buttonKommentar = FindViewById<Button>(Resource.Id.Zucht_button_Kommentar);

            this.autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.Zucht_autoCompleteTextView_Ohrmarke);
            this.autoCompleteTextViewAnomalie = FindViewById<AutoCompleteTextView>(Resource.Id.Zucht_autoComplete_Anomalie);

            this.spinnerTierCodeArt = FindViewById<Spinner>(Resource.Id.Zucht_spinner_CodeArt);
            this.spinnerZuchtTech = FindViewById<Spinner>(Resource.Id.Zucht_spinner_Techniker);           
        }
        //------------------------------------------------------------------
        // events setzen
        //------------------------------------------------------------------
        void EventsSetzen()
        {
            // Choosing a code type reloads the animal number suggestions for that type and the
            // current testArt.
            this.spinnerTierCodeArt.ItemSelected += (sender, e) =>
            {
                Spinner _spinner = (Spinner)sender;

                // The condition is always true, so the adapter is replaced on every selection the
                // spinner reports, with or without focus.
                if (_spinner.HasFocus || true)
                {
                    String value = _spinner.GetItemAtPosition(e.Position).ToString();

                    // The empty third argument is passed through to getTierItem unchanged.
                    List<String> _text = ModelViewZucht.getTierItem(testArt, value, "");

                    ArrayAdapter arrayAdapter = new ArrayAdapter<String>(this, Resource.Layout.list_autocomplete, _text);
                    this.autoCompleteTextViewTierNr.Adapter = arrayAdapter;
                }
            };

            // Only acts when the number field already has focus. A tap on a filled field empties
            // it for a new entry, and a tap on an empty field opens the suggestion list.
            this.autoCompleteTextViewTierNr.Click += delegate
            {
                // 07.08.2020 fokus ist auf dem Tierfeld
                if (autoCompleteTextViewTierNr.HasFocus)
                {
                    if (this.autoCompleteTextViewTierNr.Text.Trim().Length > 0)
                    {
                        this.autoCompleteTextViewTierNr.Text = "";
                    }
                    else 
                    {
                        // Any exception from ShowDropDown is caught and discarded, so the tap just
                        // has no effect.
                        try 
                        {
                            this.autoCompleteTextViewTierNr.ShowDropDown();  // zeigt die vorgaben an
                        }
                        catch(Exception e)
                        {
                            String x = e.Message;
                        }
                    }
                }
            };

            // Weiter mit Return
            this.autoCompleteTextViewTierNr.KeyPress += (s, arg) => {
                // Keys are passed on to the field by default. Only the key-down of Enter is
                // consumed, so the line break never reaches the text.
                arg.Handled = false;
                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                {					// return pressed
                    // Looks up whatever was typed, together with the currently selected code type.
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());

                    arg.Handled = true;
                }
            };

            this.autoCompleteTextViewTierNr.ItemClick += (sender, e) => {
                // Picking a suggestion loads that animal at once. The field's text holds the
                // chosen entry at this point.
                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
            };


            this.autoCompleteTextViewTierNr.FocusChange += (sender, e) =>
            {
                if (this.autoCompleteTextViewTierNr.HasFocus)
                {
                }
                else
                {
                    // Leaving the field empty puts sTierNr back, which is the last number looked
                    // up or "0" before any lookup.
                    if (this.autoCompleteTextViewTierNr.Text.Trim().Length < 1)
                    {
                        this.autoCompleteTextViewTierNr.Text = sTierNr;
                    }
                }
            };

            this.autoCompleteTextViewTierNr.LongClick += (sender, e) =>
            {
                // A long press opens a one-item popup for scanning instead of typing the number.
                PopupMenu menu = new PopupMenu(this, autoCompleteTextViewTierNr);
                menu.Inflate(Resource.Menu.barcode_scannen_menu);
                // Setzen - Merkbild auswählen
                menu.Menu.FindItem(Resource.Id.barcode_scannen).SetTitle(ModelLocalize.GetString("F_Button_Scanner", ""));

                // Any item of the popup starts the scan. The handler awaits the scanner, so the UI
                // thread stays free while the camera runs.
                menu.MenuItemClick += async (s, arg) =>
                {
                    ZXing.Result _scanResult = await scanner.Scan(this.mobileBarcodeScanningOptions);
				    // A null result is ignored and leaves the fields unchanged.
				    if (_scanResult != null)
                    {
                       // Looks up the same code type spinner by id again and uses its current
                       // selection as the type.
                       var spinner = FindViewById<Spinner>(Resource.Id.Zucht_spinner_CodeArt);
                       setTierData(_scanResult.Text, spinner.SelectedItem.ToString());
                    }
               };
               menu.Show();
            };


            // Tapping the date field, or focus reaching it, opens the picker with id 0 in
            // OnCreateDialog.
            this.editTextTestDT.Click += delegate {
                ShowDialog(0);
            };

            this.editTextTestDT.FocusChange += (sender, e) => 
            {
                if (this.editTextTestDT.HasFocus)
                {
                    ShowDialog(0);
                }
            };

            this.buttonSave.Click += delegate 
            {
                // Focus moves to the save button before saving, so the field being edited loses
                // focus before its text is read.
                this.buttonSave.RequestFocusFromTouch();
                this.DatenSpeichern();
                // Afterwards, focus returns to the number field and the keyboard is forced open
                // for the next animal.
                autoCompleteTextViewTierNr.RequestFocusFromTouch();

                InputMethodManager inputMethodManager = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                inputMethodManager.ShowSoftInput(this.CurrentFocus, ShowFlags.Forced);
            };

            this.buttonKommentar.Click += delegate 
            {
                // Passes the animal number and this screen's Kommentar dictionary to the comment
                // screen through static fields. DatenSpeichern reads Zucht.Kommentar back, so
                // changes made there reach the save.
                ZuchtKommentar.sTierNr = sTierNr;
                Zucht.Kommentar = Kommentar;
                StartActivity(typeof(ZuchtKommentar));
            };

            // These fifteen fields share EventKeyPress, which drives the Enter and length-based
            // focus order. editTextBucht has no handler and is outside that order.
            this.editTextVKOhrmarke.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextGewicht.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextZitzenLi.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextZitzenRe.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextStuelp.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextAbgesch.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextSP1.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextSP2.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextSP3.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextLBV.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextVHS.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextHHS.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextLBH.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextRah.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };
            this.editTextBem.KeyPress += (s, arg) => {
                this.EventKeyPress(s, arg);
            };

            // Same tap behaviour as the number field: a tap on a filled field empties it, and a
            // tap on an empty one shows the anomaly texts. Exceptions from ShowDropDown are
            // swallowed.
            this.autoCompleteTextViewAnomalie.Click += (sender, e) => {

                if (autoCompleteTextViewAnomalie.HasFocus)
                {
                    if (autoCompleteTextViewAnomalie.Text.Trim().Length > 0)
                    {
                        autoCompleteTextViewAnomalie.Text = "";
                    }
                    else
                    {
                        try
                        {
                            this.autoCompleteTextViewAnomalie.ShowDropDown();
                        }
                        catch
                        {

                        }
                    }
                }
            };
            this.autoCompleteTextViewAnomalie.ItemClick += (sender, e) => {
            };


            // Any selection the spinner reports for the technician moves focus to the VK ear tag
            // field. setTierData opens this spinner when no technician is chosen yet.
            this.spinnerZuchtTech.ItemSelected += (e, f) =>
            {
                this.editTextVKOhrmarke.RequestFocus();
            };

            // Bei Änderung von Gewicht muss das Lebenslage gereichnet werden
            this.editTextGewicht.AfterTextChanged += (sender, e) =>
            {
                if (this.editTextGewicht.Text.Length > 0)
                {
                    int i = 0;                
   
                    if (int.TryParse(this.editTextGewicht.Text, out i))
                    {
                        this.editTextLTZ.Text = Convert.ToString(Convert.ToInt16(Convert.ToDouble(this.editTextGewicht.Text) / Convert.ToDouble(this.editTextAlter.Text) * 1000));
                    }
                    else
                    {
                        this.editTextLTZ.Text = "";
                    }
                }
                else
                {
                    this.editTextLTZ.Text = "";
                }
            };
        }
        //------------------------------------------------------------------
        //
        //------------------------------------------------------------------
        private void EventKeyPress(Object sender, View.KeyEventArgs e)
        {
            // NumLock returns at once without touching Handled.
            if (e.KeyCode == Keycode.NumLock)
            {
                return;
            }
            // Only key-down events do anything. Key-up events pass through untouched.
            if (e.Event.Action == KeyEventActions.Down)
            {

                // Enter is consumed so it only moves focus and never edits the field. All other
                // keys reach the field.
                if (e.KeyCode == Keycode.Enter)       // end of button is returnkey
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }

                // Back pressed inside a data field asks the same question as OnBackPressed and
                // clears ModelViewZucht._Tiere as well.
                if (e.KeyCode == Keycode.Back)      // Zurück
                {
                    if (this.autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled)
                    {
                        MessageBox.showMessage(this,
                            ModelLocalize.GetString("F_Belegen_Daten_Hinweis",""),
                            ModelLocalize.GetString("F_Belegen_Daten_Close",""),
                            ModelLocalize.GetString("F_Button_Ja",""),
                            delegate
                            {
                                ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                                base.Finish();
                            },
                            ModelLocalize.GetString("F_Button_Nein",""),
                            delegate { });
                    }
                    else
                    {
                        ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                        base.Finish();
                    }
                }
         
                // Only one branch runs per key-down, chosen by whichever field has focus. The VK
                // ear tag advances only on Enter.
                if (this.editTextVKOhrmarke.HasFocus && e.KeyCode == Keycode.Enter)
                {
                    editTextGewicht.RequestFocus();
                }
                else if (editTextGewicht.HasFocus)
                {
                    // The weight advances on Enter, or once its trimmed text is exactly two
                    // characters long when a key-down arrives; e.g. with "28" entered, the next
                    // key-down moves focus to the left teat count.
                    if (editTextGewicht.Text.Trim().Length == 2 || e.KeyCode == Keycode.Enter)
                    {
                        editTextZitzenLi.RequestFocus();
                    }
                }
                else if (editTextZitzenLi.HasFocus)
                {
                    // Both teat counts, like the three Speck fields below, advance on Enter or
                    // once they hold exactly one character.
                    if (editTextZitzenLi.Text.Trim().Length == 1 || e.KeyCode == Keycode.Enter)
                    {
                        editTextZitzenRe.RequestFocus();
                    }
                }
                else if (editTextZitzenRe.HasFocus)
                {
                    if (editTextZitzenRe.Text.Trim().Length == 1 || e.KeyCode == Keycode.Enter)
                    {
                        editTextStuelp.RequestFocus();
                    }
                }
                else if (editTextStuelp.HasFocus)
                {
                    // These fields, down to Rah, advance on Enter or on any key-down while they
                    // are still empty after trimming.
                    if (editTextStuelp.Text.Trim().Length == 0 || e.KeyCode == Keycode.Enter)
                    {
                        editTextAbgesch.RequestFocus();
                    }
                }
                else if (editTextAbgesch.HasFocus)
                {
                    if (editTextAbgesch.Text.Trim().Length == 0 || e.KeyCode == Keycode.Enter)
                    {
                        editTextSP1.RequestFocus();
                    }
                }
                else if (editTextSP1.HasFocus)
                {
                    if (editTextSP1.Text.Trim().Length == 1 || e.KeyCode == Keycode.Enter)
                    {
                        editTextSP2.RequestFocus();
                    }
                }
                else if (editTextSP2.HasFocus)
                {
                    if (editTextSP2.Text.Trim().Length == 1 || e.KeyCode == Keycode.Enter)
                    {
                        editTextSP3.RequestFocus();
                    }
                }
                else if (editTextSP3.HasFocus)
                {
                    if (editTextSP3.Text.Trim().Length == 1 || e.KeyCode == Keycode.Enter)
                    {
                        editTextVHS.RequestFocus();
                    }
                }
                else if (editTextVHS.HasFocus)
                {
                    if (editTextVHS.Text.Trim().Length == 0 || e.KeyCode == Keycode.Enter)
                    {
                        editTextLBV.RequestFocus();
                    }
                }
                else if (editTextLBV.HasFocus)
                {
                    if (editTextLBV.Text.Trim().Length == 0 || e.KeyCode == Keycode.Enter)
                    {
                        editTextHHS.RequestFocus();
                    }
                }
                else if (editTextHHS.HasFocus)
                {
                    if (editTextHHS.Text.Trim().Length == 0 || e.KeyCode == Keycode.Enter)
                    {
                        editTextLBH.RequestFocus();
                    }
                }
                else if (editTextLBH.HasFocus)
                {
                    if (editTextLBH.Text.Trim().Length == 0 || e.KeyCode == Keycode.Enter)
                    {
                        editTextBem.RequestFocus();
                    }
                }
                else if (editTextBem.HasFocus)
                {
                    if (editTextBem.Text.Trim().Length == 0 || e.KeyCode == Keycode.Enter)
                    {
                        editTextRah.RequestFocus();
                    }
                }
                else if (editTextRah.HasFocus)
                {
                    // The last field of the order hides the keyboard for the focused field and
                    // hands focus to the save button, so the next Enter or tap saves.
                    if (editTextRah.Text.Trim().Length == 0 || e.KeyCode == Keycode.Enter)
                    {
                        // vom Tastenfeld
                        InputMethodManager imm = (InputMethodManager)this.GetSystemService(InputMethodService);
                        // bei aktuellen fokus
                        imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.None);

                        // dann gleich butten setzen
                        this.buttonSave.RequestFocus();
                    }
                }
            }
        }
        //------------------------------------------------------------------
        // Speichere die Daten
        //------------------------------------------------------------------
        private void DatenSpeichern()
        {
            // Field texts are copied into the shared dictionaries as they are. Only the anomaly
            // and the technician are turned into codes.
            Tier["Gewicht"] = editTextGewicht.Text;
            Tier["ZitzenL"] = editTextZitzenLi.Text;
            Tier["ZitzenR"] = editTextZitzenRe.Text;
            Tier["Stülp"] = editTextStuelp.Text;
            Tier["Abgesch"] = editTextAbgesch.Text;
            Tier["VKOhrm"] = editTextVKOhrmarke.Text;
            Tier["Bucht"] = editTextBucht.Text;

            Linear["SP1"] = editTextSP1.Text;
            Linear["SP2"] = editTextSP2.Text;
            Linear["SP3"] = editTextSP3.Text;
            Linear["VHS"] = editTextVHS.Text;
            Linear["LBV"] = editTextLBV.Text;
            Linear["HHS"] = editTextHHS.Text;
            Linear["LBH"] = editTextLBH.Text;
            Linear["Bem"] = editTextBem.Text;
            Linear["Rah"] = editTextRah.Text;

            // Takes the dictionary the comment screen may have edited and then stores the anomaly
            // text as its code from list A_01.
            Kommentar = Zucht.Kommentar;
            Kommentar["Anomalie"] = Codes.TextToCode(autoCompleteTextViewAnomalie.Text, "A_01");

            
            // The technician's display text becomes a code from list T_03. Test date and
            // technician stay on the model, where ComboBoxen_fuellen and Init read them to preset
            // the screen.
            _ModelZucht.Zuchttechniker = Codes.TextToCode(spinnerZuchtTech.SelectedItem.ToString(), "T_03");
            _ModelZucht.Testdatum = editTextTestDT.Text;

            // A VK ear tag cannot be saved together with a failure code (Ausfall1 or Ausfall2).
            // Kommentar must contain both keys, or the indexer throws KeyNotFoundException.
            if (Tier["VKOhrm"].Trim().Length > 0 && ((Kommentar["Ausfall1"].Trim().Length > 0 || Kommentar["Ausfall2"].Trim().Length > 0)))
            {
                MessageBox.showMessage(this,  "Fehler", "Es ist eine VK-Ohrmarke und ein Ausfallcode eingetragen. Soll die VK-Ohrmarke gelöscht werden und der Datensatz gespeichert werden?", "Ja",
                delegate
                {
                    // lösche VK-Ohrmarke 
                    Tier["VKOhrm"] = "";
                    // On Yes the ear tag is cleared and the record is saved in "Basis" mode. On No
                    // nothing is saved and every entry stays for correction.
                    if (!_ModelZucht.vorgaengeEintragen(this.DSaId, Tier, Linear, Kommentar, testArt == "vorab" ? "3" : "1", "Basis"))
                    {
                        // On failure the model's ErrorMessage is shown and the fields keep their
                        // values, so the user can retry.
                        MessageBox.showMessage(this, "Fehler", this._ModelZucht.ErrorMessage, "OK", delegate { });
                    }
                    else
                    {
                        // After a successful save the form is cleared and locked, and focus
                        // returns to the number field for the next animal.
                        this.felderLeeren();
                        this.felderDisablen();
                        autoCompleteTextViewTierNr.RequestFocus();
                        MessageBox.showSave(this);
                    }
                },
                "Nein",
                delegate {}
                );
            }
            else
            {
                // With no conflict the record is saved in "minimal" mode. The status argument is
                // "3" in vorab mode and "1" otherwise.
                if (!_ModelZucht.vorgaengeEintragen(this.DSaId, Tier, Linear, Kommentar, testArt == "vorab" ? "3" : "1", "minimal"))
                {
                    MessageBox.showMessage(this, "Fehler", this._ModelZucht.ErrorMessage, "OK", delegate { });
                }
                else
                {
                    this.felderLeeren();
                    this.felderDisablen();
                    autoCompleteTextViewTierNr.RequestFocus();
                    MessageBox.showSave(this);
                }
            }            
        }
        //------------------------------------------------------------------
        //
        //------------------------------------------------------------------
        private void ComboBoxen_fuellen()
        {
            // Uses the model's stored test date when there is one, otherwise today. Both are shown
            // in the short date pattern that OnCreateDialog parses back.
            if (_ModelZucht.Testdatum.Trim().Length > 0)
            {
                testDT = Convert.ToDateTime(_ModelZucht.Testdatum);
                editTextTestDT.Text = testDT.ToString("d");
            }
            else 
            {
                testDT = DateTime.Today;
                editTextTestDT.Text = testDT.ToString("d");
            }
            
            // The code type list comes from SpinnerData.getTierCodeArtZucht. Selecting an entry
            // fills the number suggestions through the ItemSelected handler.
            var adapter = new ArrayAdapter<String>(this, Resource.Layout.spinner_inset, syteVex.Klassen.SpinnerData.getTierCodeArtZucht());
            adapter.SetDropDownViewResource(Resource.Layout.list_autocomplete);
            spinnerTierCodeArt.Adapter = adapter;

            List<string> Technikliste = ModelViewZucht.getText("T_03", false);
            // An empty first entry lets "no technician" be the selection. setTierData checks for
            // it and opens the spinner instead of jumping to the VK field.
            Technikliste.Insert(0, "");
            var adapter1 = new ArrayAdapter<String>(this, Resource.Layout.spinner_inset, Technikliste);

            adapter1.SetDropDownViewResource(Resource.Layout.list_autocomplete);
            spinnerZuchtTech.Adapter = adapter1;

           
            if (_ModelZucht.Zuchttechniker.Trim().Length > 0)
            {
                // getSelectedPosition finds the stored technician's position in the spinner, so
                // the technician carries over.
                spinnerZuchtTech.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerZuchtTech, _ModelZucht.Zuchttechniker));
            }


            // Anomalie prüfen
            List<string> AnomalieList = ModelViewZucht.getText("A_01", false);

            // Anomaly suggestions are the texts of list A_01. DatenSpeichern turns the chosen text
            // back into its code.
            ArrayAdapter arrayAdapter1 = new ArrayAdapter<String>(this, Resource.Layout.list_autocomplete, AnomalieList);
            autoCompleteTextViewAnomalie.Adapter = arrayAdapter1;

            // Weiter mit Return
            this.autoCompleteTextViewAnomalie.KeyPress += (s, arg) =>
            {
                // Enter is always consumed. A number typed into the field is replaced by its A_01
                // text, and focus jumps to save with the keyboard hidden.
                arg.Handled = false;
                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)     // return pressed
                {
                    // Anomalie in den Code überführen
                    int iCode;

                    // Text that is not an integer, such as a picked suggestion, stays as typed and
                    // focus does not move.
                    if (Int32.TryParse(this.autoCompleteTextViewAnomalie.Text, out iCode))
                    {
                        String sText = Codes.CodeToText(iCode.ToString(), "A_01");
                        autoCompleteTextViewAnomalie.Text = sText;

                        // vom Tastenfeld
                        InputMethodManager imm = (InputMethodManager)this.GetSystemService(InputMethodService);
                        // bei aktuellen fokus
                        imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.None);

                        // dann gleich butten setzen
                        this.buttonSave.RequestFocus();
                    }

                    arg.Handled = true;
                }
            };
        }
        //------------------------------------------------------------------
        // hole die Tierdaten
        //------------------------------------------------------------------
        private void setTierData(String tierId, String typId)
        {
            // Tier here is the syteVex.Klassen.Tier class, written out in full because the static
            // Tier dictionary field would otherwise be meant. The normalised number is used for
            // everything below.
            tierId = syteVex.Klassen.Tier.getTierId(tierId);
            sTierNr = tierId;
            this.Title = sTitel + " " + typId + " " + sTierNr;
            // An empty id means no record for this number and type, which leads to the notice at
            // the end. A record found flows through the checks into the fields.
            DSaId = ModelViewZucht.getDsaId(tierId, typId, ref doppelteIdent);

            if (DSaId.Trim().Length > 0)
            {
                // Writes the normalised number back, so the field shows what was actually looked
                // up.
                this.autoCompleteTextViewTierNr.Text = tierId;
                
                // 25.08.2020 Wenn im Vorabmodus und schon durch die Leistung geprüft wird Meldung ausgeben und abbrechen
                if (Zucht_VII.testArt == "vorab" && this._ModelZucht.vorAbTest(this.DSaId))
                {
                    // A failed mode check clears and locks the form and stops the load. DSaId
                    // still holds the rejected id.
                    MessageBox.showMessage(this, "Fehler", this._ModelZucht.ErrorMessage, "OK", delegate { });
                    felderLeeren();
                    felderDisablen();
                    return; // Abbruch
                }
                else if (Zucht_VII.testArt == "regulär" && this._ModelZucht.regulaerTest(this.DSaId))     // Wenn im regulärer Modus und kein regulärer Test möglich
                {
                    MessageBox.showMessage(this, "Fehler", this._ModelZucht.ErrorMessage, "OK", delegate { });
                    felderLeeren();
                    felderDisablen();
                    return; // Abbruch
                }

                // Tier prüfen ob es regulär getestet werden kann wenn nicht kommt die meldug als Hinweis und ist direkt weiter

                if (!this._ModelZucht.tierTesten(this.DSaId))
                {
                    MessageBox.showMessage(this, "Hinweis", this._ModelZucht.ErrorMessage, "OK", delegate { });
                }
                // getTierDaten may replace the three dictionaries through ref and returns the
                // animal's master data. Sharing Kommentar with Zucht.Kommentar lets the comment
                // screen and DatenSpeichern work on the same dictionary.
                valtedor_AfETier _tier = ModelViewZucht.getTierDaten(this.DSaId, ref Tier, ref Linear, ref Kommentar);
                Zucht.Kommentar = Kommentar;

                // The combination is shown as the two Herk values joined by "x". The litter date's
                // string form is parsed back to compute the age.
                this.editTextKombination.Text = _tier.HerkV.ToString() + "x" + _tier.HerkM.ToString();
                this.editTextMutter.Text = _tier.MutterId;
                this.editTextWurf.Text = _tier.WurfDat.ToString();
                // Age in days from the test date and the litter date; the litter date is parsed
                // back from the text set just above. It comes before the weight, from which LTZ is derived.
                this.editTextAlter.Text = Convert.ToString(ModelViewZucht.getTestAlter(Convert.ToDateTime(editTextTestDT.Text), Convert.ToDateTime(editTextWurf.Text)));

                // Setting the weight fires its AfterTextChanged handler, which fills LTZ from the
                // age that was set just before.
                this.editTextVKOhrmarke.Text = Tier["VKOhrm"];
                this.editTextBucht.Text = Tier["Bucht"];
                this.editTextGewicht.Text = Tier["Gewicht"];
                this.editTextZitzenLi.Text = Tier["ZitzenL"];
                this.editTextZitzenRe.Text = Tier["ZitzenR"];
                this.editTextStuelp.Text = Tier["Stülp"];
                this.editTextAbgesch.Text = Tier["Abgesch"];

                this.editTextSP1.Text = Linear["SP1"];
                this.editTextSP2.Text = Linear["SP2"];
                this.editTextSP3.Text = Linear["SP3"];
                this.editTextVHS.Text = Linear["VHS"];
                this.editTextLBV.Text = Linear["LBV"];
                this.editTextHHS.Text = Linear["HHS"];
                this.editTextLBH.Text = Linear["LBH"];
                this.editTextBem.Text = Linear["Bem"]; 
                this.editTextRah.Text = Linear["Rah"];
                
                // The stored anomaly code is shown as its A_01 text.
                this.autoCompleteTextViewAnomalie.Text = Codes.CodeToText(Kommentar["Anomalie"].ToString(), "A_01");

                // Disabling everything first and then enabling only the data fields keeps
                // Kombination, Mutter and Wurf read-only.
                felderDisablen();
                felderEnablenDaten();

                // wenn der Techniker schon gesetzt ist kommt man direkt in VK-Ohrmarken Feld
                if (spinnerZuchtTech.SelectedItem.ToString().Trim().Length > 0)
                {
                    editTextVKOhrmarke.RequestFocus();
                }
                else
                {
                    spinnerZuchtTech.RequestFocusFromTouch();
                    spinnerZuchtTech.PerformClick();  // im den spinner as Return zu bekommen
                }
            }
            else  //30.07.
            {
                // When no record is found, a notice names the type and the number. The form is
                // left as it was.
                new AlertDialog.Builder(this)
                .SetPositiveButton(ModelLocalize.GetString("F_b_OK", ""), delegate
                {
                })
                .SetMessage(String.Format(ModelLocalize.GetString("F_Tierinfo_KeinTierGefunden", ""), typId, tierId)).Show();  // 30.07.2020
            }
        }
        //------------------------------------------------------------------
        // initialisieren
        //------------------------------------------------------------------
        private void Init()
        {
            // Data fields and the save and comment buttons stay locked until setTierData loads an
            // animal. The number field, spinners and date stay usable.
            felderDisablen();
            if (_ModelZucht.Zuchttechniker.Trim().Length > 0)
            {
                spinnerZuchtTech.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerZuchtTech, _ModelZucht.Zuchttechniker));
            }
            if (_ModelZucht.Testdatum.Trim().Length > 0)
            {
                // Puts the stored date text in as it is, replacing the short date form that
                // ComboBoxen_fuellen wrote.
                editTextTestDT.Text = _ModelZucht.Testdatum;
            }
            // fokus ist auf dem Tierfeld
            autoCompleteTextViewTierNr.RequestFocusFromTouch();
        }
        //------------------------------------------------------------------
        //
        //------------------------------------------------------------------
        public void felderEnablenDaten()
        {
            // Enables only the fields the user records; Kombination, Mutter and Wurf are left off,
            // unlike felderEnablen.
            this.editTextGewicht.Enabled = true;
            this.editTextZitzenLi.Enabled = true;
            this.editTextZitzenRe.Enabled = true;
            this.editTextStuelp.Enabled = true;
            this.editTextAbgesch.Enabled = true;
            this.editTextBucht.Enabled = true;

            this.editTextSP1.Enabled = true;
            this.editTextSP2.Enabled = true;
            this.editTextSP3.Enabled = true;
            this.editTextVHS.Enabled = true;
            this.editTextLBV.Enabled = true;
            this.editTextHHS.Enabled = true;
            this.editTextLBH.Enabled = true;
            this.editTextBem.Enabled = true;
            this.editTextRah.Enabled = true;

            this.editTextVKOhrmarke.Enabled = true;
            this.editTextBucht.Enabled = true;
            this.buttonSave.Enabled = true;
            this.buttonKommentar.Enabled = true;
            this.autoCompleteTextViewAnomalie.Enabled = true;
        }
        //------------------------------------------------------------------
        //
        //------------------------------------------------------------------
        public override void felderDisablen() 
        {
            // Turning off the save button also ends the state in which leaving the screen asks for
            // confirmation.
            this.editTextKombination.Enabled = false;
            this.editTextMutter.Enabled = false;
            this.editTextWurf.Enabled = false;
            this.editTextVKOhrmarke.Enabled = false;
            this.editTextBucht.Enabled = false;
            this.editTextGewicht.Enabled = false;
            this.editTextZitzenLi.Enabled = false;
            this.editTextZitzenRe.Enabled = false;
            this.editTextStuelp.Enabled = false;
            this.editTextAbgesch.Enabled = false;
            this.editTextSP1.Enabled = false;
            this.editTextSP2.Enabled = false;
            this.editTextSP3.Enabled = false;
            this.editTextVHS.Enabled = false;
            this.editTextLBV.Enabled = false;
            this.editTextHHS.Enabled = false;
            this.editTextLBH.Enabled = false;
            this.editTextBem.Enabled = false;
            this.editTextRah.Enabled = false;
            this.buttonSave.Enabled = false;
            this.buttonKommentar.Enabled = false;
            this.autoCompleteTextViewAnomalie.Enabled = false;
        }
        public override void felderEnablen()
        {
            // Enables every data control, including the read-only master data fields that
            // felderEnablenDaten leaves disabled.
            this.editTextKombination.Enabled = true;
            this.editTextMutter.Enabled = true;
            this.editTextWurf.Enabled = true;
            this.editTextVKOhrmarke.Enabled = true;
            this.editTextBucht.Enabled = true;
            this.editTextGewicht.Enabled = true;
            this.editTextZitzenLi.Enabled = true;
            this.editTextZitzenRe.Enabled = true;
            this.editTextStuelp.Enabled = true;
            this.editTextAbgesch.Enabled = true;
            this.editTextSP1.Enabled = true;
            this.editTextSP2.Enabled = true;
            this.editTextSP3.Enabled = true;
            this.editTextVHS.Enabled = true;
            this.editTextLBV.Enabled = true;
            this.editTextHHS.Enabled = true;
            this.editTextLBH.Enabled = true;
            this.editTextBem.Enabled = true;
            this.editTextRah.Enabled = true;
            this.buttonSave.Enabled = true;
            this.buttonKommentar.Enabled = true;
            this.autoCompleteTextViewAnomalie.Enabled = true;
        }
        //------------------------------------------------------------------
        //
        //------------------------------------------------------------------
        public override void felderLeeren() 
        {
            // Clearing the weight also empties LTZ through its AfterTextChanged handler. Bucht,
            // Alter and the test date stay until the next load overwrites them.
            this.autoCompleteTextViewTierNr.Text = "";
            this.autoCompleteTextViewAnomalie.Text = "";
            this.editTextKombination.Text = "";
            this.editTextMutter.Text = "";
            this.editTextWurf.Text = "";
            this.editTextVKOhrmarke.Text = "";
            this.editTextGewicht.Text = "";
            this.editTextZitzenLi.Text = "";
            this.editTextZitzenRe.Text = "";
            this.editTextStuelp.Text = "";
            this.editTextAbgesch.Text = "";
            this.editTextSP1.Text = "";
            this.editTextSP2.Text = "";
            this.editTextSP3.Text = "";
            this.editTextVHS.Text = "";
            this.editTextLBV.Text = "";
            this.editTextHHS.Text = "";
            this.editTextLBH.Text = "";
            this.editTextBem.Text = "";
            this.editTextRah.Text = "";
            // Points the static dictionaries back at ModelZucht's, dropping any dictionaries that
            // getTierDaten swapped in. Zucht.Kommentar is not reset here.
            Linear = ModelZucht.Linear;
            Kommentar = ModelZucht.Kommentar;
            Tier = ModelZucht.Tier;
            this.Title = sTitel;
            // fokus ist auf dem Tierfeld
            autoCompleteTextViewTierNr.RequestFocusFromTouch();
        }
        //------------------------------------------------------------------
        //
        //------------------------------------------------------------------
        public override void toolbarSaveClick()
        {
            // The toolbar save runs the save button's click handler, with the same focus and
            // keyboard steps around DatenSpeichern.
            this.buttonSave.CallOnClick();
        }
        //------------------------------------------------------------------
        // destructor löscht die liste der Ident, soll wieder leer sein
        //------------------------------------------------------------------
        ~Zucht_VII()
        {
            // Runs when the garbage collector finalises the instance, at no fixed time after the
            // activity closes, and again empties the shared ModelViewZucht._Tiere.
            ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
        }
    }
}
