/*
 * Runs an Android data-entry screen that records one breeding test per animal, with body, teat and
 * linear scores and failure codes. OnCreate resolves the views, sets the labels and handlers,
 * fills the spinners and suggestion lists, then disables every data field and focuses the animal
 * number. Typing, picking or scanning an animal number calls setTierData, which resolves a record
 * id and runs the checks for the current test type. It then copies stored values from the shared
 * static Tier, Linear and Kommentar dictionaries into the fields and enables them. EventKeyPress
 * moves focus through a fixed field order once a field reaches its expected length or Enter is
 * pressed. Saving writes the fields back into those dictionaries, hands them to ModelZucht, and on
 * success clears and disables the form for the next animal.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using System.Data;
using System.Xml.Serialization;
using syteVex.Klassen;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using syteVex.Model;
using syteVex.ModelView;
using syteVex.DatenModel;

namespace syteVex.Droid
{
    /// <summary>
    /// Registered as a non-exported activity fixed to portrait, so it can only be started from
    /// inside the app.
    /// </summary>
    [Activity(Label = "Zucht_BZB", ScreenOrientation = ScreenOrientation.Portrait, Exported = false)]

    public class Zucht_BZB : BaseActivity
    {
        /// <summary>
        /// Enabled only while a record is loaded. OnBackPressed and the Back key branch of
        /// EventKeyPress use its state, together with a non-empty animal number, to decide whether
        /// to ask before closing.
        /// </summary>
        Button buttonSave;

        /// <summary>
        /// Kombination, Mutter, Wurf, Ident and ManaOhrm are filled by setTierData and never
        /// enabled by felderEnablenDaten. Alter and LTZ are computed from the test date, litter
        /// date and weight, and no method in this class disables them.
        /// </summary>
        EditText editTextKombination, editTextTestDT, editTextMutter, editTextWurf, editTextVKOhrmarke, editTextBucht, editTextGewicht,
            editTextZitzenLi, editTextZitzenRe, editTextZitzenVdN, editTextStuelp, editTextAbgesch, editTextLTZ, editTextAlter, editTextBemerkung, editTextIdent, editTextManaOhrm;

        /// <summary>
        /// The animal number field drives loading. The other four fields show code tables as text
        /// suggestions and turn numeric codes into their text when focus leaves or Enter is
        /// pressed.
        /// </summary>
        AutoCompleteTextView autoCompleteTextViewTierNr,
            autoCompleteTextViewAnomalie, autoCompleteTextViewAusfall1, autoCompleteTextViewAusfall2, autoCompleteTextViewAusfallKommentar;

        /// <summary>
        /// Linear scoring fields. Several of them are stored under keys that differ from the field
        /// name, for example VSt as "VHS", VLB as "LBV", HSt as "HHS", HLB as "LBH" and HKu as
        /// "HKh". DatenSpeichern and setTierData must use the same mapping.
        /// </summary>
        EditText editTextSP1, editTextSP2, editTextSP3, editTextGD2, editTextVSt, editTextVFe, editTextVLB, editTextHSt, editTextHFe, editTextHLB, editTextBemS, editTextBemR, editTextRahH, editTextRahL, editTextHKu, editTextHKl;

        /// <summary>
        /// spinnerTierCodeArt selects the animal number type, which filters the suggestions and is
        /// passed to getDsaId. spinnerZuchtTech holds the technician list with an empty first
        /// entry.
        /// </summary>
        Spinner spinnerTierCodeArt, spinnerZuchtTech;

        TextView textViewTestDT, textViewAlter, textViewZuchtTech, textViewLTZ, textViewKombination, textViewMutter, textViewWurf, textViewVK, textViewBucht, textViewGewicht,
            textViewZitzen, textViewStuelp, textViewAbgesch, textViewAnomalie, textViewVorn, textViewHinten, textViewBem, textViewRah, textViewSpeck,
            textViewAusfall1, textViewAusfall2, textViewAusfallKom, textViewBemerkung, textViewAnzahlTiere, textViewIdent, textViewManaOhrm;

        /// <summary>
        /// testDT holds the currently shown test date. It is set from the model or today in
        /// ComboBoxen_fuellen, read back from the text in OnCreateDialog and replaced in OnDateSet.
        /// </summary>
        DateTime date, testDT;

        /// <summary>
        /// sTierNr is the last resolved animal number and starts as "0"; the animal field falls
        /// back to it when it loses focus empty. DSaId is the record id from getDsaId that is
        /// passed to the checks and to vorgaengeEintragen.
        /// </summary>
        string sTierNr = "0", DSaId = "0";
        /// <summary>
        /// Static, so its value when OnCreate runs decides the title suffix, the mode given to
        /// ModelZucht and which pre-check setTierData runs. "vorab" also makes DatenSpeichern save
        /// with type "3" instead of "1".
        /// </summary>
        public static string testArt = "regulär";
        /// <summary>
        /// These three dictionaries start as the same instances ModelZucht exposes. getTierDaten
        /// receives them by ref and may replace them, and felderLeeren points them back at
        /// ModelZucht's. Reading them with the indexer throws KeyNotFoundException for a key that
        /// is not present.
        /// </summary>
        public static Dictionary<string, string> Kommentar = ModelZucht.Kommentar;
        public static Dictionary<string, string> Linear = ModelZucht.Linear;
        private static Dictionary<string, string> Tier = ModelZucht.Tier;

        /// <summary>
        /// Base title. OnCreate appends testArt once, and setTierData shows it followed by the type
        /// and animal number.
        /// </summary>
        string sTitel = "El-Test BZB ";

        /// <summary>
        /// Created in OnCreate before ComboBoxen_fuellen and Init, which read its Testdatum and
        /// Zuchttechniker. It also supplies the animal count, the test checks, ErrorMessage and the
        /// save call.
        /// </summary>
        private ModelZucht _ModelZucht;
        /// <summary>
        /// Set by getDsaId through ref. When true, setTierData paints the ident field red.
        /// </summary>
        bool doppelteIdent = false;

        /// <summary>
        /// The order of calls matters. The layout must be set before FindViewById,
        /// elementeDefinieren must fill the view fields before anything dereferences them, and
        /// ComboBoxen_fuellen must attach the technician adapter before Init selects an entry in
        /// it.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.BZB);
            // sTitel is an instance field, so a new activity instance starts from the base text
            // and gets the suffix only once.
            sTitel += testArt;
            Title = sTitel;

            _ModelZucht = new ModelZucht(testArt);


            elementeDefinieren();
            BeschriftungSetzen();
            EventsSetzen();

            ComboBoxen_fuellen();

            Init();
            anzahlTiereAktualisieren();

            // Boolean.Parse accepts only "true" or "false" (case-insensitive) and throws on any
            // other setting value. The same parse runs again in EventFocusChange and
            // EventKeyPress.
            if (Boolean.Parse(Settings.ExterneTastatur))
            {
                var inputMethodManager = (InputMethodManager)GetSystemService(InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
            }

            setOrientation();
        }

        /// <summary>
        /// Disables the menu entry at index toolbarZucht each time the options menu is prepared,
        /// before the base class does its own preparation.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            menu.GetItem(toolbarZucht).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Dialog id 0 is the test date picker, opened by ShowDialog(0) from the date field. It
        /// starts at the date currently in the field. Month is reduced by one because
        /// DatePickerDialog counts months from zero, so 15 March is passed as (year, 2, 15).
        /// Android keeps managed dialogs once created, so this runs on the first ShowDialog(0).
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case 0:
                    testDT = Convert.ToDateTime(editTextTestDT.Text);
                    return new DatePickerDialog(this, OnDateSet, testDT.Year, (testDT.Month - 1), testDT.Day);
            }
            return null;
        }

        /// <summary>
        /// Writes the date in the short "d" format of the current culture, which Convert.ToDateTime
        /// reads back in the same culture. Age is recalculated only when a litter date is already
        /// present, that is, when a record has been loaded.
        /// </summary>
        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            testDT = e.Date;
            editTextTestDT.Text = testDT.ToString("d");

            if (editTextWurf.Text.Trim().Length > 0)
            {
                editTextAlter.Text = ModelViewZucht.getTestAlter(Convert.ToDateTime(editTextTestDT.Text), Convert.ToDateTime(editTextWurf.Text)).ToString();
            }
        }

        /// <summary>
        /// With an animal number entered and the save button enabled, a record is loaded and
        /// unsaved, so the user must confirm. "Nein" does nothing and the screen stays open. Either
        /// way, leaving resets ModelViewZucht._Tiere to an empty dictionary. EventKeyPress repeats
        /// this logic for the Back key.
        /// </summary>
        public override void OnBackPressed()
        {
            if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled)
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Belegen_Daten_Hinweis", ""), ModelLocalize.GetString("F_Belegen_Daten_Close", ""), ModelLocalize.GetString("F_Button_Ja", "")
                , (sender, args) => { ModelViewZucht._Tiere = new Dictionary<string, List<string>>(); Finish(); }, ModelLocalize.GetString("F_Button_Nein", ""), (sender, args) => { });
            }
            else
            {
                ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                Finish();
            }
        }

        /// <summary>
        /// Every label and hint comes from ModelLocalize with an empty default. Ident and ManaOhrm
        /// are the only labels set to fixed text.
        /// </summary>
        private void BeschriftungSetzen()
        {
            textViewTestDT.Text = ModelLocalize.GetString("F_Zucht_Testdatum", "");// Testdatum;
            textViewAlter.Text = ModelLocalize.GetString("F_Zucht_Alter", "");// Alter;
            textViewZuchtTech.Text = ModelLocalize.GetString("F_Zucht_Techniker", "");// Zuchttechniker;
            textViewLTZ.Text = ModelLocalize.GetString("F_Zucht_LTZ", "");// LTZ;
            textViewKombination.Text = ModelLocalize.GetString("F_Zucht_Kombination", "");// Kombination;
            textViewMutter.Text = ModelLocalize.GetString("F_Zucht_Mutter", "");// Mutter;
            textViewWurf.Text = ModelLocalize.GetString("F_Zucht_Wurf", "");// Wurf;
            textViewVK.Text = ModelLocalize.GetString("F_Zucht_VKOhrm", "");
            textViewBucht.Text = ModelLocalize.GetString("F_Zucht_Bucht", "");// Bucht;
            textViewManaOhrm.Text = "ManaOhrm";
            textViewIdent.Text = "Ident";
            textViewGewicht.Text = ModelLocalize.GetString("F_Zucht_Gewicht", "");// Gewicht;
            textViewZitzen.Text = ModelLocalize.GetString("F_Zucht_Zitzen", "");// Zitzen;
            textViewStuelp.Text = ModelLocalize.GetString("F_Zucht_Stuelp", "");// Stuelp;
            textViewAbgesch.Text = ModelLocalize.GetString("F_Zucht_Abgesch", "");// Abgesch;
            textViewAnomalie.Text = ModelLocalize.GetString("F_Zucht_Anomalie", "");// Anomalie;
            textViewSpeck.Text = ModelLocalize.GetString("F_Zucht_Speck", "");// Speck;
            textViewVorn.Text = ModelLocalize.GetString("F_Zucht_Vorne", "");// Vorn;
            textViewHinten.Text = ModelLocalize.GetString("F_Zucht_Hinten", "");// Hinten;
            textViewBem.Text = ModelLocalize.GetString("F_Zucht_Bemuskelung", "");// Bem;
            textViewRah.Text = ModelLocalize.GetString("F_Zucht_Rahmen", "");// Rah;
            editTextZitzenLi.Hint = ModelLocalize.GetString("F_Zucht_Zitzen_Links", "");// Zitzen Li;
            editTextZitzenRe.Hint = ModelLocalize.GetString("F_Zucht_Zitzen_Rechts", "");// Zitzen Re;
            editTextVSt.Hint = ModelLocalize.GetString("F_Zucht_Vorne_St", "");// Vorne St;
            editTextVFe.Hint = ModelLocalize.GetString("F_Zucht_Vorne_Fe", "");// Vorne Fe;
            editTextVLB.Hint = ModelLocalize.GetString("F_Zucht_Vorne_LB", "");// Vorne LB;
            editTextHSt.Hint = ModelLocalize.GetString("F_Zucht_Hinten_St", "");// Hinten St;
            editTextHFe.Hint = ModelLocalize.GetString("F_Zucht_Hinten_Fe", "");// Hinten Fe;
            editTextHKl.Hint = ModelLocalize.GetString("F_Zucht_Hinten_Kl", "");// Hinten Kl;
            editTextHLB.Hint = ModelLocalize.GetString("F_Zucht_Hinten_LB", "");// Hinten LB;
            editTextHKu.Hint = ModelLocalize.GetString("F_Zucht_Hinten_Kuh", "");// Hinten Kuh;
            editTextBemR.Hint = ModelLocalize.GetString("F_Zucht_Bem_R", "");// Bem R;
            editTextBemS.Hint = ModelLocalize.GetString("F_Zucht_Bem_S", "");// Bem S;
            editTextRahH.Hint = ModelLocalize.GetString("F_Zucht_Rah_H", "");// Rah H;
            editTextRahL.Hint = ModelLocalize.GetString("F_Zucht_Rah_L", "");// Rah L;
            textViewAusfall1.Text = ModelLocalize.GetString("F_Zucht_Ausfall_1", "");// Ausfall 1;
            textViewAusfall2.Text = ModelLocalize.GetString("F_Zucht_Ausfall_2", "");// Ausfall 2;
            textViewAusfallKom.Text = ModelLocalize.GetString("F_Zucht_Ausfall_Kommentar", "");// Ausfall Kommentar;
            textViewBemerkung.Text = ModelLocalize.GetString("F_Zucht_Bemerkung", "");// Bem;
            buttonSave.Text = ModelLocalize.GetString("F_Speichern", "");// Speichern;
        }

        /// <summary>
        /// Initialises the ZXing scanner into the inherited scanner field used by the animal
        /// number's long-press menu, then resolves every view from the layout set in OnCreate. Any
        /// view id missing from that layout leaves its field null, and later calls on it would
        /// throw.
        /// </summary>
        void elementeDefinieren()
        {
            ZXing.Mobile.MobileBarcodeScanner.Initialize(Application);
            scanner = new ZXing.Mobile.MobileBarcodeScanner();

            editTextTestDT = FindViewById<EditText>(Resource.Id.editTextTestDT);
            editTextKombination = FindViewById<EditText>(Resource.Id.editTextKombination);
            editTextMutter = FindViewById<EditText>(Resource.Id.editTextMutter);
            editTextWurf = FindViewById<EditText>(Resource.Id.editTextWurf);
            editTextVKOhrmarke = FindViewById<EditText>(Resource.Id.editTextVKOhrmarke);
            editTextManaOhrm = FindViewById<EditText>(Resource.Id.editTextManaOhrm);
            editTextIdent = FindViewById<EditText>(Resource.Id.editTextIdent);
            editTextBucht = FindViewById<EditText>(Resource.Id.editTextBucht);
            editTextGewicht = FindViewById<EditText>(Resource.Id.editTextGewicht);
            editTextZitzenLi = FindViewById<EditText>(Resource.Id.editTextZitzenLi);
            editTextZitzenRe = FindViewById<EditText>(Resource.Id.editTextZitzenRe);
            editTextZitzenVdN = FindViewById<EditText>(Resource.Id.editTextZitzenVdN);
            editTextStuelp = FindViewById<EditText>(Resource.Id.editTextStuelp);
            editTextAbgesch = FindViewById<EditText>(Resource.Id.editTextAbgesch);
            editTextSP1 = FindViewById<EditText>(Resource.Id.editTextSp1);
            editTextSP2 = FindViewById<EditText>(Resource.Id.editTextSp2);
            editTextSP3 = FindViewById<EditText>(Resource.Id.editTextSp3);
            editTextGD2 = FindViewById<EditText>(Resource.Id.editTextGd2);
            editTextVSt = FindViewById<EditText>(Resource.Id.editTextVSt);
            editTextVFe = FindViewById<EditText>(Resource.Id.editTextVFe);
            editTextVLB = FindViewById<EditText>(Resource.Id.editTextVLB);
            editTextHSt = FindViewById<EditText>(Resource.Id.editTextHSt);
            editTextHFe = FindViewById<EditText>(Resource.Id.editTextHFe);
            editTextHLB = FindViewById<EditText>(Resource.Id.editTextHLB);
            editTextBemS = FindViewById<EditText>(Resource.Id.editTextBemS);
            editTextBemR = FindViewById<EditText>(Resource.Id.editTextBemR);
            editTextRahH = FindViewById<EditText>(Resource.Id.editTextRahH);
            editTextRahL = FindViewById<EditText>(Resource.Id.editTextRahL);
            editTextHKu = FindViewById<EditText>(Resource.Id.editTextHKu);
            editTextHKl = FindViewById<EditText>(Resource.Id.editTextHKl);
            editTextAlter = FindViewById<EditText>(Resource.Id.editTextAlter);
            editTextLTZ = FindViewById<EditText>(Resource.Id.editTextLTZ);
            editTextBemerkung = FindViewById<EditText>(Resource.Id.editTextBemerkung);

            textViewAnzahlTiere = FindViewById<TextView>(Resource.Id.textViewAnzahlTiere);
            textViewTestDT = FindViewById<TextView>(Resource.Id.textViewTestDT);
            textViewAlter = FindViewById<TextView>(Resource.Id.textViewAlter);
            textViewZuchtTech = FindViewById<TextView>(Resource.Id.textViewZuchtTech);
            textViewLTZ = FindViewById<TextView>(Resource.Id.textViewLTZ);
            textViewKombination = FindViewById<TextView>(Resource.Id.textViewKombination);
            textViewMutter = FindViewById<TextView>(Resource.Id.textViewMutter);
            textViewWurf = FindViewById<TextView>(Resource.Id.textViewWurf);
            textViewVK = FindViewById<TextView>(Resource.Id.textViewVK);
            textViewBucht = FindViewById<TextView>(Resource.Id.textViewBucht);
            textViewGewicht = FindViewById<TextView>(Resource.Id.textViewGewicht);
            textViewZitzen = FindViewById<TextView>(Resource.Id.textViewZitzen);
            textViewStuelp = FindViewById<TextView>(Resource.Id.textViewStuelp);
            textViewAbgesch = FindViewById<TextView>(Resource.Id.textViewAbgesch);
            textViewAnomalie = FindViewById<TextView>(Resource.Id.textViewAnomalie);
            textViewIdent = FindViewById<TextView>(Resource.Id.textViewIdent);
            textViewManaOhrm = FindViewById<TextView>(Resource.Id.textViewManaOhrm);
            textViewSpeck = FindViewById<TextView>(Resource.Id.textViewSpeck);
            textViewVorn = FindViewById<TextView>(Resource.Id.textViewVorn);
            textViewHinten = FindViewById<TextView>(Resource.Id.textViewHinten);
            textViewBem = FindViewById<TextView>(Resource.Id.textViewBem);
            textViewRah = FindViewById<TextView>(Resource.Id.textViewRah);

            buttonSave = FindViewById<Button>(Resource.Id.buttonSave);

            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewTierNr);
            autoCompleteTextViewAnomalie = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAnomalie);
            autoCompleteTextViewAusfall1 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAusfall1);
            autoCompleteTextViewAusfall2 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAusfall2);
            autoCompleteTextViewAusfallKommentar = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAusfallKommentar);

            spinnerTierCodeArt = FindViewById<Spinner>(Resource.Id.spinnerTierCodeArt);
            spinnerZuchtTech = FindViewById<Spinner>(Resource.Id.spinnerZuchtTech);

            textViewAusfall1 = FindViewById<TextView>(Resource.Id.textViewAusfall1);
            textViewAusfall2 = FindViewById<TextView>(Resource.Id.textViewAusfall2);
            textViewAusfallKom = FindViewById<TextView>(Resource.Id.textViewAusfallKom);
            textViewBemerkung = FindViewById<TextView>(Resource.Id.textViewBemerkung);
        }

        /// <summary>
        /// Attaches all handlers in one pass. It must run after elementeDefinieren because every
        /// lambda captures the view fields assigned there.
        /// </summary>
        void EventsSetzen()
        {
            // Reloads the animal number suggestions for the chosen type through
            // getTierItem(testArt, type, ""). It stores the choice both persistently via
            // setSettings and in Settings.SelectBoxTierArtZucht, from which ComboBoxen_fuellen
            // restores the spinner position on the next start.
            spinnerTierCodeArt.ItemSelected += (sender, e) => {
                Spinner _spinner = (Spinner)sender;
                if (_spinner.HasFocus || true)
                {
                    List<string> _TierId;
                    ArrayAdapter<string> dataAdapter;

                    _TierId = ModelViewZucht.getTierItem(testArt, _spinner.GetItemAtPosition(e.Position).ToString(), "");
                    dataAdapter = new ArrayAdapter<string>(this, Resource.Layout.AutoCustom, _TierId);
                    autoCompleteTextViewTierNr.Adapter = dataAdapter;
                    Settings.setSettings("SelectBoxTierArtZucht", ((Spinner)FindViewById(Resource.Id.spinnerTierCodeArt)).SelectedItem.ToString());
                    Settings.SelectBoxTierArtZucht = ((Spinner)FindViewById(Resource.Id.spinnerTierCodeArt)).SelectedItem.ToString();
                }
            };

            // A tap on a focused field that has text clears it, so a new number can be typed. A
            // tap on an empty field opens the suggestion list, and any exception from ShowDropDown
            // is swallowed. The other three suggestion fields use the same pattern.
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
                        try
                        {
                            autoCompleteTextViewTierNr.ShowDropDown();
                        }
                        catch { }
                    }
                }
            };

            // Only the key-up of Enter, or of key code 160, loads the animal. Every other key
            // stays unhandled so its character still reaches the field. The text is trimmed first,
            // so " 1234 " is looked up as "1234".
            autoCompleteTextViewTierNr.KeyPress += (s, arg) => {
                arg.Handled = false;
                if (arg.Event.Action == KeyEventActions.Up
                            && (arg.KeyCode == Keycode.Enter
                            || (Int32)arg.KeyCode == 160))
                {
                    autoCompleteTextViewTierNr.Text = autoCompleteTextViewTierNr.Text.Trim();
                    setTierData(autoCompleteTextViewTierNr.Text, ((Spinner)FindViewById(Resource.Id.spinnerTierCodeArt)).SelectedItem.ToString());

                    arg.Handled = true;
                }
            };

            // Picking a suggestion loads the animal immediately, using the type currently selected
            // in the spinner.
            autoCompleteTextViewTierNr.ItemClick += (sender, e) =>
            {
                setTierData(autoCompleteTextViewTierNr.Text, ((Spinner)FindViewById(Resource.Id.spinnerTierCodeArt)).SelectedItem.ToString());
            };

            // Leaving the field empty puts the last resolved animal number back, or "0" before the
            // first load.
            autoCompleteTextViewTierNr.FocusChange += (sender, e) =>
            {
                if (!autoCompleteTextViewTierNr.HasFocus)
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length < 1)
                    {
                        autoCompleteTextViewTierNr.Text = sTierNr;
                    }
                }
            };

            // A long press offers a popup whose click handler runs a barcode scan with the
            // inherited mobileBarcodeScanningOptions. A null result means no code was returned and
            // nothing happens. Otherwise the scanned text is loaded like a typed number.
            autoCompleteTextViewTierNr.LongClick += (sender, e) =>
            {
                PopupMenu popup = new PopupMenu(this, autoCompleteTextViewTierNr);
                popup.Inflate(Resource.Menu.AutoCompleteTV);

                popup.Menu.FindItem(Resource.Id.Scanner).SetTitle(ModelLocalize.GetString("F_Button_Scanner", ""));

                popup.MenuItemClick += async (s, f) =>
                {
                    // begin scanning
                    var result = await scanner.Scan(mobileBarcodeScanningOptions);
                    if (result != null)
                    {
                        Spinner _spinner = FindViewById<Spinner>(Resource.Id.spinnerTierCodeArt);
                        setTierData(result.Text, _spinner.SelectedItem.ToString());
                    }
                };

                popup.Show();
            };

            // A tap on the date field and focus arriving on it both open picker 0.
            editTextTestDT.Click += (e, f) => { ShowDialog(0); };
            editTextTestDT.FocusChange += (sender, e) =>
            {
                if (editTextTestDT.HasFocus)
                {
                    ShowDialog(0);
                }
            };

            // Requesting focus on the button first moves focus out of the field being edited, so
            // that field's focus-loss handler, such as the code-to-text conversion, has run before
            // DatenSpeichern reads the values. Afterwards the count is refreshed and focus returns
            // to the animal number for the next entry.
            buttonSave.Click += (e, f) =>
            {
                buttonSave.RequestFocusFromTouch();
                DatenSpeichern();

                anzahlTiereAktualisieren();
                autoCompleteTextViewTierNr.RequestFocusFromTouch();
            };

            // These fields take part in the automatic focus chain in EventKeyPress. The order in
            // which they are wired here does not matter, because EventKeyPress fixes the sequence.
            editTextVKOhrmarke.KeyPress += EventKeyPress;
            editTextGewicht.KeyPress += EventKeyPress;
            editTextZitzenLi.KeyPress += EventKeyPress;
            editTextZitzenRe.KeyPress += EventKeyPress;
            editTextZitzenVdN.KeyPress += EventKeyPress;
            editTextStuelp.KeyPress += EventKeyPress;
            editTextAbgesch.KeyPress += EventKeyPress;
            editTextSP1.KeyPress += EventKeyPress;
            editTextSP2.KeyPress += EventKeyPress;
            editTextSP3.KeyPress += EventKeyPress;
            editTextGD2.KeyPress += EventKeyPress;
            editTextVSt.KeyPress += EventKeyPress;
            editTextVLB.KeyPress += EventKeyPress;
            editTextVFe.KeyPress += EventKeyPress;
            editTextHSt.KeyPress += EventKeyPress;
            editTextHLB.KeyPress += EventKeyPress;
            editTextHFe.KeyPress += EventKeyPress;
            editTextHKu.KeyPress += EventKeyPress;
            editTextHKl.KeyPress += EventKeyPress;
            editTextBemS.KeyPress += EventKeyPress;
            editTextBemR.KeyPress += EventKeyPress;
            editTextRahH.KeyPress += EventKeyPress;
            editTextRahL.KeyPress += EventKeyPress;

            // Hides the soft keyboard whenever one of these fields gains focus while an external
            // keyboard is configured. The animal number field gets this handler in addition to its
            // own FocusChange handler above.
            autoCompleteTextViewTierNr.FocusChange += EventFocusChange;
            editTextGewicht.FocusChange += EventFocusChange;
            editTextVKOhrmarke.FocusChange += EventFocusChange;
            editTextZitzenLi.FocusChange += EventFocusChange;
            editTextZitzenRe.FocusChange += EventFocusChange;
            editTextZitzenVdN.FocusChange += EventFocusChange;
            editTextStuelp.FocusChange += EventFocusChange;
            editTextAbgesch.FocusChange += EventFocusChange;
            editTextSP1.FocusChange += EventFocusChange;
            editTextSP2.FocusChange += EventFocusChange;
            editTextSP3.FocusChange += EventFocusChange;
            editTextGD2.FocusChange += EventFocusChange;
            editTextVSt.FocusChange += EventFocusChange;
            editTextVLB.FocusChange += EventFocusChange;
            editTextVFe.FocusChange += EventFocusChange;
            editTextHSt.FocusChange += EventFocusChange;
            editTextHLB.FocusChange += EventFocusChange;
            editTextHFe.FocusChange += EventFocusChange;
            editTextHKu.FocusChange += EventFocusChange;
            editTextHKl.FocusChange += EventFocusChange;
            editTextBemS.FocusChange += EventFocusChange;
            editTextBemR.FocusChange += EventFocusChange;
            editTextRahH.FocusChange += EventFocusChange;
            editTextRahL.FocusChange += EventFocusChange;

            // Recomputes LTZ whenever the weight changes, but only when both weight and age parse
            // as double; otherwise LTZ is cleared. For example, with weight "95" and age "160" it
            // shows getLTZ(95, 160). Clearing the weight in felderLeeren also clears LTZ through
            // this handler.
            editTextGewicht.AfterTextChanged += (sender, e) =>
            {
                if (editTextGewicht.Text.Length > 0)
                {
                    if (double.TryParse(editTextGewicht.Text, out double _zw) && double.TryParse(editTextAlter.Text, out double _alter))
                    {
                        editTextLTZ.Text = ModelViewZucht.getLTZ(_zw, _alter).ToString();
                    }
                    else
                    {
                        editTextLTZ.Text = "";
                    }
                }
                else
                {
                    editTextLTZ.Text = "";
                }
            };

            autoCompleteTextViewAnomalie.Click += (sender, e) =>
            {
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
                            autoCompleteTextViewAnomalie.ShowDropDown();
                        }
                        catch { }
                    }
                }
            };

            autoCompleteTextViewAnomalie.ItemClick += (sender, e) =>
            {
            };

            // On focus loss, a bare number is replaced by its text from the A_01 table. Text like
            // "12 - something" has its part before the first dash trimmed and looked up again, so
            // it becomes CodeToText("12", "A_01"). IndexOf > 0 ignores a dash in the first
            // position.
            autoCompleteTextViewAnomalie.FocusChange += (sender, e) =>
            {
                if (!e.HasFocus)
                {
                    int _id = 0;
                    if (int.TryParse(autoCompleteTextViewAnomalie.Text, out _id))
                    {
                        autoCompleteTextViewAnomalie.Text = Codes.CodeToText(_id.ToString(), "A_01");
                    }
                    else if (autoCompleteTextViewAnomalie.Text.IndexOf("-") > 0)
                    {
                        if (int.TryParse(autoCompleteTextViewAnomalie.Text.Split("-")[0].Trim(), out _id))
                        {
                            autoCompleteTextViewAnomalie.Text = Codes.CodeToText(_id.ToString(), "A_01");
                        }
                    }
                }
            };

            autoCompleteTextViewAusfall1.Click += (sender, e) =>
            {
                if (autoCompleteTextViewAusfall1.HasFocus)
                {
                    if (autoCompleteTextViewAusfall1.Text.Trim().Length > 0)
                    {
                        autoCompleteTextViewAusfall1.Text = "";
                    }
                    else
                    {
                        try
                        {
                            autoCompleteTextViewAusfall1.ShowDropDown();
                        }
                        catch { }
                    }
                }
            };

            autoCompleteTextViewAusfall1.ItemClick += (sender, e) =>
            {
            };

            // Same conversion as the anomaly field, but against the T_01 table.
            autoCompleteTextViewAusfall1.FocusChange += (sender, args) =>
            {
                if (!args.HasFocus)
                {
                    int _id = 0;
                    if (int.TryParse(autoCompleteTextViewAusfall1.Text, out _id))
                    {
                        autoCompleteTextViewAusfall1.Text = Codes.CodeToText(_id.ToString(), "T_01");
                    }
                    else if (autoCompleteTextViewAusfall1.Text.IndexOf("-") > 0)
                    {
                        if (int.TryParse(autoCompleteTextViewAusfall1.Text.Split("-")[0].Trim(), out _id))
                        {
                            autoCompleteTextViewAusfall1.Text = Codes.CodeToText(_id.ToString(), "T_01");
                        }
                    }
                }
            };

            autoCompleteTextViewAusfall2.Click += (sender, e) =>
            {
                if (autoCompleteTextViewAusfall2.HasFocus)
                {
                    if (autoCompleteTextViewAusfall2.Text.Trim().Length > 0)
                    {
                        autoCompleteTextViewAusfall2.Text = "";
                    }
                    else
                    {
                        try
                        {
                            autoCompleteTextViewAusfall2.ShowDropDown();
                        }
                        catch { }
                    }
                }
            };

            autoCompleteTextViewAusfall2.ItemClick += (sender, e) =>
            {
            };

            // Same T_01 conversion for the second failure field.
            autoCompleteTextViewAusfall2.FocusChange += (sender, args) =>
            {
                if (!args.HasFocus)
                {
                    int _id = 0;
                    if (int.TryParse(autoCompleteTextViewAusfall2.Text, out _id))
                    {
                        autoCompleteTextViewAusfall2.Text = Codes.CodeToText(_id.ToString(), "T_01");
                    }
                    else if (autoCompleteTextViewAusfall2.Text.IndexOf("-") > 0)
                    {
                        if (int.TryParse(autoCompleteTextViewAusfall2.Text.Split("-")[0].Trim(), out _id))
                        {
                            autoCompleteTextViewAusfall2.Text = Codes.CodeToText(_id.ToString(), "T_01");
                        }
                    }
                }
            };

            autoCompleteTextViewAusfallKommentar.Click += (sender, e) =>
            {
                if (autoCompleteTextViewAusfallKommentar.HasFocus)
                {
                    if (autoCompleteTextViewAusfallKommentar.Text.Trim().Length > 0)
                    {
                        autoCompleteTextViewAusfallKommentar.Text = "";
                    }
                    else
                    {
                        try
                        {
                            autoCompleteTextViewAusfallKommentar.ShowDropDown();
                        }
                        catch { }
                    }
                }
            };

            autoCompleteTextViewAusfallKommentar.ItemClick += (sender, e) =>
            {
            };

            // Same T_01 conversion for the failure comment field, which shares the T_01 list with
            // the two failure fields.
            autoCompleteTextViewAusfallKommentar.FocusChange += (sender, args) =>
            {
                if (!args.HasFocus)
                {
                    int _id = 0;
                    if (int.TryParse(autoCompleteTextViewAusfallKommentar.Text, out _id))
                    {
                        autoCompleteTextViewAusfallKommentar.Text = Codes.CodeToText(_id.ToString(), "T_01");
                    }
                    else if (autoCompleteTextViewAusfallKommentar.Text.IndexOf("-") > 0)
                    {
                        if (int.TryParse(autoCompleteTextViewAusfallKommentar.Text.Split("-")[0].Trim(), out _id))
                        {
                            autoCompleteTextViewAusfallKommentar.Text = Codes.CodeToText(_id.ToString(), "T_01");
                        }
                    }
                }
            };

            // Once a record is loaded, choosing a technician sends focus to the first data field.
            // That is the weight when Settings.feldZucht is "0" and the ear tag field otherwise,
            // matching the start of the chain in EventKeyPress.
            spinnerZuchtTech.ItemSelected += (e, f) =>
            {
                if (editTextGewicht.Enabled)
                {
                    if (Settings.feldZucht == "0")
                    {
                        editTextGewicht.RequestFocus();
                    }
                    else
                    {
                        editTextVKOhrmarke.RequestFocus();
                    }
                }
            };
        }

        /// <summary>
        /// Shows the count reported by the model. It is called at start-up and after each save
        /// click.
        /// </summary>
        private void anzahlTiereAktualisieren()
        {
            textViewAnzahlTiere.Text = _ModelZucht.getAnzahlTiere().ToString();
        }

        /// <summary>
        /// Keeps the soft keyboard hidden on focus gain when an external keyboard is configured.
        /// Losing focus does nothing here.
        /// </summary>
        private void EventFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            var _sender = (EditText)sender;
            if (e.HasFocus)
            {
                if (Boolean.Parse(Settings.ExterneTastatur))
                {
                    var inputMethodManager = (InputMethodManager)GetSystemService(InputMethodService);
                    inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
                }
            }
           
        }

        /// <summary>
        /// Advances focus once the focused field holds enough characters or Enter is pressed. With
        /// an external keyboard it acts on key up; otherwise it acts on key down, before the
        /// pressed character is in the field. iEA adds one to every length threshold on key up to
        /// cover that character. For example, the weight moves on at length 3 on key up and at
        /// length 2 on key down, both meaning the third digit.
        /// </summary>
        private void EventKeyPress(object sender,  View.KeyEventArgs e)
        {
            Console.WriteLine(e.Event.Action.ToString() + " -> " + e.KeyCode.ToString());

            // NumLock is ignored entirely.
            if (e.KeyCode == Keycode.NumLock)
            { }
            else if ((e.Event.Action == KeyEventActions.Up && Boolean.Parse(Settings.ExterneTastatur)) || (e.Event.Action == KeyEventActions.Down && !Boolean.Parse(Settings.ExterneTastatur)))
            {
                // Key code 160 counts as Enter, and key code 145 counts as the digit key 1 for the
                // teat fields.
                Boolean _isEnter = (e.KeyCode == Keycode.Enter || (Int32)e.KeyCode == 160);
                Boolean _isEins = (e.KeyCode == Keycode.Num1 || (Int32)e.KeyCode == 145);
                Int32 iEA = Boolean.Parse(Settings.ExterneTastatur) ? 1 : 0;

                // Enter is consumed so it does not act on the field itself. All other keys stay
                // unhandled so their characters are still entered.
                if (_isEnter)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }

                // The Back key repeats OnBackPressed's rule: confirm when a loaded record is
                // unsaved, otherwise reset ModelViewZucht._Tiere and close.
                if (e.KeyCode == Keycode.Back)
                {
                    if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled)
                    {
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Belegen_Daten_Hinweis", ""), ModelLocalize.GetString("F_Belegen_Daten_Close", ""), ModelLocalize.GetString("F_Button_Ja", "")
                        , (sender2, args) => { ModelViewZucht._Tiere = new Dictionary<string, List<string>>(); Finish(); }, ModelLocalize.GetString("F_Button_Nein", ""), (sender2, args) => { });
                    }
                    else
                    {
                        ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                        Finish();
                    }
                }

                // Weight takes three digits. With feldZucht "0" the order is weight, then ear tag,
                // then left teats. With "1" the ear tag comes first, then weight, then left teats.
                // Enter in an empty weight field does not advance, because of the inner length
                // check.
                if (editTextGewicht.HasFocus && ((editTextGewicht.Text.Trim().Length == 2 + iEA) || _isEnter))
                {
                    if (editTextGewicht.Text.Trim().Length > 0)
                    {
                        if (Settings.feldZucht == "0")
                        {
                            editTextVKOhrmarke.RequestFocus();
                        }
                        else
                        {
                            editTextZitzenLi.RequestFocus();
                        }
                    }
                }
                else
                if (editTextVKOhrmarke.HasFocus && (editTextVKOhrmarke.Text.Trim().Length == int.Parse(Settings.VKLaenge)-1 + iEA || _isEnter))
                {
                    if (Settings.feldZucht == "1")
                    {
                        editTextGewicht.RequestFocus();
                    }
                    else
                    {
                        editTextZitzenLi.RequestFocus();
                    }
                }
                else
                if (editTextZitzenLi.HasFocus && ((!_isEins && editTextZitzenLi.Text.Trim().Length == iEA) || editTextZitzenLi.Text.Trim().Length == 1 + iEA || _isEnter))
                {
                    editTextZitzenRe.RequestFocus();
                }
                else
                if (editTextZitzenRe.HasFocus && ((!_isEins && editTextZitzenRe.Text.Trim().Length == iEA) || editTextZitzenRe.Text.Trim().Length == 1 + iEA || _isEnter))
                {
                    editTextZitzenVdN.RequestFocus();
                }
                else
                if (editTextZitzenVdN.HasFocus && ((!_isEins && editTextZitzenVdN.Text.Trim().Length == iEA) || editTextZitzenVdN.Text.Trim().Length == 1 + iEA || _isEnter))
                {
                    editTextStuelp.RequestFocus();
                }
                else
                if (editTextStuelp.HasFocus && (editTextStuelp.Text.Trim().Length == iEA || _isEnter))
                {
                    editTextAbgesch.RequestFocus();
                }
                else
                if (editTextAbgesch.HasFocus && (editTextAbgesch.Text.Trim().Length == iEA || _isEnter))
                {
                    editTextSP1.RequestFocus();
                }
                else
                if (editTextSP1.HasFocus && (editTextSP1.Text.Trim().Length == 1 + iEA || _isEnter))
                {
                    editTextSP2.RequestFocus();
                }
                else
                if (editTextSP2.HasFocus && (editTextSP2.Text.Trim().Length == 1 + iEA || _isEnter))
                {
                    editTextSP3.RequestFocus();
                }
                else
                if (editTextSP3.HasFocus && (editTextSP3.Text.Trim().Length == 1 + iEA || _isEnter))
                {
                    editTextGD2.RequestFocus();
                }
                else
                if (editTextGD2.HasFocus && (editTextGD2.Text.Trim().Length == 1 + iEA || _isEnter))
                {
                    editTextVSt.RequestFocus();
                }
                else
                if (editTextVSt.HasFocus && (editTextVSt.Text.Trim().Length == iEA || _isEnter))
                {
                    editTextVFe.RequestFocus();
                }
                else
                if (editTextVFe.HasFocus && (editTextVFe.Text.Trim().Length == iEA || _isEnter))
                {
                    editTextVLB.RequestFocus();
                }
                else
                if (editTextVLB.HasFocus && (editTextVLB.Text.Trim().Length == iEA || _isEnter))
                {
                    editTextHSt.RequestFocus();
                }
                else
                if (editTextHSt.HasFocus && (editTextHSt.Text.Trim().Length == iEA || _isEnter))
                {
                    editTextHFe.RequestFocus();
                }
                else
                if (editTextHFe.HasFocus && (editTextHFe.Text.Trim().Length == iEA || _isEnter))
                {
                    editTextHKl.RequestFocus();
                }
                else
                if (editTextHKl.HasFocus && (editTextHKl.Text.Trim().Length == iEA || _isEnter))
                {
                    editTextHLB.RequestFocus();
                }
                else
                if (editTextHLB.HasFocus && (editTextHLB.Text.Trim().Length == iEA || _isEnter))
                {
                    editTextHKu.RequestFocus();
                }
                else
                if (editTextHKu.HasFocus && (editTextHKu.Text.Trim().Length == iEA || _isEnter))
                {
                    editTextBemR.RequestFocus();
                }
                else
                if (editTextBemR.HasFocus && (editTextBemR.Text.Trim().Length == iEA || _isEnter))
                {
                    editTextBemS.RequestFocus();
                }
                else
                if (editTextBemS.HasFocus && (editTextBemS.Text.Trim().Length == iEA || _isEnter))
                {
                    editTextRahH.RequestFocus();
                }
                else
                if (editTextRahH.HasFocus && (editTextRahH.Text.Trim().Length == iEA || _isEnter))
                {
                    editTextRahL.RequestFocus();
                }
                else
                if (editTextRahL.HasFocus && (editTextRahL.Text.Trim().Length == iEA || _isEnter))
                {
                    var inputMethodManager = (InputMethodManager)GetSystemService(InputMethodService);
                    inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);

                    buttonSave.RequestFocus();
                }
            }
        }

        /// <summary>
        /// Copies the editable fields into the shared dictionaries under the keys setTierData reads
        /// them from. Ident and ManaOhrm are read-only and are not written back. The key mapping
        /// for the linear fields must match setTierData's.
        /// </summary>
        private void DatenSpeichern()
        {
            Tier["Gewicht"] = editTextGewicht.Text;
            Tier["ZitzenL"] = editTextZitzenLi.Text;
            Tier["ZitzenR"] = editTextZitzenRe.Text;
            Tier["ZitzenVdN"] = editTextZitzenVdN.Text;
            Tier["Stülp"] = editTextStuelp.Text;
            Tier["Abgesch"] = editTextAbgesch.Text;
            Tier["VKOhrm"] = editTextVKOhrmarke.Text;
            Tier["Bucht"] = editTextBucht.Text;

            Linear["SP1"] = editTextSP1.Text;
            Linear["SP2"] = editTextSP2.Text;
            Linear["SP3"] = editTextSP3.Text;
            Linear["GD2"] = editTextGD2.Text;
            Linear["VHS"] = editTextVSt.Text;
            Linear["LBV"] = editTextVLB.Text;
            Linear["VFe"] = editTextVFe.Text;
            Linear["HHS"] = editTextHSt.Text;
            Linear["LBH"] = editTextHLB.Text;
            Linear["HKl"] = editTextHKl.Text;
            Linear["HKh"] = editTextHKu.Text;
            Linear["HFe"] = editTextHFe.Text;
            Linear["BemR"] = editTextBemR.Text;
            Linear["BemS"] = editTextBemS.Text;
            Linear["RahH"] = editTextRahH.Text;
            Linear["RahL"] = editTextRahL.Text;

            // The spinner shows technician text, and the model stores its T_03 code.
            _ModelZucht.Zuchttechniker = Codes.TextToCode(spinnerZuchtTech.SelectedItem.ToString(), "T_03");
            _ModelZucht.Testdatum = editTextTestDT.Text;

            // A failure field holding a bare number is saved as that number. Otherwise its text is
            // turned back into a T_01 code. The anomaly always goes through TextToCode with A_01.
            // Kommentar["Kommentar"] is written as an empty string on every save.
            Kommentar["Ausfall1"] = int.TryParse(autoCompleteTextViewAusfall1.Text.Trim(), out int _ca) ? autoCompleteTextViewAusfall1.Text.Trim() : Codes.TextToCode(autoCompleteTextViewAusfall1.Text, "T_01");
            Kommentar["Ausfall2"] = int.TryParse(autoCompleteTextViewAusfall2.Text.Trim(), out int _cb) ? autoCompleteTextViewAusfall2.Text.Trim() : Codes.TextToCode(autoCompleteTextViewAusfall2.Text, "T_01");
            Kommentar["AusfallKom"] = int.TryParse(autoCompleteTextViewAusfallKommentar.Text.Trim(), out int _cc) ? autoCompleteTextViewAusfallKommentar.Text.Trim() : Codes.TextToCode(autoCompleteTextViewAusfallKommentar.Text.ToString(), "T_01");
            Kommentar["Kommentar"] = "";
            Kommentar["Bemerkung"] = editTextBemerkung.Text;
            Kommentar["Anomalie"] = Codes.TextToCode(autoCompleteTextViewAnomalie.Text, "A_01");

            // Record type "3" is used for testArt "vorab" and "1" for anything else. On failure
            // the fields keep their values so the input can be corrected after the model's error
            // is shown. On success the form is cleared and locked until the next animal is loaded.
            if (!_ModelZucht.vorgaengeEintragen(DSaId, Tier, Linear, Kommentar, (testArt == "vorab" ? "3": "1"), "Basis"))
            {
                MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", (sender, e) =>
                { });
            }
            else
            {
                felderLeeren();
                felderDisablen();
                autoCompleteTextViewTierNr.RequestFocus();

                MessageBox.showSave(this);
            }
        }

        /// <summary>
        /// Shows the model's stored test date if it has one, otherwise today. The short "d" format
        /// must stay consistent with the Convert.ToDateTime calls that read this field.
        /// </summary>
        private void ComboBoxen_fuellen()
        {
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

            // The type spinner is restored to the value last saved by its ItemSelected handler.
            ArrayAdapter<string> dataAdapter = new ArrayAdapter<string>(this, Resource.Layout.simple_spinner_item, syteVex.Klassen.SpinnerData.getTierCodeArtZucht());
            dataAdapter.SetDropDownViewResource(Resource.Layout.AutoCustom);
            spinnerTierCodeArt.Adapter = dataAdapter;
            spinnerTierCodeArt.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerTierCodeArt, Settings.SelectBoxTierArtZucht));

            // An empty first entry lets the technician spinner show no selection. setTierData
            // checks for that blank and opens the spinner instead of moving to the data fields.
            List<string> lstZTech = ModelViewZucht.getText("T_03", false);
            lstZTech.Insert(0, "");
            ArrayAdapter<string> adapterZTech = new ArrayAdapter<string>(this, Resource.Layout.simple_spinner_item, lstZTech);
            adapterZTech.SetDropDownViewResource(Resource.Layout.AutoCustom);
            spinnerZuchtTech.Adapter = adapterZTech;
            if (_ModelZucht.Zuchttechniker.Trim().Length > 0)
            {
                spinnerZuchtTech.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerZuchtTech, _ModelZucht.Zuchttechniker));
            }
            //Anomalie Code
            List<string> lst_0 = ModelViewZucht.getText("A_01", true);
            ArrayAdapter<String> adapter_0 = new ArrayAdapter<String>(this, Resource.Layout.AutoCustom, lst_0);
            autoCompleteTextViewAnomalie.Adapter = adapter_0;
            // Enter on a numeric anomaly code replaces it with the A_01 text. When that text is
            // not empty, the first failure field is set to "Anomalie", the keyboard is hidden and
            // focus jumps to save. Enter is consumed even when the input is not a number.
            autoCompleteTextViewAnomalie.KeyPress += (s, arg) => {
                arg.Handled = false;
                if (arg.Event.Action == KeyEventActions.Down
                        && arg.KeyCode == Keycode.Enter)
                {
                    arg.Handled = true;
                    int _id = 0;
                    if (int.TryParse(autoCompleteTextViewAnomalie.Text, out _id))
                    {
                        String _res = Codes.CodeToText(_id.ToString(), "A_01");
                        autoCompleteTextViewAnomalie.Text = _res;
                        if (_res.Trim().Length > 0)
                        {
                            autoCompleteTextViewAusfall1.Text = "Anomalie";
                            var inputMethodManager = (InputMethodManager)GetSystemService(InputMethodService);
                            inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
                            buttonSave.RequestFocus();
                        }
                    }
                    autoCompleteTextViewAusfall1.DismissDropDown();
                }
            };

            //Ausfallgrund Code
            List<string> lst_1 = ModelViewZucht.getText("T_01", true);
            ArrayAdapter<String> adapter_1 = new ArrayAdapter<String>(this, Resource.Layout.AutoCustom, lst_1);
            autoCompleteTextViewAusfall1.Adapter = adapter_1;
            // The three failure fields share one T_01 list but each gets its own adapter, and all
            // three route Enter through AusfallCodeEvent.
            autoCompleteTextViewAusfall1.KeyPress += (s, arg) => { AusfallCodeEvent(s, arg); };

            //Ausfallgrund Code
            ArrayAdapter<String> adapter_2 = new ArrayAdapter<String>(this, Resource.Layout.AutoCustom, lst_1);
            autoCompleteTextViewAusfall2.Adapter = adapter_2;
            autoCompleteTextViewAusfall2.KeyPress += (s, arg) => { AusfallCodeEvent(s, arg); };

            //Ausfallgrund Code
            ArrayAdapter<String> adapter_3 = new ArrayAdapter<String>(this, Resource.Layout.AutoCustom, lst_1);
            autoCompleteTextViewAusfallKommentar.Adapter = adapter_3;
            autoCompleteTextViewAusfallKommentar.KeyPress += (s, arg) => { AusfallCodeEvent(s, arg); };
        }

        /// <summary>
        /// On Enter, a numeric code is replaced by its T_01 text. When the text is found, focus
        /// moves from Ausfall1 to Ausfall2, then to the comment field, and from the comment field
        /// to the save button with the keyboard hidden. Text that is not numeric stays as typed,
        /// and Enter is consumed in both cases.
        /// </summary>
        private void AusfallCodeEvent(object sender, View.KeyEventArgs arg)
        {
            AutoCompleteTextView _sender = (AutoCompleteTextView)sender;
            arg.Handled = false;
            if (arg.Event.Action == KeyEventActions.Down
                        && arg.KeyCode == Keycode.Enter)
            {
                int _id = 0;
                if (int.TryParse(_sender.Text, out _id))
                {
                    String _res = Codes.CodeToText(_id.ToString(), "T_01");
                    _sender.Text = _res;
                    if (_res.Trim().Length > 0)
                    {
                        if (autoCompleteTextViewAusfall1.HasFocus)
                        {
                            autoCompleteTextViewAusfall2.RequestFocus();
                        }
                        else
                        if (autoCompleteTextViewAusfall2.HasFocus)
                        {
                            autoCompleteTextViewAusfallKommentar.RequestFocus();
                        }
                        else
                        if (autoCompleteTextViewAusfallKommentar.HasFocus)
                        {
                            var inputMethodManager = (InputMethodManager)GetSystemService(InputMethodService);
                            inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
                            autoCompleteTextViewAusfallKommentar.DismissDropDown();
                            buttonSave.RequestFocus();
                        }
                    }
                }
                arg.Handled = true;
            }

        }

        /// <summary>
        /// Normalises the input through Tier.getTierId and shows it in the title before resolving
        /// the record id. An empty id leads to the "not found" alert, formatted with the type and
        /// the number. A non-empty id loads the record, runs the checks and unlocks the data
        /// fields.
        /// </summary>
        void setTierData(string tierId, string typId)
        {
            tierId = syteVex.Klassen.Tier.getTierId(tierId);
            sTierNr = tierId;
            Title = sTitel + " " + typId + " " + sTierNr;
            DSaId = ModelViewZucht.getDsaId(tierId, typId, ref doppelteIdent);
            if (DSaId.Trim().Length > 0)
            {
                // A duplicate ident is marked red. Otherwise the background goes back to the
                // back_grey drawable.
                if (doppelteIdent)
                {
                    editTextIdent.SetBackgroundColor(Android.Graphics.Color.Red);
                }
                if (!doppelteIdent)
                {
                    editTextIdent.SetBackgroundColor(Android.Graphics.Color.Transparent);
                    editTextIdent.SetBackgroundResource(Resource.Drawable.back_grey);
                }
                autoCompleteTextViewTierNr.Text = tierId;

                // For these two test types, a true result from the model's check blocks the
                // animal. The model's message is shown, and the form is cleared and locked.
                if (testArt == "vorab" && _ModelZucht.vorAbTest(DSaId))
                {
                    MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", (sender, args) => { });
                    felderLeeren();
                    felderDisablen();
                    return;
                }
                if (testArt == "regulär" && _ModelZucht.regulaerTest(DSaId))
                {
                    MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", (sender, args) => { });
                    felderLeeren();
                    felderDisablen();
                    return;
                }
                // A failed tierTesten only shows the model's message as a hint, and loading
                // continues.
                if (!_ModelZucht.tierTesten(DSaId))
                {
                    Boolean answer = false;
                    MessageBox.showMessage(this, "Hinweis", _ModelZucht.ErrorMessage, "OK", (sender, args) =>
                    {
                        answer = true;
                    });
                }

                // getTierDaten receives the three dictionaries by ref, so after this call they may
                // be new instances. The lookups below then read whatever it placed in them.
                valtedor_AfETier _Tier = ModelViewZucht.getTierDaten(DSaId, ref Tier, ref Linear, ref Kommentar);
                editTextKombination.Text = _Tier.HerkV.ToString() + "x" + _Tier.HerkM.ToString();
                editTextMutter.Text = _Tier.MutterId;
                editTextWurf.Text = _Tier.WurfDat.ToString();

                editTextIdent.Text = Tier["IdentNr"];
                editTextVKOhrmarke.Text = Tier["VKOhrm"];
                editTextBucht.Text = Tier["Bucht"];
                editTextManaOhrm.Text = Tier["ManaOhrm"];
                editTextGewicht.Text = Tier["Gewicht"];
                editTextZitzenLi.Text = Tier["ZitzenL"];
                editTextZitzenRe.Text = Tier["ZitzenR"];
                editTextZitzenVdN.Text = Tier["ZitzenVdN"];
                editTextStuelp.Text = Tier["Stülp"];
                editTextAbgesch.Text = Tier["Abgesch"];

                // Age comes from the test date and the litter date that was just written. LTZ is
                // computed only when weight and age both parse as numbers.
                editTextAlter.Text = ModelViewZucht.getTestAlter(Convert.ToDateTime(editTextTestDT.Text), Convert.ToDateTime(editTextWurf.Text)).ToString();

                if (double.TryParse(editTextGewicht.Text, out double _zw) && double.TryParse(editTextAlter.Text, out double _alter))
                {
                    editTextLTZ.Text = ModelViewZucht.getLTZ(_zw, _alter).ToString();
                }

                editTextSP1.Text = Linear["SP1"];
                editTextSP2.Text = Linear["SP2"];
                editTextSP3.Text = Linear["SP3"];
                editTextGD2.Text = Linear["GD2"];
                editTextVSt.Text = Linear["VHS"];
                editTextVLB.Text = Linear["LBV"];
                editTextVFe.Text = Linear["VFe"];
                editTextHSt.Text = Linear["HHS"];
                editTextHLB.Text = Linear["LBH"];
                editTextHFe.Text = Linear["HFe"];
                editTextBemR.Text = Linear["BemR"];
                editTextBemS.Text = Linear["BemS"];
                editTextRahH.Text = Linear["RahH"];
                editTextRahL.Text = Linear["RahL"];
                editTextHKu.Text = Linear["HKh"];
                editTextHKl.Text = Linear["HKl"];

                autoCompleteTextViewAnomalie.Text = Codes.CodeToText(Kommentar["Anomalie"].ToString(), "A_01");
                autoCompleteTextViewAusfall1.Text = Codes.CodeToText(Kommentar["Ausfall1"].ToString(), "T_01");
                autoCompleteTextViewAusfall2.Text = Codes.CodeToText(Kommentar["Ausfall2"].ToString(), "T_01");
                autoCompleteTextViewAusfallKommentar.Text = Codes.CodeToText(Kommentar["AusfallKom"].ToString(), "T_01");
                editTextBemerkung.Text = Kommentar["Bemerkung"];

                // Disabling everything first and then enabling only the data fields keeps
                // Kombination, Mutter, Wurf, Ident and ManaOhrm read-only.
                felderDisablen();
                felderEnablenDaten();
                // Without a chosen technician, the technician spinner is opened first. Its
                // ItemSelected handler then moves focus to the first data field.
                if (spinnerZuchtTech.SelectedItem.ToString().Trim().Length > 0)
                {
                    if (Settings.feldZucht == "0")
                    {
                        editTextGewicht.RequestFocus();
                    }
                    else
                    {
                        editTextVKOhrmarke.RequestFocus();
                    }
                }
                else
                {
                    spinnerZuchtTech.RequestFocusFromTouch();
                    spinnerZuchtTech.PerformClick();
                }
            }
            else
            {
                new Android.App.AlertDialog.Builder(this).SetPositiveButton(ModelLocalize.GetString("F_b_OK", ""), (sender, args) =>{
                }).SetMessage(String.Format(ModelLocalize.GetString("F_Tierinfo_KeinTierGefunden", ""), typId, tierId)).Show();
            }
        }

        /// <summary>
        /// Starts locked and restores the model's technician and test date. The PerformClick on the
        /// still-empty animal field goes through its Click handler, which opens the suggestion
        /// list.
        /// </summary>
        void Init()
        {
            felderDisablen();
            if (_ModelZucht.Zuchttechniker.Trim().Length > 0)
            {
                spinnerZuchtTech.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerZuchtTech, _ModelZucht.Zuchttechniker));
            }
            if (_ModelZucht.Testdatum.Trim().Length > 0)
            {
                editTextTestDT.Text = _ModelZucht.Testdatum;
            }
            autoCompleteTextViewTierNr.RequestFocus();
            autoCompleteTextViewTierNr.PerformClick(); 

            if (Settings.ExterneTastatur.ToLower() == "true")
            {
            }
        }

        /// <summary>
        /// Unlocks only the fields the user edits for a loaded record, together with the save
        /// button. The fields filled from the record's master data stay disabled.
        /// </summary>
        public void felderEnablenDaten()
        {
            editTextGewicht.Enabled = true;
            editTextZitzenLi.Enabled = true;
            editTextZitzenRe.Enabled = true;
            editTextZitzenVdN.Enabled = true;
            editTextStuelp.Enabled = true;
            editTextAbgesch.Enabled = true;
            editTextVKOhrmarke.Enabled = true;
            editTextBucht.Enabled = true;
            editTextBemerkung.Enabled = true;

            editTextSP1.Enabled = true;
            editTextSP2.Enabled = true;
            editTextSP3.Enabled = true;
            editTextGD2.Enabled = true;
            editTextVSt.Enabled = true;
            editTextVLB.Enabled = true;
            editTextVFe.Enabled = true;
            editTextHSt.Enabled = true;
            editTextHLB.Enabled = true;
            editTextHFe.Enabled = true;
            editTextBemR.Enabled = true;
            editTextBemS.Enabled = true;
            editTextRahH.Enabled = true;
            editTextRahL.Enabled = true;
            editTextHKl.Enabled = true;
            editTextHKu.Enabled = true;

            buttonSave.Enabled = true;

            autoCompleteTextViewAnomalie.Enabled = true;
            autoCompleteTextViewAusfall1.Enabled = true;
            autoCompleteTextViewAusfall2.Enabled = true;
            autoCompleteTextViewAusfallKommentar.Enabled = true;
        }

        /// <summary>
        /// Locks every data field and the save button. The animal number, test date, age, LTZ and
        /// both spinners are not changed here, so a new animal and date can still be entered.
        /// </summary>
        public override void felderDisablen()
        {
            editTextKombination.Enabled = false;
            editTextMutter.Enabled = false;
            editTextWurf.Enabled = false;
            editTextVKOhrmarke.Enabled = false;
            editTextBucht.Enabled = false;
            editTextIdent.Enabled = false;
            editTextManaOhrm.Enabled = false;
            editTextGewicht.Enabled = false;
            editTextZitzenLi.Enabled = false;
            editTextZitzenRe.Enabled = false;
            editTextZitzenVdN.Enabled = false;
            editTextStuelp.Enabled = false;
            editTextAbgesch.Enabled = false;
            editTextBemerkung.Enabled = false;

            editTextSP1.Enabled = false;
            editTextSP2.Enabled = false;
            editTextSP3.Enabled = false;
            editTextGD2.Enabled = false;
            editTextVSt.Enabled = false;
            editTextVLB.Enabled = false;
            editTextVFe.Enabled = false;
            editTextHSt.Enabled = false;
            editTextHLB.Enabled = false;
            editTextHFe.Enabled = false;
            editTextBemR.Enabled = false;
            editTextBemS.Enabled = false;
            editTextRahH.Enabled = false;
            editTextRahL.Enabled = false;
            editTextHKl.Enabled = false;
            editTextHKu.Enabled = false;

            autoCompleteTextViewAnomalie.Enabled = false;
            autoCompleteTextViewAusfall1.Enabled = false;
            autoCompleteTextViewAusfall2.Enabled = false;
            autoCompleteTextViewAusfallKommentar.Enabled = false;

            buttonSave.Enabled = false;
        }

        /// <summary>
        /// Like felderEnablenDaten, but it also unlocks Kombination, Mutter and Wurf. Ident and
        /// ManaOhrm stay locked.
        /// </summary>
        public override void felderEnablen()
        {
            editTextKombination.Enabled = true;
            editTextMutter.Enabled = true;
            editTextWurf.Enabled = true;
            editTextVKOhrmarke.Enabled = true;
            editTextBucht.Enabled = true;

            editTextGewicht.Enabled = true;
            editTextZitzenLi.Enabled = true;
            editTextZitzenRe.Enabled = true;
            editTextZitzenVdN.Enabled = true;
            editTextStuelp.Enabled = true;
            editTextAbgesch.Enabled = true;
            editTextBemerkung.Enabled = true;

            editTextSP1.Enabled = true;
            editTextSP2.Enabled = true;
            editTextSP3.Enabled = true;
            editTextGD2.Enabled = true;
            editTextVSt.Enabled = true;
            editTextVLB.Enabled = true;
            editTextVFe.Enabled = true;
            editTextHSt.Enabled = true;
            editTextHLB.Enabled = true;
            editTextHFe.Enabled = true;
            editTextBemR.Enabled = true;
            editTextBemS.Enabled = true;
            editTextRahH.Enabled = true;
            editTextRahL.Enabled = true;
            editTextHKu.Enabled = true;
            editTextHKl.Enabled = true;

            autoCompleteTextViewAnomalie.Enabled = true;
            autoCompleteTextViewAusfall1.Enabled = true;
            autoCompleteTextViewAusfall2.Enabled = true;
            autoCompleteTextViewAusfallKommentar.Enabled = true;
            buttonSave.Enabled = true;
        }

        /// <summary>
        /// Clears the fields for the next animal. LTZ is cleared through the weight's
        /// AfterTextChanged handler. The test date is kept so consecutive animals share it.
        /// </summary>
        public override void felderLeeren()
        {
            autoCompleteTextViewTierNr.Text = "";
            autoCompleteTextViewAnomalie.Text = "";
            autoCompleteTextViewAusfall1.Text = "";
            autoCompleteTextViewAusfall2.Text = "";
            autoCompleteTextViewAusfallKommentar.Text = "";
            editTextKombination.Text = "";
            editTextMutter.Text = "";
            editTextWurf.Text = "";
            editTextVKOhrmarke.Text = "";
            editTextManaOhrm.Text = "";
            editTextIdent.Text = "";
            editTextGewicht.Text = "";
            editTextZitzenLi.Text = "";
            editTextZitzenRe.Text = "";
            editTextZitzenVdN.Text = "";
            editTextStuelp.Text = "";
            editTextAbgesch.Text = "";
            editTextBemerkung.Text = "";
            editTextAlter.Text = "";
            editTextSP1.Text = "";
            editTextSP2.Text = "";
            editTextSP3.Text = "";
            editTextGD2.Text = "";
            editTextVSt.Text = "";
            editTextVLB.Text = "";
            editTextVFe.Text = "";
            editTextHSt.Text = "";
            editTextHLB.Text = "";
            editTextHFe.Text = "";
            editTextBemR.Text = "";
            editTextBemS.Text = "";
            editTextRahH.Text = "";
            editTextRahL.Text = "";
            editTextHKl.Text = "";
            editTextHKu.Text = "";

            // Points the dictionaries back at ModelZucht's instances, undoing any replacement that
            // getTierDaten made through ref.
            Linear = ModelZucht.Linear;
            Kommentar = ModelZucht.Kommentar;
            Tier = ModelZucht.Tier;
            Title = sTitel;
        }

        /// <summary>
        /// Routes the toolbar save through the button's click handler, so the same focus change,
        /// save and count refresh run.
        /// </summary>
        public override void toolbarSaveClick()
        {
            buttonSave.CallOnClick();
        }

        /// <summary>
        /// Runs when the garbage collector finalises this instance, at a time the runtime chooses.
        /// It empties ModelViewZucht._Tiere like the close paths do.
        /// </summary>
        ~Zucht_BZB()
        {
            ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
        }
    }
}
