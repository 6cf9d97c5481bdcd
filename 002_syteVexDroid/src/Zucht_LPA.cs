/*
 * Android activity for entering test data for one animal at a time, in the mode held by the static
 * testArt ("regulär" or "vorab") when the screen is created. An animal is chosen by typed number,
 * list selection or a scanned code, and setTierData resolves it to a DSaId. That DSaId is checked
 * against the mode; if it passes, the animal's stored values are loaded into the form through the
 * shared Tier, Linear and Kommentar dictionaries and the data fields are unlocked. Key handlers
 * move focus from field to field as values are typed. Saving copies the fields back into those
 * dictionaries and hands them to ModelZucht.vorgaengeEintragen, then clears and locks the form for
 * the next animal.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.Content;
using syteVex.Model;
using Android.Runtime;
using syteVex.ModelView;
using ZXing.Mobile;
using syteVex.DatenModel;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using syteVex.Klassen;

namespace syteVex.Droid
{
    /// <summary>
    /// Exported = false means only this app can start the activity, and the layout is fixed to
    /// portrait.
    /// </summary>
    [Activity(Label = "Zucht_LPA", Exported = false, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class Zucht_LPA : BaseActivity
    {
        /// <summary>
        /// Number of the last animal looked up. It starts as "0", and the number field's
        /// FocusChange handler puts it back whenever the field loses focus while empty.
        /// </summary>
        private string sTierNr = "0";
        /// <summary>
        /// Key returned by ModelViewZucht.getDsaId for the loaded animal. It is passed to the mode
        /// checks, to getTierDaten and to vorgaengeEintragen when saving.
        /// </summary>
        private string DSaId = "0";

        /// <summary>
        /// Title prefix. OnCreate appends testArt to it, and setTierData shows it followed by the
        /// selected type and the animal number.
        /// </summary>
        private string sTitel = "El-Test LPA ";
        /// <summary>
        /// Set through the ref parameter of getDsaId on each lookup; when true, the Ident field is
        /// painted red.
        /// </summary>
        private bool doppelteIdent = false;

        //Felder vom Bildschirm
        private Button buttonSave;
        /// <summary>
        /// Data and descriptive fields. setTierData fills them from the dictionaries, and
        /// DatenSpeichern reads the data fields back.
        /// </summary>
        private EditText editTextKombination, editTextTestDT, editTextMutter, editTextWurf, editTextVKOhrmarke, editTextBucht, editTextGewicht, editTextZitzenLi, editTextZitzenRe,
            editTextStuelp, editTextAbgesch, editTextLTZ, editTextAlter, editTextBemerkung, editTextIdent, editTextManaOhrm;
        /// <summary>
        /// spinnerTierCodeArt chooses the number type used in every lookup. spinnerZuchtTech lists
        /// the technicians from table T_03, with a blank first entry.
        /// </summary>
        private Spinner spinnerTierCodeArt, spinnerZuchtTech;
        /// <summary>
        /// Animal number entry. Pressing Enter, picking a suggestion or scanning all end in
        /// setTierData.
        /// </summary>
        private AutoCompleteTextView autoCompleteTextViewTierNr;
        /// <summary>
        /// Code fields: Anomalie uses table A_01, and the three Ausfall fields use table T_01. A
        /// number typed into one of them is shown as its text through Codes.CodeToText, and on save
        /// the text is turned back into a code.
        /// </summary>
        private AutoCompleteTextView autoCompleteTextViewAnomalie;
        private AutoCompleteTextView autoCompleteTextViewAusfall1;
        private AutoCompleteTextView autoCompleteTextViewAusfall2;
        private AutoCompleteTextView autoCompleteTextViewAusfallKommentar;
        /// <summary>
        /// Fields reached by the automatic focus chain in EventKeyPress; DatenSpeichern stores them
        /// in the Linear dictionary.
        /// </summary>
        private EditText editTextSP1, editTextSP2, editTextSP3, editTextSP4, editTextGD2, editTextGD4, editTextVSt, editTextVFe, editTextVLB, editTextHSt, editTextHFe, editTextHLB, editTextBemS, editTextBemR, editTextRahH, editTextRahL, editTextHKu, editTextHKl;
        /// <summary>
        /// Labels whose texts are set in BeschriftungSetzen. textViewAnzahlTiere shows the count
        /// from getAnzahlTiere.
        /// </summary>
        private TextView textViewTestDT, textViewAlter, textViewZuchtTech, textViewLTZ, textViewKombination, textViewMutter, textViewWurf, textViewVK, 
            textViewBucht, textViewGewicht, textViewZitzen, textViewStuelp, textViewAbgesch, textViewAnomalie, textViewVorn, textViewHinten, textViewBem, textViewRah, 
            textViewSpeck, textViewAusfall1, textViewAusfall2, textViewAusfallKom, textViewBemerkung, textViewAnzahlTiere;
        /// <summary>
        /// Labels for the read-only Ident and ManaOhrm fields, which get fixed texts rather than
        /// localized ones.
        /// </summary>
        private TextView textViewIdent, textViewManaOhrm;

        private DateTime date;
        /// <summary>
        /// Date behind the date picker. ComboBoxen_fuellen seeds it from the model or today,
        /// OnCreateDialog re-reads it from the field, and OnDateSet replaces it.
        /// </summary>
        private DateTime testDT;

        //lokale Variablen
        public static string testArt = "regulär"; //vorab und regulär
        /// <summary>
        /// Model created in OnCreate for the current testArt. It supplies the stored test date and
        /// technician, the animal count, the checks and ErrorMessage, and it performs the save.
        /// </summary>
        private ModelZucht _ModelZucht;

        /// <summary>
        /// Static dictionaries that hold the current animal's values. setTierData fills them by
        /// ref, DatenSpeichern overwrites their entries from the form, and felderLeeren reassigns
        /// them from ModelZucht. Because they are static, every instance of this activity shares
        /// them.
        /// </summary>
        public static Dictionary<string, string> Kommentar = ModelZucht.Kommentar;
        public static Dictionary<string, string> Linear = ModelZucht.Linear;
        /// <summary>
        /// Inside this class the plain name Tier means this dictionary, so setTierData has to write
        /// the class of that name as syteVex.Klassen.Tier.
        /// </summary>
        private static Dictionary<string, string> Tier = ModelZucht.Tier;

        /// <summary>
        /// The order of steps matters. Views must be looked up before labels and handlers use them,
        /// and the spinners need their adapters from ComboBoxen_fuellen before Init selects the
        /// stored technician in one of them.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Zucht_LPA);
            // testArt is read here once, so the title and the ModelZucht instance keep the mode it
            // had when the screen opened.
            sTitel += testArt;
            Title = sTitel;

            _ModelZucht = new ModelZucht(testArt);

            elementeDefinieren();
            BeschriftungSetzen();
            EventsSetzen();

            ComboBoxen_fuellen();
            // Init locks the form and focuses the number field. anzahlTiereAktualisieren then
            // shows the current count.
            Init();
            anzahlTiereAktualisieren();

            // bool.Parse accepts only True or False (case-insensitive), so any other
            // ExterneTastatur value throws here. When it is true, the soft keyboard is hidden from
            // the start.
            if (bool.Parse(Settings.ExterneTastatur))
            {
                var InputManager = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
                InputManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
            }

            setOrientation();

        }

        /// <summary>
        /// Disables the menu item at index toolbarZucht each time the options menu is prepared for
        /// this screen.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            menu.GetItem(toolbarZucht).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Only id 0 is handled: it builds a date picker starting at the date currently shown in
        /// editTextTestDT. Any other id returns null.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case 0:
                    // Convert.ToDateTime parses with the current culture, which matches the short
                    // date pattern "d" used to write the field. The field must therefore hold a
                    // valid date, or this call throws.
                    testDT = Convert.ToDateTime(editTextTestDT.Text);
                    // Android date pickers count months from 0, hence Month - 1. For 15 March the
                    // dialog receives year, 2 and 15.
                    return new DatePickerDialog(this, OnDateSet, testDT.Year, testDT.Month - 1, testDT.Day);
            }

            return null;
        }
        /// <summary>
        /// Writes the picked date back in short date form. If a Wurf date is present, the age is
        /// recalculated with getTestAlter from the test date and the Wurf date.
        /// </summary>
        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            testDT = e.Date;
            editTextTestDT.Text = testDT.ToString("d");
            // With an empty Wurf field, which is the case when no animal is loaded, the age is
            // left unchanged.
            if (editTextWurf.Text.Trim().Length > 0)
            {
                editTextAlter.Text = ModelViewZucht.getTestAlter(Convert.ToDateTime(editTextTestDT.Text), Convert.ToDateTime(editTextWurf.Text)).ToString();
            }
        }

        /// <summary>
        /// A non-empty animal number together with an enabled Save button means a loaded animal has
        /// not been saved, so the user is asked first. Yes resets ModelViewZucht._Tiere and closes
        /// the screen, and No leaves it open. In every other case the map is reset and the screen
        /// closes at once.
        /// </summary>
        public override void OnBackPressed()
        {
            if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled == true)
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Belegen_Daten_Hinweis", ""), ModelLocalize.GetString("F_Belegen_Daten_Close", ""), ModelLocalize.GetString("F_Button_Ja", ""), delegate (System.Object sender, Android.Content.DialogClickEventArgs args)
                {

                    // The shared _Tiere map is replaced by an empty one before the activity
                    // finishes, so it keeps no entries from this screen.
                    ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                    this.Finish();

                }, ModelLocalize.GetString("F_Button_Nein", ""), delegate (System.Object sender, Android.Content.DialogClickEventArgs args)
                {

                });
            }
            else
            {
                ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                this.Finish();
            }

        }

        /// <summary>
        /// Sets labels, hints and the Save caption from ModelLocalize keys, with "" as the second
        /// argument each time.
        /// </summary>
        private void BeschriftungSetzen()
        {
            textViewTestDT.Text = ModelLocalize.GetString("F_Zucht_Testdatum", "");
            textViewAlter.Text = ModelLocalize.GetString("F_Zucht_Alter", "");
            textViewZuchtTech.Text = ModelLocalize.GetString("F_Zucht_Techniker", "");
            textViewLTZ.Text = ModelLocalize.GetString("F_Zucht_LTZ", "");
            textViewKombination.Text = ModelLocalize.GetString("F_Zucht_Kombination", "");
            textViewMutter.Text = ModelLocalize.GetString("F_Zucht_Mutter", "");
            textViewWurf.Text = ModelLocalize.GetString("F_Zucht_Wurf", "");
            textViewVK.Text = ModelLocalize.GetString("F_Zucht_VKOhrm", "");
            textViewBucht.Text = ModelLocalize.GetString("F_Zucht_Bucht", "");
            textViewManaOhrm.Text = "ManaOhrm";
            textViewIdent.Text = "Ident";
            textViewGewicht.Text = ModelLocalize.GetString("F_Zucht_Gewicht", "");
            textViewZitzen.Text = ModelLocalize.GetString("F_Zucht_Zitzen", "");
            textViewStuelp.Text = ModelLocalize.GetString("F_Zucht_Stuelp", "");
            textViewAbgesch.Text = ModelLocalize.GetString("F_Zucht_Abgesch", "");
            textViewAnomalie.Text = ModelLocalize.GetString("F_Zucht_Anomalie", "");
            textViewSpeck.Text = ModelLocalize.GetString("F_Zucht_Speck", "");
            textViewVorn.Text = ModelLocalize.GetString("F_Zucht_Vorne", "");
            textViewHinten.Text = ModelLocalize.GetString("F_Zucht_Hinten", "");
            textViewBem.Text = ModelLocalize.GetString("F_Zucht_Bemuskelung", "");
            textViewRah.Text = ModelLocalize.GetString("F_Zucht_Rahmen", "");
            editTextZitzenLi.Hint = ModelLocalize.GetString("F_Zucht_Zitzen_Links", "");
            editTextZitzenRe.Hint = ModelLocalize.GetString("F_Zucht_Zitzen_Rechts", "");
            editTextVSt.Hint = ModelLocalize.GetString("F_Zucht_Vorne_St", "");
            editTextVFe.Hint = ModelLocalize.GetString("F_Zucht_Vorne_Fe", "");
            editTextVLB.Hint = ModelLocalize.GetString("F_Zucht_Vorne_LB", "");
            editTextHSt.Hint = ModelLocalize.GetString("F_Zucht_Hinten_St", "");
            editTextHFe.Hint = ModelLocalize.GetString("F_Zucht_Hinten_Fe", "");
            editTextHKl.Hint = ModelLocalize.GetString("F_Zucht_Hinten_Kl", "");
            editTextHLB.Hint = ModelLocalize.GetString("F_Zucht_Hinten_LB", "");
            editTextHKu.Hint = ModelLocalize.GetString("F_Zucht_Hinten_Kuh", "");
            editTextBemR.Hint = ModelLocalize.GetString("F_Zucht_Bem_R", "");
            editTextBemS.Hint = ModelLocalize.GetString("F_Zucht_Bem_S", "");
            editTextRahH.Hint = ModelLocalize.GetString("F_Zucht_Rah_H", "");
            editTextRahL.Hint = ModelLocalize.GetString("F_Zucht_Rah_L", "");
            textViewAusfall1.Text = ModelLocalize.GetString("F_Zucht_Ausfall_1", "");
            textViewAusfall2.Text = ModelLocalize.GetString("F_Zucht_Ausfall_2", "");
            textViewAusfallKom.Text = ModelLocalize.GetString("F_Zucht_Ausfall_Kommentar", "");
            textViewBemerkung.Text = ModelLocalize.GetString("F_Zucht_Bemerkung", "");
            buttonSave.Text = ModelLocalize.GetString("F_Speichern", "");
        }

        /// <summary>
        /// Initializes the ZXing scanner with the Application and looks up every view by its
        /// resource id. All other methods rely on these fields being set, which is why OnCreate
        /// calls this first.
        /// </summary>
        private void elementeDefinieren()
        {
            ZXing.Mobile.MobileBarcodeScanner.Initialize(Application);
            scanner = new ZXing.Mobile.MobileBarcodeScanner();

            editTextTestDT = FindViewById<EditText>(Resource.Id.editTextTestDT);
            editTextKombination = FindViewById<EditText>(Resource.Id.editTextKombination);
            editTextMutter = FindViewById<EditText>(Resource.Id.editTextMutter);
            editTextWurf = FindViewById<EditText>(Resource.Id.editTextWurf);
            editTextVKOhrmarke = FindViewById<EditText>(Resource.Id.editTextVKOhrmarke);
            editTextBucht = FindViewById<EditText>(Resource.Id.editTextBucht);
            editTextGewicht = FindViewById<EditText>(Resource.Id.editTextGewicht);
            editTextZitzenLi = FindViewById<EditText>(Resource.Id.editTextZitzenLi);
            editTextZitzenRe = FindViewById<EditText>(Resource.Id.editTextZitzenRe);
            editTextStuelp = FindViewById<EditText>(Resource.Id.editTextStuelp);
            editTextAbgesch = FindViewById<EditText>(Resource.Id.editTextAbgesch);
            
            editTextManaOhrm = FindViewById<EditText>(Resource.Id.editTextManaOhrm);
            editTextIdent = FindViewById<EditText>(Resource.Id.editTextIdent);

            editTextSP1 = FindViewById<EditText>(Resource.Id.editTextSP1);
            editTextSP2 = FindViewById<EditText>(Resource.Id.editTextSP2);
            editTextSP3 = FindViewById<EditText>(Resource.Id.editTextSP3);
            editTextSP4 = FindViewById<EditText>(Resource.Id.editTextSP4);

            editTextGD2 = FindViewById<EditText>(Resource.Id.editTextGD2);
            editTextGD4 = FindViewById<EditText>(Resource.Id.editTextGD4);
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

            // The layout id of the number field is autoCompleteTextViewNr.
            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewNr);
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
        /// Attaches the view handlers once per OnCreate. The Enter handlers for Anomalie and the
        /// Ausfall fields are attached later, in ComboBoxen_fuellen.
        /// </summary>
        private void EventsSetzen()
        {
            // Each type selection reloads the number suggestions from getTierItem for testArt and
            // the chosen type. The choice is then stored through Settings.setSettings and in
            // Settings.SelectBoxTierArtZucht, which ComboBoxen_fuellen reads to restore the
            // selection.
            spinnerTierCodeArt.ItemSelected += (sender, e) =>
            {
                var s = (Spinner)sender;
                if (s.HasFocus == true || s.HasFocus == false)
                {
                    List<string> result;
                    result = ModelViewZucht.getTierItem(testArt, s.GetItemAtPosition(e.Position).ToString(), "");
                    ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Resource.Layout.Xamarin_simple_spinner_item, result);
                    autoCompleteTextViewTierNr.Adapter = adapter;

                    Settings.setSettings("SelectBoxTierArtZucht", spinnerTierCodeArt.SelectedItem.ToString());
                    Settings.SelectBoxTierArtZucht = spinnerTierCodeArt.SelectedItem.ToString();
                }
            };

            // Tapping the focused number field clears it when it has text and opens the suggestion
            // list when it is empty. Any exception from ShowDropDown is caught and ignored.
            autoCompleteTextViewTierNr.Click += (sender, e) =>
             {
                 if (autoCompleteTextViewTierNr.HasFocus == true)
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

            autoCompleteTextViewTierNr.KeyPress += (s, arg) =>
            {
                arg.Handled = false;
                // Reacts only when the key is released, and only to Enter or key code 160. The
                // number is trimmed, looked up with the selected type, and the key is consumed;
                // all other keys reach the field normally.
                if (arg.Event.Action == Android.Views.KeyEventActions.Up && (arg.KeyCode == Android.Views.Keycode.Enter || (int)arg.KeyCode == 160))
                {
                    autoCompleteTextViewTierNr.Text = autoCompleteTextViewTierNr.Text.Trim();
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
                    arg.Handled = true;
                }
            };

            // Picking a suggestion looks the animal up straight away, with the currently selected
            // type.
            autoCompleteTextViewTierNr.ItemClick += (sender, e) =>
             {
                 setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
             };

            // If the field loses focus while empty, the last looked-up number comes back. For
            // example, a tap that cleared 123 and was followed by moving elsewhere restores 123.
            autoCompleteTextViewTierNr.FocusChange += (sender, e) => {

                if (autoCompleteTextViewTierNr.HasFocus)
                {

                }
                else
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length < 1)
                        autoCompleteTextViewTierNr.Text = sTierNr;
                }
            };

            // A long press opens a popup menu whose scanBarCode item gets a localized title.
            // Clicking a menu item starts the ZXing scan.
            autoCompleteTextViewTierNr.LongClick += (sender, e) =>
            {
                PopupMenu menu = new PopupMenu(this, autoCompleteTextViewTierNr);
                menu.Inflate(Resource.Menu.PopUpMenu);

                var m = menu.Menu.FindItem(Resource.Id.scanBarCode);
                m.SetTitle(ModelLocalize.GetString("F_Button_Scanner", ""));

                menu.MenuItemClick += async (s, f) =>
                {
                    // The scan is awaited, so the rest of the handler runs once scanning ends. A
                    // null result leaves the form unchanged; a scanned text goes through
                    // setTierData with the selected type.
                    var result = await scanner.Scan(mobileBarcodeScanningOptions);
                    if (result != null)
                    {
                        Spinner spinnerTierCodeArt = FindViewById<Spinner>(Resource.Id.spinnerTierCodeArt);
                        setTierData(result.Text, spinnerTierCodeArt.SelectedItem.ToString());
                    }
                };

                menu.Show();
            };

            // Both tapping the date field and giving it focus call ShowDialog(0), which reaches
            // OnCreateDialog with id 0.
            editTextTestDT.Click += (e, f) =>
            {
                ShowDialog(0);

            };
            editTextTestDT.FocusChange += (sender, e) =>
            {
                if (editTextTestDT.HasFocus == true)
                {
                    ShowDialog(0);
                }

            };

            buttonSave.Click += (e, f) =>
            {
                // Moving focus to Save first makes the field being edited lose focus, so its
                // FocusChange handler, such as the code-to-text conversion, runs before
                // DatenSpeichern reads the fields.
                buttonSave.RequestFocusFromTouch();
                DatenSpeichern();
                // After saving, focus returns to the number field for the next animal, and the
                // count is refreshed.
                autoCompleteTextViewTierNr.RequestFocusFromTouch();
                anzahlTiereAktualisieren();
            };

            // Every field in the focus chain shares EventKeyPress. Bucht and Bemerkung are not
            // attached to it, so typing in them never moves focus.
            editTextVKOhrmarke.KeyPress += EventKeyPress;
            editTextGewicht.KeyPress += EventKeyPress;
            editTextZitzenLi.KeyPress += EventKeyPress;
            editTextZitzenRe.KeyPress += EventKeyPress;
            editTextStuelp.KeyPress += EventKeyPress;
            editTextAbgesch.KeyPress += EventKeyPress;
            editTextSP1.KeyPress += EventKeyPress;
            editTextSP2.KeyPress += EventKeyPress;
            editTextSP3.KeyPress += EventKeyPress;
            editTextSP4.KeyPress += EventKeyPress;
            editTextGD2.KeyPress += EventKeyPress;
            editTextGD4.KeyPress += EventKeyPress;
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

            // EventFocusChange only hides the soft keyboard. Attaching it to the number field
            // works because AutoCompleteTextView derives from EditText, the type the handler casts
            // to.
            autoCompleteTextViewTierNr.FocusChange += EventFocusChange;
            editTextGewicht.FocusChange += EventFocusChange;
            editTextVKOhrmarke.FocusChange += EventFocusChange;
            editTextZitzenLi.FocusChange += EventFocusChange;
            editTextZitzenRe.FocusChange += EventFocusChange;
            editTextStuelp.FocusChange += EventFocusChange;
            editTextAbgesch.FocusChange += EventFocusChange;
            editTextSP1.FocusChange += EventFocusChange;
            editTextSP2.FocusChange += EventFocusChange;
            editTextSP3.FocusChange += EventFocusChange;
            editTextSP4.FocusChange += EventFocusChange;
            editTextGD2.FocusChange += EventFocusChange;
            editTextGD4.FocusChange += EventFocusChange;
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

            // Recalculates LTZ on every change of the weight. LTZ is blanked when the weight is
            // empty or when either the weight or the age is not a number; for weight 95 and age
            // 150 it shows getLTZ(95, 150).
            editTextGewicht.AfterTextChanged += (sender, e) =>
            {
                if (editTextGewicht.Text.Length > 0)
                {
                    double i, t;
                    if (double.TryParse(editTextGewicht.Text, out i) && double.TryParse(editTextAlter.Text, out t))
                    {
                        editTextLTZ.Text = ModelViewZucht.getLTZ(i, t).ToString();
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

            //Anomalie
            autoCompleteTextViewAnomalie.Click += (sender, e) =>
            {
                // Tap behaviour matches the number field: a filled field is cleared and an empty
                // one opens its list. The three Ausfall fields below repeat this exactly.
                if (autoCompleteTextViewAnomalie.HasFocus == true)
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
            // When the field loses focus, a bare number such as 12 is replaced by CodeToText("12",
            // "A_01"). Text with a dash after its first character, such as "12 - x", is cut at the
            // first dash and the number in front of it is converted the same way. Any other text
            // stays as typed.
            autoCompleteTextViewAnomalie.FocusChange += (sender, args) =>
            {
                if (args.HasFocus == false)
                {
                    int a = 0;
                    if (int.TryParse(autoCompleteTextViewAnomalie.Text, out a))
                    {
                        autoCompleteTextViewAnomalie.Text = Codes.CodeToText(a.ToString(), "A_01");
                    }
                    else
                    {
                        // IndexOf > 0 ignores a dash in the first position. A negative number such
                        // as -5 has already been handled by the TryParse above.
                        if (autoCompleteTextViewAnomalie.Text.IndexOf("-") > 0)
                        {
                            if (int.TryParse(autoCompleteTextViewAnomalie.Text.Split("-")[0].Trim(), out a))
                            {
                                autoCompleteTextViewAnomalie.Text = Codes.CodeToText(a.ToString(), "A_01");
                            }
                        }
                        
                    }
                }
            };

            //Ausfall
            autoCompleteTextViewAusfall1.Click += (sender, e) =>
            {
                if (autoCompleteTextViewAusfall1.HasFocus == true)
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

            // Same conversion as for Anomalie, but with table T_01. Ausfall2 and AusfallKommentar
            // below work the same way.
            autoCompleteTextViewAusfall1.FocusChange += (sender, args) =>
            {
                if (args.HasFocus == false)
                {
                    int a = 0;
                    if (int.TryParse(autoCompleteTextViewAusfall1.Text, out a))
                    {
                        autoCompleteTextViewAusfall1.Text = Codes.CodeToText(a.ToString(), "T_01");
                    }
                    else
                    {
                        if (autoCompleteTextViewAusfall1.Text.IndexOf("-") > 0)
                        {
                            if (int.TryParse(autoCompleteTextViewAusfall1.Text.Split("-")[0].Trim(), out a))
                            {
                                autoCompleteTextViewAusfall1.Text = Codes.CodeToText(a.ToString(), "T_01");
                            }
                        }
                    }
                }
            };
            autoCompleteTextViewAusfall1.ItemClick += (sender, e) =>
             {

             };

            autoCompleteTextViewAusfall2.Click += (sender, e) =>
            {
                if (autoCompleteTextViewAusfall2.HasFocus == true)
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

            autoCompleteTextViewAusfall2.FocusChange += (sender, args) =>
            {
                if (args.HasFocus == false)
                {
                    int a = 0;
                    if (int.TryParse(autoCompleteTextViewAusfall2.Text, out a))
                    {
                        autoCompleteTextViewAusfall2.Text = Codes.CodeToText(a.ToString(), "T_01");
                    }
                    else
                    {
                        if (autoCompleteTextViewAusfall2.Text.IndexOf("-") > 0)
                        {
                            if (int.TryParse(autoCompleteTextViewAusfall2.Text.Split("-")[0].Trim(), out a))
                            {
                                autoCompleteTextViewAusfall2.Text = Codes.CodeToText(a.ToString(), "T_01");
                            }
                        }
                    }
                }
            };

            autoCompleteTextViewAusfallKommentar.Click += (sender, e) =>
            {
                if (autoCompleteTextViewAusfallKommentar.HasFocus == true)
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

            autoCompleteTextViewAusfallKommentar.FocusChange += (sender, args) =>
            {
                if (args.HasFocus == false)
                {
                    int a = 0;
                    if (int.TryParse(autoCompleteTextViewAusfallKommentar.Text, out a))
                    {
                        autoCompleteTextViewAusfallKommentar.Text = Codes.CodeToText(a.ToString(), "T_01");
                    }
                    else
                    {
                        if (autoCompleteTextViewAusfallKommentar.Text.IndexOf("-") > 0)
                        {
                            if (int.TryParse(autoCompleteTextViewAusfallKommentar.Text.Split("-")[0].Trim(), out a))
                            {
                                autoCompleteTextViewAusfallKommentar.Text = Codes.CodeToText(a.ToString(), "T_01");
                            }
                        }
                    }
                }
            };

            // Selecting a technician while an animal is loaded (the weight field is enabled) moves
            // focus to Gewicht when feldZucht is "0" and to VKOhrmarke otherwise. setTierData uses
            // the same rule.
            spinnerZuchtTech.ItemSelected += (e, f) =>
            {
                if (editTextGewicht.Enabled == true)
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
        /// Shows the number returned by ModelZucht.getAnzahlTiere. It is called at start and after
        /// each press of Save.
        /// </summary>
        private void anzahlTiereAktualisieren()
        {
            textViewAnzahlTiere.Text = _ModelZucht.getAnzahlTiere().ToString();
        }

        /// <summary>
        /// When a field gains focus and ExterneTastatur is true, the soft keyboard is hidden so
        /// that input comes from the external keyboard.
        /// </summary>
        private void EventFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            var editText = (EditText)sender;
            if (e.HasFocus == true)
            {
                if (bool.Parse(Settings.ExterneTastatur))
                {
                    var InputManager = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
                    InputManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                }
            }
        }

        /// <summary>
        /// Shared key handler that moves focus along a fixed field order once the focused field
        /// reaches its expected length or Enter is pressed. With an external keyboard it reacts on
        /// key release, otherwise on key press. i is 1 or 0 accordingly and is added to each target
        /// length, so Gewicht moves on at 3 characters on release or at 2 on press.
        /// </summary>
        private void EventKeyPress(object sender, View.KeyEventArgs e)
        {
            System.Console.WriteLine(e.Event.Action.ToString() + " -> " + e.KeyCode.ToString());

            // NumLock is ignored completely, so it never advances focus.
            if (e.KeyCode == Keycode.NumLock)
            {

            }
            else if (e.Event.Action == Android.Views.KeyEventActions.Up && bool.Parse(Settings.ExterneTastatur) || (e.Event.Action == Android.Views.KeyEventActions.Down && !bool.Parse(Settings.ExterneTastatur)))
            {
                // Enter and key code 160 both count as Enter; Del and key code 145 both count as
                // delete.
                bool enter = (e.KeyCode == Android.Views.Keycode.Enter || (int)e.KeyCode == 160);
                bool delete = (e.KeyCode == Android.Views.Keycode.Del || (int)e.KeyCode == 145);
                int i = bool.Parse(Settings.ExterneTastatur) ? 1 : 0;

                // Only Enter is consumed, so typed characters still reach the field.
                if (enter == true)
                    e.Handled = true;
                else
                    e.Handled = false;


                // Back repeats the OnBackPressed logic for keys that arrive here. The user is
                // asked before leaving an unsaved animal; otherwise _Tiere is reset and the screen
                // closes.
                if (e.KeyCode == Keycode.Back)
                {
                    if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled == true)
                    {
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Belegen_Daten_Hinweis", ""), ModelLocalize.GetString("F_Belegen_Daten_Close", ""), ModelLocalize.GetString("F_Button_Ja", ""), delegate (System.Object sender2, Android.Content.DialogClickEventArgs args)
                        {

                            ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                            this.Finish();

                        }, ModelLocalize.GetString("F_Button_Nein", ""), delegate (System.Object sender2, Android.Content.DialogClickEventArgs args)
                        {

                        });
                    }
                    else
                    {
                        ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                        this.Finish();
                    }

                }

                // Only the first branch whose field has focus runs. Gewicht moves on at 2 + i
                // characters or on Enter, but never while it is empty. With feldZucht "0" it goes
                // to VKOhrmarke, otherwise to ZitzenLi.
                if (editTextGewicht.HasFocus == true && (editTextGewicht.Text.Trim().Length == (2 + i) || enter == true))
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
                else if (editTextVKOhrmarke.HasFocus == true && (editTextVKOhrmarke.Text.Trim().Length == (int.Parse(Settings.VKLaenge) - 1 + i) || enter == true))
                {
                    // VKOhrmarke moves on at VKLaenge - 1 + i characters; with VKLaenge 8 that is
                    // 7 on key press or 8 on release. int.Parse throws if VKLaenge is not a
                    // number. With feldZucht "1", Gewicht comes next and then leads to ZitzenLi;
                    // any other value goes straight to ZitzenLi.
                    if (Settings.feldZucht == "1")
                    {
                        editTextGewicht.RequestFocus();
                    }
                    else
                    {
                        editTextZitzenLi.RequestFocus();
                    }

                }
                else if (editTextZitzenLi.HasFocus == true && ((delete == false && editTextZitzenLi.Text.Trim().Length == i) || editTextZitzenLi.Text.Trim().Length == (1 + i) || enter == true))
                {
                    // ZitzenLi and ZitzenRe also move on for any key other than delete when their
                    // length equals i. Without an external keyboard, a digit pressed into an empty
                    // field therefore passes focus on at once, while a delete at that length stays
                    // put.
                    editTextZitzenRe.RequestFocus();
                }
                else if (editTextZitzenRe.HasFocus == true && ((delete == false && editTextZitzenRe.Text.Trim().Length == i) || editTextZitzenRe.Text.Trim().Length == (1 + i) || enter == true))
                {
                    editTextStuelp.RequestFocus();
                }
                else if (editTextStuelp.HasFocus == true && (editTextStuelp.Text.Trim().Length == i || enter == true))
                {
                    // Stuelp, Abgesch and the fields from VSt to RahL move on when their length
                    // equals i, or on Enter. SP1 to GD4 wait for 1 + i characters.
                    editTextAbgesch.RequestFocus();
                }
                else if (editTextAbgesch.HasFocus == true && (editTextAbgesch.Text.Trim().Length == i || enter == true))
                {
                    // Order from here: SP1, SP2, SP3, SP4, GD2, GD4, VSt, VFe, VLB, HSt, HFe, HKl,
                    // HLB, HKu, BemR, BemS, RahH, RahL.
                    editTextSP1.RequestFocus();
                }
                else if (editTextSP1.HasFocus == true && (editTextSP1.Text.Trim().Length == (1 + i) || enter == true))
                {
                    editTextSP2.RequestFocus();
                }
                else if (editTextSP2.HasFocus == true && (editTextSP2.Text.Trim().Length == (1 + i) || enter == true))
                {
                    editTextSP3.RequestFocus();
                }
                else if (editTextSP3.HasFocus == true && (editTextSP3.Text.Trim().Length == (1 + i) || enter == true))
                {
                    editTextSP4.RequestFocus();
                }
                else if (editTextSP4.HasFocus == true && (editTextSP4.Text.Trim().Length == (1 + i) || enter == true))
                {
                    editTextGD2.RequestFocus();
                }
                else if (editTextGD2.HasFocus == true && (editTextGD2.Text.Trim().Length == (1 + i) || enter == true))
                {
                    editTextGD4.RequestFocus();
                }
                else if (editTextGD4.HasFocus == true && (editTextGD4.Text.Trim().Length == (1 + i) || enter == true))
                {
                    editTextVSt.RequestFocus();
                }
                else if (editTextVSt.HasFocus == true && (editTextVSt.Text.Trim().Length == i || enter == true))
                {
                    editTextVFe.RequestFocus();
                }
                else if (editTextVFe.HasFocus == true && (editTextVFe.Text.Trim().Length == i || enter == true))
                {
                    editTextVLB.RequestFocus();
                }
                else if (editTextVLB.HasFocus == true && (editTextVLB.Text.Trim().Length == i || enter == true))
                {
                    editTextHSt.RequestFocus();
                }
                else if (editTextHSt.HasFocus == true && (editTextHSt.Text.Trim().Length == i || enter == true))
                {
                    editTextHFe.RequestFocus();
                }
                else if (editTextHFe.HasFocus == true && (editTextHFe.Text.Trim().Length == i || enter == true))
                {
                    editTextHKl.RequestFocus();
                }
                else if (editTextHKl.HasFocus == true && (editTextHKl.Text.Trim().Length == i || enter == true))
                {
                    editTextHLB.RequestFocus();
                }
                else if (editTextHLB.HasFocus == true && (editTextHLB.Text.Trim().Length == i || enter == true))
                {
                    editTextHKu.RequestFocus();
                }
                else if (editTextHKu.HasFocus == true && (editTextHKu.Text.Trim().Length == i || enter == true))
                {
                    editTextBemR.RequestFocus();
                }
                else if (editTextBemR.HasFocus == true && (editTextBemR.Text.Trim().Length == i || enter == true))
                {
                    editTextBemS.RequestFocus();
                }
                else if (editTextBemS.HasFocus == true && (editTextBemS.Text.Trim().Length == i || enter == true))
                {
                    editTextRahH.RequestFocus();
                }
                else if (editTextRahH.HasFocus == true && (editTextRahH.Text.Trim().Length == i || enter == true))
                {
                    editTextRahL.RequestFocus();
                }
                else if (editTextRahL.HasFocus == true && (editTextRahL.Text.Trim().Length == i || enter == true))
                {
                    // The last field in the chain hides the soft keyboard and gives focus to Save.
                    var InputManager = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
                    InputManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                    buttonSave.RequestFocus();
                }

            }

        }

        /// <summary>
        /// Copies the form into the shared dictionaries and saves through vorgaengeEintragen. On
        /// failure the model's ErrorMessage is shown and the form keeps its contents. On success
        /// the form is cleared and locked, focus returns to the number field and a save notice
        /// appears.
        /// </summary>
        private void DatenSpeichern()
        {
            // The keys written here match the keys setTierData reads when it fills the fields.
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
            Linear["SP4"] = editTextSP4.Text;
            Linear["GD2"] = editTextGD2.Text;
            Linear["GD4"] = editTextGD4.Text;
            // Field names and dictionary keys differ here: VSt is stored as VHS, VLB as LBV, HSt
            // as HHS, HLB as LBH and HKu as HKh.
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

            // The technician's text is converted back to its code with table T_03, and the test
            // date is stored as the text shown in the field.
            _ModelZucht.Zuchttechniker = Codes.TextToCode(spinnerZuchtTech.SelectedItem.ToString(), "T_03");
            _ModelZucht.Testdatum = editTextTestDT.Text;

            int num;
            // A field holding only a number is stored as that number. Any other text, such as a
            // picked list entry, is converted with TextToCode and table T_01.
            Kommentar["Ausfall1"] = int.TryParse(autoCompleteTextViewAusfall1.Text.Trim(),out num) ? autoCompleteTextViewAusfall1.Text.Trim() : Codes.TextToCode(autoCompleteTextViewAusfall1.Text, "T_01");
            Kommentar["Ausfall2"] = int.TryParse(autoCompleteTextViewAusfall2.Text.Trim(), out num) ? autoCompleteTextViewAusfall2.Text.Trim() : Codes.TextToCode(autoCompleteTextViewAusfall2.Text, "T_01");
            Kommentar["AusfallKom"] = int.TryParse(autoCompleteTextViewAusfallKommentar.Text.Trim(), out num) ? autoCompleteTextViewAusfallKommentar.Text.Trim() : Codes.TextToCode(autoCompleteTextViewAusfallKommentar.Text.ToString(), "T_01");
            // Kommentar is always saved as an empty string from this screen.
            Kommentar["Kommentar"] = "";
            Kommentar["Bemerkung"] = editTextBemerkung.Text;
            // Anomalie has no shortcut for bare numbers; its text always goes through TextToCode
            // with table A_01.
            Kommentar["Anomalie"] = Codes.TextToCode(autoCompleteTextViewAnomalie.Text, "A_01");
            
            // The mode is passed as "3" for vorab and as "1" for every other testArt, together
            // with the fixed value "LPA".
            if(!_ModelZucht.vorgaengeEintragen(DSaId,Tier,Linear,Kommentar, testArt == "vorab" ? "3" : "1","LPA"))
            {
                MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", delegate (System.Object sender, Android.Content.DialogClickEventArgs e)
                {

                });
            }
            else
            {
                // After the form is cleared and locked, focus goes to the number field so the next
                // animal can be entered.
                felderLeeren();
                felderDisablen();
                autoCompleteTextViewTierNr.RequestFocus();

                MessageBox.showSave(this);
            }
        }

        /// <summary>
        /// Seeds the test date and fills the spinners and suggestion lists; OnCreate calls it
        /// before Init.
        /// </summary>
        private void ComboBoxen_fuellen()
        {
            // The model's stored test date is used when it has one; otherwise today is used.
            // Either way the date is written in short date form.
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
            
            // Once the adapter and the restored position are set, the type spinner reports a
            // selection, and its handler loads the number suggestions.
            ArrayAdapter<string> adapterTierCodeArt = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, syteVex.Klassen.SpinnerData.getTierCodeArtZucht());
                    adapterTierCodeArt.SetDropDownViewResource(Resource.Layout.Xamarin_simple_spinner_item);
            spinnerTierCodeArt.Adapter = adapterTierCodeArt;
            spinnerTierCodeArt.SetSelection(Klassen.SpinnerData.getSelectedPosition(spinnerTierCodeArt,Settings.SelectBoxTierArtZucht));

            List<string> liste = ModelViewZucht.getText("T_03");
            // A blank entry at index 0 stands for "no technician chosen". setTierData opens the
            // spinner while that entry is selected.
            liste.Insert(0, "");
            ArrayAdapter<string> adapterZuchtTech = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, liste);
                    adapterZuchtTech.SetDropDownViewResource(Resource.Layout.Xamarin_simple_spinner_item);
            spinnerZuchtTech.Adapter = adapterZuchtTech;
            // The stored technician is selected only when the model has one; otherwise the blank
            // first entry remains.
            if (_ModelZucht.Zuchttechniker.Trim().Length > 0)
            {
                spinnerZuchtTech.SetSelection(Klassen.SpinnerData.getSelectedPosition(spinnerZuchtTech, _ModelZucht.Zuchttechniker));
            }

            List<string> resultAnalyse = ModelViewZucht.getText("A_01", true);
            ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Resource.Layout.Xamarin_simple_spinner_item, resultAnalyse);
            autoCompleteTextViewAnomalie.Adapter = adapter;
            // Pressing Enter on a bare Anomalie number shows its A_01 text. If that text is not
            // empty, Ausfall1 is set to the word Anomalie, the keyboard is hidden and Save gets
            // focus. In every case Enter is consumed and the Ausfall1 list is closed.
            autoCompleteTextViewAnomalie.KeyPress += (s, arg) =>
            {
                arg.Handled = false;
                if (arg.Event.Action == Android.Views.KeyEventActions.Down && arg.KeyCode == Android.Views.Keycode.Enter)
                {
                    int num = 0;
                    if (int.TryParse(autoCompleteTextViewAnomalie.Text, out num))
                    {
                        // id-Wert
                        string text = Codes.CodeToText(num.ToString(), "A_01");
                        autoCompleteTextViewAnomalie.Text = text;
                        if (text.Trim().Length > 0)
                        {
                            //Schreibe die Anomalie in das DropDown Ausfall1
                            autoCompleteTextViewAusfall1.Text = "Anomalie";

                            var InputManager = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
                            InputManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                            buttonSave.RequestFocus();
                        }
                    }

                    autoCompleteTextViewAusfall1.DismissDropDown();
                    arg.Handled = true;
                }
            };

            //Ausfall
            List<string> resultAusfall = ModelViewZucht.getText("T_01", true);
            // The three Ausfall fields share the T_01 list, each with its own adapter, and all use
            // AusfallCodeEvent for Enter.
            ArrayAdapter<string> adapterAusfall1 = new ArrayAdapter<string>(this, Resource.Layout.Xamarin_simple_spinner_item, resultAusfall);
            autoCompleteTextViewAusfall1.Adapter = adapterAusfall1;
            autoCompleteTextViewAusfall1.KeyPress += AusfallCodeEvent;

            ArrayAdapter<string> adapterAusfall2 = new ArrayAdapter<string>(this, Resource.Layout.Xamarin_simple_spinner_item, resultAusfall);
            autoCompleteTextViewAusfall2.Adapter = adapterAusfall2;
            autoCompleteTextViewAusfall2.KeyPress += AusfallCodeEvent;

            ArrayAdapter<string> adapterAusfallKom = new ArrayAdapter<string>(this, Resource.Layout.Xamarin_simple_spinner_item, resultAusfall);
            autoCompleteTextViewAusfallKommentar.Adapter = adapterAusfallKom;
            autoCompleteTextViewAusfallKommentar.KeyPress += AusfallCodeEvent;
        }

        /// <summary>
        /// Pressing Enter on a bare number in an Ausfall field shows its T_01 text. If the text is
        /// not empty, focus moves from Ausfall1 to Ausfall2, from Ausfall2 to AusfallKommentar, and
        /// from AusfallKommentar to Save, with the keyboard and list closed. Enter is consumed even
        /// for non-numeric text, in which case it does nothing else.
        /// </summary>
        private void AusfallCodeEvent(object sender, View.KeyEventArgs arg)
        {
            var c = (AutoCompleteTextView)sender;
            arg.Handled = false;

            if (arg.Event.Action == Android.Views.KeyEventActions.Down && arg.KeyCode == Android.Views.Keycode.Enter)
            {
                int num = 0;
                if (int.TryParse(c.Text, out num))
                {
                    // id-Wert
                    string text = Codes.CodeToText(num.ToString(), "T_01");
                    c.Text = text;
                    if (text.Trim().Length > 0)
                    {
                        if (autoCompleteTextViewAusfall1.HasFocus == true)
                        {
                            autoCompleteTextViewAusfall2.RequestFocus();
                        }
                        else if (autoCompleteTextViewAusfall2.HasFocus == true)
                        {
                            autoCompleteTextViewAusfallKommentar.RequestFocus();
                        }
                        else if (autoCompleteTextViewAusfallKommentar.HasFocus == true)
                        {
                            var InputManager = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
                            InputManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                            autoCompleteTextViewAusfallKommentar.DismissDropDown();
                            buttonSave.RequestFocus();
                        }
                    }

                }

                arg.Handled = true;                
            }
        }

        /// <summary>
        /// Central lookup. It resolves the entered or scanned number with the selected type to a
        /// DSaId and rejects animals that fail the mode check. Otherwise it fills every field from
        /// getTierDaten and unlocks data entry.
        /// </summary>
        private void setTierData(string tierId, string typId)
        {
            // The number is first passed through syteVex.Klassen.Tier.getTierId. That result is
            // used for the title, the lookup, the field and sTierNr.
            tierId = syteVex.Klassen.Tier.getTierId(tierId);
            sTierNr = tierId;
            // Example: with sTitel "El-Test LPA regulär", type T and number 123, the title reads
            // "El-Test LPA regulär T 123".
            Title = sTitel + " " + typId + " " + sTierNr;



            // doppelteIdent is set through ref. An empty DSaId means no match and leads to the
            // not-found dialog in the else branch.
            DSaId = ModelViewZucht.getDsaId(tierId, typId, ref doppelteIdent);
            if (DSaId.Trim().Length > 0)
            {
                // A duplicated Ident turns the field red; otherwise it gets a transparent
                // background with the border drawable.
                if (doppelteIdent == true)
                {
                    editTextIdent.SetBackgroundColor(Android.Graphics.Color.Red);
                }

                if (doppelteIdent == false)
                {
                    editTextIdent.SetBackgroundColor(Android.Graphics.Color.Transparent);
                    editTextIdent.SetBackgroundResource(Resource.Drawable.border);
                }
                autoCompleteTextViewTierNr.Text = tierId;

                // In vorab mode a true result from vorAbTest, and in regulär mode a true result
                // from regulaerTest, shows the model's ErrorMessage and clears and locks the form,
                // so the animal cannot be edited.
                if (testArt == "vorab" && _ModelZucht.vorAbTest(DSaId) == true)
                {
                    MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", delegate (System.Object sender, Android.Content.DialogClickEventArgs args)
                    {
                    });

                    felderLeeren();
                    felderDisablen();
                }
                else if (testArt == "regulär" && _ModelZucht.regulaerTest(DSaId) == true)
                {
                    MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", delegate (System.Object sender, Android.Content.DialogClickEventArgs args)
                    {
                    });

                    felderLeeren();
                    felderDisablen();
                }
                else
                {
                    // A false result from tierTesten only shows a note. Loading continues after
                    // the call, and the note's OK handler only sets a local flag.
                    if (!_ModelZucht.tierTesten(DSaId))
                    {
                        //Schreibe eine Meldung, kann weiterbearbeitet werden
                        bool answer = false;
                        MessageBox.showMessage(this, "Hinweis", _ModelZucht.ErrorMessage, "OK", delegate (System.Object sender, Android.Content.DialogClickEventArgs args)
                         {
                             answer = true;
                         });
                    }
                    // getTierDaten fills the three dictionaries by ref and returns the animal's
                    // base data.
                    valtedor_AfETier result = ModelViewZucht.getTierDaten(DSaId,ref Tier,ref Linear, ref Kommentar);

                    // Kombination joins HerkV and HerkM with an x; for example, 3 and 5 give 3x5.
                    editTextKombination.Text = result.HerkV.ToString() + "x" + result.HerkM.ToString();
                    editTextMutter.Text = result.MutterId;
                    editTextWurf.Text = result.WurfDat.ToString();

                    editTextIdent.Text = Tier["IdentNr"];
                    editTextVKOhrmarke.Text = Tier["VKOhrm"];
                    editTextBucht.Text = Tier["Bucht"];
                    editTextManaOhrm.Text = Tier["ManaOhrm"];

                    editTextGewicht.Text = Tier["Gewicht"];
                    editTextZitzenLi.Text = Tier["ZitzenL"];
                    editTextZitzenRe.Text = Tier["ZitzenR"];
                    editTextStuelp.Text = Tier["Stülp"];
                    editTextAbgesch.Text = Tier["Abgesch"];
                    // The age comes from the test date and the Wurf date just written, both read
                    // back with Convert.ToDateTime in the current culture.
                    editTextAlter.Text = ModelViewZucht.getTestAlter(Convert.ToDateTime(editTextTestDT.Text), Convert.ToDateTime(editTextWurf.Text)).ToString();
                    double gewicht, alter;
                    // Setting Gewicht above already fired its AfterTextChanged handler with the
                    // previous age. LTZ is therefore calculated again here with the new age, but
                    // only when both values are numbers.
                    if (double.TryParse(editTextGewicht.Text, out gewicht) && double.TryParse(editTextAlter.Text, out alter))
                    {
                        editTextLTZ.Text = ModelViewZucht.getLTZ(gewicht, alter).ToString();
                    }

                    editTextSP1.Text = Linear["SP1"];
                    editTextSP2.Text = Linear["SP2"];
                    editTextSP3.Text = Linear["SP3"];
                    editTextSP4.Text = Linear["SP4"];
                    editTextGD2.Text = Linear["GD2"];
                    editTextGD4.Text = Linear["GD4"];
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

                    // Stored codes are shown as their texts from tables A_01 and T_01.
                    autoCompleteTextViewAnomalie.Text = Codes.CodeToText(Kommentar["Anomalie"].ToString(), "A_01");
                    autoCompleteTextViewAusfall1.Text = Codes.CodeToText(Kommentar["Ausfall1"].ToString(), "T_01");
                    autoCompleteTextViewAusfall2.Text = Codes.CodeToText(Kommentar["Ausfall2"].ToString(), "T_01");
                    autoCompleteTextViewAusfallKommentar.Text = Codes.CodeToText(Kommentar["AusfallKom"].ToString(), "T_01");
                    editTextBemerkung.Text = Kommentar["Bemerkung"];

                    // Locking everything and then unlocking only the data fields leaves
                    // Kombination, Mutter, Wurf, Ident and ManaOhrm read-only.
                    felderDisablen();
                    felderEnablenDaten();

                    // With a technician chosen, focus goes to Gewicht when feldZucht is "0" and to
                    // VKOhrmarke otherwise. With the blank entry, the technician spinner opens so
                    // one is picked first, and its selection handler then moves focus on.
                    if (spinnerZuchtTech.SelectedItem.ToString().Trim().Length > 0)
                    {
                        if(Settings.feldZucht == "0")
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
            }
            else
            {
                // Not found: the localized F_Tierinfo_KeinTierGefunden text is formatted with the
                // type as {0} and the number as {1}.
                new AlertDialog.Builder(this).SetPositiveButton(ModelLocalize.GetString("F_b_OK", ""), delegate
                {
                }).SetMessage(string.Format(ModelLocalize.GetString("F_Tierinfo_KeinTierGefunden", ""), typId, tierId)).Show();

            }
        }

        /// <summary>
        /// Starts with the form locked, restores the technician and test date from the model, and
        /// focuses the number field. PerformClick runs the field's click handler, which opens the
        /// suggestion list while the field is empty.
        /// </summary>
        private void Init()
        {
            felderDisablen();

            if (_ModelZucht.Zuchttechniker.Trim().Length > 0)
            {
                spinnerZuchtTech.SetSelection(Klassen.SpinnerData.getSelectedPosition(spinnerZuchtTech, _ModelZucht.Zuchttechniker));
            }
            if (_ModelZucht.Testdatum.Trim().Length > 0)
            {
                editTextTestDT.Text = _ModelZucht.Testdatum;
            }

            autoCompleteTextViewTierNr.RequestFocus();
            autoCompleteTextViewTierNr.PerformClick();
        }

        /// <summary>
        /// Unlocks what the user records for a loaded animal, plus Save. The descriptive fields and
        /// the number field are left as they are.
        /// </summary>
        public void felderEnablenDaten()
        {
            editTextGewicht.Enabled = true;
            editTextZitzenLi.Enabled = true;
            editTextZitzenRe.Enabled = true;
            editTextStuelp.Enabled = true;
            editTextAbgesch.Enabled = true;
            editTextVKOhrmarke.Enabled = true;
            editTextBucht.Enabled = true;
            editTextBemerkung.Enabled = true;
            editTextSP1.Enabled = true;
            editTextSP2.Enabled = true;
            editTextSP3.Enabled = true;
            editTextSP4.Enabled = true;
            editTextGD2.Enabled = true;
            editTextGD4.Enabled = true;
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
        /// Locks every field except the animal number, test date, age and LTZ, leaves both spinners
        /// alone, and disables Save. An enabled Save is what OnBackPressed and the Back key take as
        /// unsaved data.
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
            editTextStuelp.Enabled = false;
            editTextAbgesch.Enabled = false;
            editTextBemerkung.Enabled = false;


            editTextSP1.Enabled = false;
            editTextSP2.Enabled = false;
            editTextSP3.Enabled = false;
            editTextSP4.Enabled = false;
            editTextGD2.Enabled = false;
            editTextGD4.Enabled = false;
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
        /// Unlocks the same fields that felderDisablen locks, except Ident and ManaOhrm, which are
        /// set read-only.
        /// </summary>
        public override void felderEnablen()
        {
            editTextKombination.Enabled = true;
            editTextMutter.Enabled = true;
            editTextWurf.Enabled = true;
            editTextVKOhrmarke.Enabled = true;
            editTextBucht.Enabled = true;

            editTextIdent.Enabled = false;
            editTextManaOhrm.Enabled = false;

            editTextGewicht.Enabled = true;
            editTextZitzenLi.Enabled = true;
            editTextZitzenRe.Enabled = true;
            editTextStuelp.Enabled = true;
            editTextAbgesch.Enabled = true;
            editTextBemerkung.Enabled = true;
            editTextSP1.Enabled = true;
            editTextSP2.Enabled = true;
            editTextSP3.Enabled = true;
            editTextSP4.Enabled = true;
            editTextGD2.Enabled = true;
            editTextGD4.Enabled = true;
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
        /// Empties the animal number, the code fields and all data and descriptive fields. Test
        /// date, Bucht and the technician keep their values. Clearing Gewicht also blanks LTZ
        /// through its AfterTextChanged handler.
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
            editTextStuelp.Text = "";
            editTextAbgesch.Text = "";
            editTextBemerkung.Text = "";
            editTextAlter.Text = "";
            editTextSP1.Text = "";
            editTextSP2.Text = "";
            editTextSP3.Text = "";
            editTextSP4.Text = "";
            editTextGD2.Text = "";
            editTextGD4.Text = "";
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

            // The three dictionaries are reassigned from ModelZucht, and the title drops the type
            // and number that setTierData added.
            Linear = ModelZucht.Linear;
            Kommentar = ModelZucht.Kommentar;
            Tier = ModelZucht.Tier;
            Title = sTitel;
        }

        /// <summary>
        /// The toolbar save runs the Save button's Click handler, so it behaves exactly like
        /// tapping the button.
        /// </summary>
        public override void toolbarSaveClick()
        {
            buttonSave.CallOnClick();
        }

        /// <summary>
        /// The finalizer also resets ModelViewZucht._Tiere. It runs on the garbage collector's
        /// finalizer thread, at no fixed time after the activity is no longer referenced.
        /// </summary>
        ~Zucht_LPA()
        {
            ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
        }
    }
}
