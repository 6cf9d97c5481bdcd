/*
 * Screen for entering breeding test results for one animal at a time, in either a "vorab" or
 * "regulär" test run chosen through the static testArt. OnCreate finds the views, wires the
 * events, fills the lists and then locks the data fields. The animal number typed, picked or
 * scanned goes to setTierData, which resolves the record id, runs the test-type checks, fills the
 * fields and unlocks only the editable ones. DatenSpeichern writes the fields into the static Tier
 * and Kommentar dictionaries and passes them to ModelZucht.vorgaengeEintragen. Those dictionaries
 * and ModelViewZucht._Tiere are static state shared with the comment screen and the model classes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.PM;
using Android.Views.InputMethods;
using syteVex.Klassen;
using syteVex.Model;
using syteVex.ModelView;
using syteVex.DatenModel;
using syteVex.Droid.Klassen;
using AndroidHUD;
using ZXing.Mobile;
using ZXing;
using Result = ZXing.Result;

namespace syteVex.Droid
{
    /// <summary>
    /// Portrait-only activity that other apps cannot start; testArt must be set before it is
    /// started, because OnCreate reads it to build the title and the model.
    /// </summary>
    [Activity(Label = "Zucht_Minimal", ScreenOrientation = ScreenOrientation.Portrait, Exported = false)]
    public class Zucht_Minimal : BaseActivity
    {

        /// <summary>
        /// Last resolved animal number; the number box gets it back when it loses focus while
        /// empty, and it is handed to the comment screen.
        /// </summary>
        private string sTierNr = "0";
        /// <summary>
        /// Record id found by setTierData; DatenSpeichern saves against it, so saving needs a
        /// successful lookup first.
        /// </summary>
        private string DSaId = "0";
        /// <summary>
        /// Base title; setTierData appends the code type and animal number to it, and felderLeeren
        /// shows it alone again.
        /// </summary>
        private string sTitel = "Zucht";
        /// <summary>
        /// Passed by ref to ModelViewZucht.getDsaId, which may set it during the lookup.
        /// </summary>
        private bool doppelteIdent = false;
        /// <summary>
        /// Test mode shared with the caller; setTierData compares it with "vorab" and "regulär",
        /// and saving sends "3" for "vorab" and "1" for any other value.
        /// </summary>
        public static string testArt = "regulär";

        private Button buttonSave;
        private Button buttonKommentar;
        private EditText editTextTestDT;
        private EditText editTextKombination;
        private EditText editTextMutter;
        private EditText editTextWurf;
        private EditText editTextVKOhrmarke;
        private EditText editTextBucht;
        private EditText editTextGewicht;
        private EditText editTextZitzenLi;
        private EditText editTextZitzenRe;
        private EditText editTextStuelp;
        private EditText editTextAbgesch;
        private Spinner spinnerTierCodeArt;
        private Spinner spinnerZuchtTech;
        private AutoCompleteTextView autoCompleteTextViewTierNr;
        private AutoCompleteTextView autoCompleteTextViewAnomalie;
        private DateTime date;
        private DateTime testDT;
        /// <summary>
        /// Comment values for the current animal; setTierData replaces it by ref from getTierDaten,
        /// and DatenSpeichern takes it back from Zucht.Kommentar after the comment screen.
        /// </summary>
        public static Dictionary<string, string> Kommentar = ModelZucht.Kommentar;
        public static Dictionary<string, string> Linear = ModelZucht.Linear;
        /// <summary>
        /// Measured values keyed by field name ("Gewicht", "ZitzenL", "VKOhrm" and so on);
        /// setTierData reads them into the boxes and DatenSpeichern writes them back.
        /// </summary>
        private static Dictionary<string, string> Tier = ModelZucht.Tier;
        private ModelZucht _ModelZucht;

        /// <summary>
        /// The order matters: views must be found before events and adapters use them, and Init
        /// locks the fields only after the lists have been filled.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_zucht_minimal);
            // Starts as "El-Test " plus the mode; after a lookup or a clear the title is built
            // from sTitel instead.
            Title = "El-Test " + testArt;
            _ModelZucht = new ModelZucht(testArt);
            elementeDefinieren();
            EventsSetzen();
            ComboBoxen_fuellen();
            Init();
            setOrientation();
        }
        /// <summary>
        /// Greys out the toolbar item at index toolbarZucht each time the options menu is prepared.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            menu.GetItem(toolbarZucht).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Only dialog id 0, the test-date picker, is built here; any other id returns null.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case 0:
                    // Parses the date box with the current culture, the same format OnDateSet and
                    // ComboBoxen_fuellen write with ToString("d").
                    testDT = Convert.ToDateTime(editTextTestDT.Text);
                    // The picker counts months from zero, so March (3) is passed as 2.
                    return new DatePickerDialog(this, OnDateSet, testDT.Year, testDT.Month - 1, testDT.Day);
            }
            return null;
        }
        /// <summary>
        /// Stores the picked date and writes it back to the box in short date format, where
        /// DatenSpeichern picks it up as Testdatum.
        /// </summary>
        void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            testDT = e.Date;
            editTextTestDT.Text = testDT.ToString("d");
        }
        /// <summary>
        /// An animal number is present and Save is enabled only after a lookup has loaded data, so
        /// in that state leaving asks for confirmation first.
        /// </summary>
        public override void OnBackPressed()
        {
            if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled)
            {
                // "Yes" empties the shared animal cache and closes; "No" keeps the screen open
                // with the data unchanged.
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Belegen_Daten_Hinweis", ""), ModelLocalize.GetString("F_Belegen_Daten_Close", ""),
                    ModelLocalize.GetString("F_Button_Ja", ""), (sender, args) =>
                    {
                        ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                        Finish();
                    }, ModelLocalize.GetString("F_Button_Nein", ""), (sender, args) =>
                    {
                    });
            }
            else
            {
                // Nothing is loaded, so the cache is emptied and the screen closes without asking.
                ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                Finish();
            }
        }
        /// <summary>
        /// Builds the barcode scanner used by the long-click menu and binds every view field to its
        /// layout id; nothing is attached to the views yet.
        /// </summary>
        private void elementeDefinieren()
        {
            MobileBarcodeScanner.Initialize(Application);
            scanner = new MobileBarcodeScanner();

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
            buttonSave = FindViewById<Button>(Resource.Id.buttonSave);
            buttonKommentar = FindViewById<Button>(Resource.Id.buttonKommentar);

            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewTierNr);
            autoCompleteTextViewAnomalie = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAnomalie);
            spinnerTierCodeArt = FindViewById<Spinner>(Resource.Id.spinnerTierCodeArt);
            spinnerZuchtTech = FindViewById<Spinner>(Resource.Id.spinnerZuchtTech);

        }

        /// <summary>
        /// Wires all view events: code-type changes reload the animal list, and several paths into
        /// setTierData are set up here: Enter, list pick and scan.
        /// </summary>
        private void EventsSetzen()
        {
            //tierCodeArtDesTieres
            spinnerTierCodeArt.ItemSelected += (sender, e) =>
            {
                Spinner spinner = (Spinner)sender;
                // The second operand makes the condition always true, so the animal list reloads
                // on every selection whether the spinner has focus or not.
                if (spinner.HasFocus || 1 == 1)
                {
                    // The code type is read on the UI thread before the lookup moves to a worker,
                    // and the busy overlay stays up until the task ends.
                    AndHUD.Shared.Show(this, ModelLocalize.GetString("F_Sau_Report_Bittewarten", ""));
                    string codeArt = spinner.GetItemAtPosition(e.Position).ToString();
                    Task.Run(() =>
                    {
                        List<string> tierNrListe;
                        tierNrListe = ModelViewZucht.getTierItem(testArt, codeArt);

                        // The adapter is set on the UI thread.
                        RunOnUiThread(() =>
                        {
                            ArrayAdapter<string> adapterTierNr = new ArrayAdapter<string>(this, Resource.Layout.list_item, tierNrListe);
                            autoCompleteTextViewTierNr.Adapter = adapterTierNr;
                        });
                    }).ContinueWith((t) => { AndHUD.Shared.Dismiss(); });
                }
            };

            // A click on a filled number box empties it for a new entry; a click on an empty box
            // opens the suggestion list, and any exception from ShowDropDown is ignored.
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

            // Enter on key-down loads the typed number with the spinner's current code type and
            // consumes the key; every other key passes through.
            autoCompleteTextViewTierNr.KeyPress += (s, arg) =>
            {
                arg.Handled = false;
                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                {
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
                    arg.Handled = true;
                }
            };
            autoCompleteTextViewTierNr.ItemClick += (sender, e) =>
            {
                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
            };
            // Leaving the box empty puts back the last resolved number, which starts as "0".
            autoCompleteTextViewTierNr.FocusChange += (sender, e) =>
            {
                if (autoCompleteTextViewTierNr.HasFocus)
                {
                }
                else
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length < 1)
                    {
                        autoCompleteTextViewTierNr.Text = sTierNr;
                    }
                }
            };

            // A long press offers a scanner entry; picking it scans a barcode and loads the
            // scanned text with the spinner's current code type.
            autoCompleteTextViewTierNr.LongClick += (sender, e) =>
            {
                PopupMenu popup = new PopupMenu(this, autoCompleteTextViewTierNr);
                popup.Inflate(Resource.Menu.mScanner);
                popup.Menu.FindItem(Resource.Id.mScanner).SetTitle(ModelLocalize.GetString("F_Button_Scanner", ""));
                popup.MenuItemClick += async (s, f) =>
                {

                    Result result = await this.scanner.Scan(this.mobileBarcodeScanningOptions);

                    // Result is null when no code is read, and then nothing is loaded.
                    if (result != null)
                    {
                        Spinner spinner = FindViewById<Spinner>(Resource.Id.spinnerTierCodeArt);
                        setTierData(result.Text, spinner.SelectedItem.ToString());
                    }
                };
                popup.Show();
            };
            // Both a click and gaining focus open the date picker, so moving into the date box by
            // keyboard also opens it.
            editTextTestDT.Click += (e, f) =>
            {
                ShowDialog(0);
            };
            editTextTestDT.FocusChange += (sender, e) =>
            {
                if (editTextTestDT.HasFocus)
                {
                    ShowDialog(0);
                }
            };
            // Save takes focus first and then writes the form.
            buttonSave.Click += (e, f) =>
            {
                buttonSave.RequestFocusFromTouch();
                DatenSpeichern();

            };
            // The comment screen gets the current animal number and the current comment dictionary
            // through static fields; DatenSpeichern reads Zucht.Kommentar back when saving.
            buttonKommentar.Click += (e, f) =>
            {
                ZuchtKommentar.sTierNr = this.sTierNr;
                Zucht.Kommentar = Kommentar;
                StartActivity(typeof(ZuchtKommentar));
            };
            // Same clear-or-open behaviour as the animal number box, for the anomaly box.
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
            // All editable data fields share one key handler, which moves focus through them in
            // entry order.
            editTextVKOhrmarke.KeyPress += EventKeyPress;
            editTextGewicht.KeyPress += EventKeyPress;
            editTextZitzenLi.KeyPress += EventKeyPress;
            editTextZitzenRe.KeyPress += EventKeyPress;
            editTextStuelp.KeyPress += EventKeyPress;
            editTextAbgesch.KeyPress += EventKeyPress;

            // Any technician choice, the blank one included, moves focus to the VK ear tag field.
            spinnerZuchtTech.ItemSelected += (e, f) =>
            {
                editTextVKOhrmarke.RequestFocus();
            };
        }
        /// <summary>
        /// Shared key handler for the data fields: it consumes Enter, lets other keys through,
        /// handles Back like OnBackPressed and moves focus to the next field.
        /// </summary>
        private void EventKeyPress(object sender, View.KeyEventArgs e)
        {
            // NumLock returns without setting Handled.
            if (e.KeyCode == Keycode.NumLock)
            {
                return;
            }
            else if (e.Event.Action == KeyEventActions.Down)
            {
                // Consuming Enter keeps it out of the text; the focus chain below then moves to
                // the next field.
                if (e.KeyCode == Keycode.Enter)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
                // Same confirm-before-closing rule as OnBackPressed, for Back keys that reach the
                // data fields.
                if (e.KeyCode == Keycode.Back)
                {
                    if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled)
                    {
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Belegen_Daten_Hinweis", ""), ModelLocalize.GetString("F_Belegen_Daten_Close", ""),
                            ModelLocalize.GetString("F_Button_Ja", ""), (sender2, args) =>
                            {
                                ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                                Finish();
                            }, ModelLocalize.GetString("F_Button_Nein", ""), (sender2, args) =>
                            {
                            });
                    }
                    else
                    {
                        ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                        Finish();
                    }
                }
                // Focus chain: ear tag needs Enter; weight moves on at two characters, each teat
                // count at one, and the last two fields move on when empty or on Enter.
                if (editTextVKOhrmarke.HasFocus && e.KeyCode == Keycode.Enter)
                {
                    editTextGewicht.RequestFocus();
                }
                else if (editTextGewicht.HasFocus && (editTextGewicht.Text.Trim().Length == 2 ||
                    e.KeyCode == Keycode.Enter))
                {
                    editTextZitzenLi.RequestFocus();
                }
                else if (editTextZitzenLi.HasFocus && (editTextZitzenLi.Text.Trim().Length == 1 ||
                    e.KeyCode == Keycode.Enter))
                {
                    editTextZitzenRe.RequestFocus();
                }
                else if (editTextZitzenRe.HasFocus && (editTextZitzenRe.Text.Trim().Length == 1 ||
                    e.KeyCode == Keycode.Enter))
                {
                    editTextStuelp.RequestFocus();
                }
                else if (editTextStuelp.HasFocus && (editTextStuelp.Text.Trim().Length == 0 ||
                    e.KeyCode == Keycode.Enter))
                {
                    editTextAbgesch.RequestFocus();
                }
                else if (editTextAbgesch.HasFocus && (editTextAbgesch.Text.Trim().Length == 0 ||
                    e.KeyCode == Keycode.Enter))
                {
                    // After the last field the soft keyboard is hidden and focus goes to Save, so
                    // one more tap saves.
                    InputMethodManager inputManager = (InputMethodManager)this.GetSystemService(Activity.InputMethodService);
                    inputManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, HideSoftInputFlags.None);
                    buttonSave.RequestFocus();
                }
            }
        }

        /// <summary>
        /// Fills the date box, the code-type, technician and anomaly lists, and the first animal
        /// list, which loads in the background.
        /// </summary>
        private void ComboBoxen_fuellen()
        {
            // A test date stored in the model is shown reformatted in short date style; with none
            // stored, today is used.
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
            // Code types come from SpinnerData.getTierCodeArtZucht; the first entry is selected
            // once the adapter is set, and the first animal list uses it.
            ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Resource.Layout.support_simple_spinner_dropdown_item, syteVex.Klassen.SpinnerData.getTierCodeArtZucht());
            adapter.SetDropDownViewResource(Resource.Layout.list_item);
            spinnerTierCodeArt.Adapter = adapter;

            // The initial animal list is loaded off the UI thread with the busy overlay showing,
            // and the adapter is set back on the UI thread.
            AndHUD.Shared.Show(this, ModelLocalize.GetString("F_Sau_Report_Bittewarten", ""));
            string startCodeArt = spinnerTierCodeArt.SelectedItem.ToString();
            Task.Run(() =>
            {
                List<string> tierNrListe;
                tierNrListe = ModelViewZucht.getTierItem(testArt, startCodeArt);
                RunOnUiThread(() =>
                {
                ArrayAdapter<string> adapterTierNr = new ArrayAdapter<string>(this, Resource.Layout.list_item, tierNrListe);
                autoCompleteTextViewTierNr.Adapter = adapterTierNr;
                // This handler is added a second time; it skips keys the first handler has
                // already handled.
                autoCompleteTextViewTierNr.KeyPress += (s, arg) =>
                {
                    if (arg.Handled) return;
                    if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                    {
                        setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
                        arg.Handled = true;
                    }
                };
                });
            }).ContinueWith((t) => { AndHUD.Shared.Dismiss(); });

            //ZuchtTech
            List<string> zuchtTechList = ModelViewZucht.getText("T_03", false);
            // The empty first entry stands for "no technician"; setTierData checks for it and
            // opens the spinner so one gets chosen.
            zuchtTechList.Insert(0, "");
            ArrayAdapter<string> adapterZT = new ArrayAdapter<string>(this, Resource.Layout.support_simple_spinner_dropdown_item, zuchtTechList);
            adapterZT.SetDropDownViewResource(Resource.Layout.list_item);
            spinnerZuchtTech.Adapter = adapterZT;

            // A technician kept in the model is selected again by its text.
            if (_ModelZucht.Zuchttechniker.Trim().Length > 0)
            {
                spinnerZuchtTech.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerZuchtTech, _ModelZucht.Zuchttechniker));
            }

            // Anomaly suggestions come from the "A_01" code list; DatenSpeichern turns the chosen
            // text back into a code with the same list.
            List<string> anomalieListe = ModelViewZucht.getText("A_01", false);
            ArrayAdapter<string> adapterAnomalie = new ArrayAdapter<string>(this, Resource.Layout.list_item, anomalieListe);
            autoCompleteTextViewAnomalie.Adapter = adapterAnomalie;
            // Enter with a whole number swaps the number for its "A_01" text, hides the keyboard
            // and focuses Save; other text stays as typed, and Enter is consumed either way.
            autoCompleteTextViewAnomalie.KeyPress += (s, arg) =>
            {
                arg.Handled = false;
                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                {
                    int val;
                    if (int.TryParse(autoCompleteTextViewAnomalie.Text, out val))
                    {
                        string a = Codes.CodeToText(val.ToString(), "A_01");
                        autoCompleteTextViewAnomalie.Text = a;
                        InputMethodManager inputManager = (InputMethodManager)this.GetSystemService(Activity.InputMethodService);
                        inputManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, HideSoftInputFlags.None);
                        buttonSave.RequestFocus();
                    }
                    arg.Handled = true;
                }
            };
        }
        /// <summary>
        /// Locks the data fields until an animal is loaded, puts the stored technician and date
        /// back, and focuses the animal number box.
        /// </summary>
        private void Init()
        {
            felderDisablen();
            if (_ModelZucht.Zuchttechniker.Trim().Length > 0)
            {
                spinnerZuchtTech.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerZuchtTech, _ModelZucht.Zuchttechniker));
            }
            if (_ModelZucht.Testdatum.Trim().Length > 0)
            {
                // Puts the stored date text in unchanged, replacing the short-date form
                // ComboBoxen_fuellen wrote.
                editTextTestDT.Text = _ModelZucht.Testdatum;
            }
            autoCompleteTextViewTierNr.RequestFocus();
        }
        /// <summary>
        /// Loads one animal: it turns the input into an animal id, resolves the record id for the
        /// code type, runs the test-mode checks and fills and unlocks the form.
        /// </summary>
        private void setTierData(string tierId, string typId)
        {
            // The scanned or typed text goes through Tier.getTierId first, and later steps use
            // only the result.
            tierId = syteVex.Klassen.Tier.getTierId(tierId);
            sTierNr = tierId;
            Title = sTitel + " " + typId + " " + sTierNr;
            DSaId = ModelViewZucht.getDsaId(tierId, typId, ref doppelteIdent);
            // An empty record id means no animal matched, and the else branch shows a not-found
            // message with the code type and number.
            if (DSaId.Trim().Length > 0)
            {
                autoCompleteTextViewTierNr.Text = tierId;
                // In "vorab" mode a true vorAbTest blocks the animal: its error message is shown
                // and the form is emptied and locked.
                if (testArt == "vorab" && _ModelZucht.vorAbTest(DSaId))
                {
                    MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", (sender, args) =>
                    {
                    });
                    felderLeeren();
                    felderDisablen();
                }
                else if (testArt == "regulär" && _ModelZucht.regulaerTest(DSaId))
                {
                    MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", (sender, args) =>
                    {
                    });
                    felderLeeren();
                    felderDisablen();
                }
                else
                {

                    // A failed tierTesten shows a notice only, and loading still goes on.
                    if (!_ModelZucht.tierTesten(DSaId))
                    {
                        MessageBox.showMessage(this, "Hinweis", _ModelZucht.ErrorMessage, "OK", (sender, args) =>
                        {
                        });
                    }
                    // Replaces the static Tier, Linear and Kommentar dictionaries by ref with the
                    // animal's stored values.
                    valtedor_AfETier tierDaten = ModelViewZucht.getTierDaten(DSaId, ref Tier, ref Linear, ref Kommentar);
                    // Shown as sire and dam breed joined by "x", for example 12 and 34 give
                    // "12x34".
                    editTextKombination.Text = tierDaten.HerkV.ToString() + "x" + tierDaten.HerkM.ToString();
                    editTextMutter.Text = tierDaten.MutterId;
                    editTextWurf.Text = tierDaten.WurfDat.ToString();
                    editTextVKOhrmarke.Text = tierDaten.ManaOhrm.ToString();
                    editTextBucht.Text = Tier["Bucht"];
                    editTextGewicht.Text = Tier["Gewicht"];
                    editTextZitzenLi.Text = Tier["ZitzenL"];
                    editTextZitzenRe.Text = Tier["ZitzenR"];
                    editTextStuelp.Text = Tier["Stülp"];
                    editTextAbgesch.Text = Tier["Abgesch"];
                    // The stored anomaly is a code; it is shown as its "A_01" text.
                    autoCompleteTextViewAnomalie.Text = Codes.CodeToText(Kommentar["Anomalie"], "A_01");
                    // Everything is locked first and then only the editable fields are opened, so
                    // combination, dam and litter date stay read-only.
                    felderDisablen();
                    felderEnablenDaten();
                    // With a technician chosen, entry starts at the ear tag; otherwise the
                    // technician spinner is opened first.
                    if (spinnerZuchtTech.SelectedItem.ToString().Trim().Length > 0)
                    {
                        editTextVKOhrmarke.RequestFocus();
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
                new AlertDialog.Builder(this).SetPositiveButton(ModelLocalize.GetString("F_b_OK", ""), (sender, args) =>
                {
                }).SetMessage(string.Format(ModelLocalize.GetString("F_Tierinfo_KeinTierGefunden", ""), typId, tierId)).Show();
            }
        }

        /// <summary>
        /// Copies the form into the static dictionaries and the model, checks that the ear tag and
        /// loss codes are not both set, saves, and on success empties the form for the next animal.
        /// </summary>
        private void DatenSpeichern()
        {
            Tier["Gewicht"] = editTextGewicht.Text;
            Tier["ZitzenL"] = editTextZitzenLi.Text;
            Tier["ZitzenR"] = editTextZitzenRe.Text;
            Tier["Stülp"] = editTextStuelp.Text;
            Tier["Abgesch"] = editTextAbgesch.Text;
            Tier["VKOhrm"] = editTextVKOhrmarke.Text;
            Tier["Bucht"] = editTextBucht.Text;
            // The technician's text is turned back into its "T_03" code.
            _ModelZucht.Zuchttechniker = Codes.TextToCode(spinnerZuchtTech.SelectedItem.ToString(), "T_03");
            _ModelZucht.Testdatum = editTextTestDT.Text;
            // Takes the dictionary the comment screen edited through Zucht.Kommentar; the anomaly
            // code is then written into that dictionary.
            Kommentar = Zucht.Kommentar;
            Kommentar["Anomalie"] = Codes.TextToCode(autoCompleteTextViewAnomalie.Text, "A_01");

            // A VK ear tag together with a loss code in Ausfall1 or Ausfall2 needs confirmation;
            // on "Ja" the ear tag is blanked and the record saved, on "Nein" nothing is saved.
            if (Tier["VKOhrm"].Trim().Length > 0 && (Kommentar["Ausfall1"].Trim().Length > 0 || Kommentar["Ausfall2"].Trim().Length > 0))
            {
                MessageBox.showMessage(this, "Fehler", "Es ist eine VK-Ohrmarke und ein Ausfallcode eingetragen. Soll die VK-Ohrmarke gelöscht werden und der Datensatz gespeichert werden?", "Ja", (e, f) =>
                {
                    Tier["VKOhrm"] = "";
                    // The type passed is "3" in "vorab" mode and "1" otherwise, always with the
                    // "minimal" form type.
                    if (!_ModelZucht.vorgaengeEintragen(DSaId, Tier, Linear, Kommentar, testArt == "vorab" ? "3" : "1","minimal"))
                    {
                        // On a failed save the model's error is shown and the form keeps its
                        // values, so the user can correct them and save again.
                        MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", (sender, args) =>
                        {
                        });
                    }
                    else
                    {
                        felderLeeren();
                        felderDisablen();
                        autoCompleteTextViewTierNr.RequestFocus();
                        MessageBox.showSave(this);
                    }
                },
                "Nein", (e, f) =>
                {
                });
            }
            else
            {
                // Same save-and-reset path as the confirmed branch, for records with no conflict.
                if (!_ModelZucht.vorgaengeEintragen(DSaId, Tier, Linear, Kommentar, testArt == "vorab" ? "3" : "1","minimal"))
                {
                    MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", (sender, args) =>
                    {
                    });
                }
                else
                {
                    felderLeeren();
                    felderDisablen();
                    autoCompleteTextViewTierNr.RequestFocus();
                    MessageBox.showSave(this);
                }
            }
        }
        /// <summary>
        /// Locks every data field, Save and Comment; the animal number box and both spinners stay
        /// usable so the next animal can be chosen.
        /// </summary>
        public override void felderDisablen()
        {
            editTextKombination.Enabled = false;
            editTextMutter.Enabled = false;
            editTextWurf.Enabled = false;
            editTextVKOhrmarke.Enabled = false;
            editTextBucht.Enabled = false;
            editTextGewicht.Enabled = false;
            editTextZitzenLi.Enabled = false;
            editTextZitzenRe.Enabled = false;
            editTextStuelp.Enabled = false;
            editTextAbgesch.Enabled = false;
            buttonSave.Enabled = false;
            buttonKommentar.Enabled = false;
            autoCompleteTextViewAnomalie.Enabled = false;
        }

        /// <summary>
        /// Unlocks every data field, including the read-only combination, dam and litter fields
        /// that felderEnablenDaten leaves locked.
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
            editTextStuelp.Enabled = true;
            editTextAbgesch.Enabled = true;
            buttonSave.Enabled = true;
            buttonKommentar.Enabled = true;
            autoCompleteTextViewAnomalie.Enabled = true;
        }

        /// <summary>
        /// Empties the form, puts the shared dictionaries back to the model's static ones and sets
        /// the title back to sTitel.
        /// </summary>
        public override void felderLeeren()
        {
            autoCompleteTextViewTierNr.Text = "";
            autoCompleteTextViewAnomalie.Text = "";
            editTextKombination.Text = "";
            editTextMutter.Text = "";
            editTextWurf.Text = "";
            editTextVKOhrmarke.Text = "";
            editTextGewicht.Text = "";
            editTextZitzenLi.Text = "";
            editTextZitzenRe.Text = "";
            editTextStuelp.Text = "";
            editTextAbgesch.Text = "";
            editTextVKOhrmarke.Text = "";
            Linear = ModelZucht.Linear;
            Kommentar = ModelZucht.Kommentar;
            Tier = ModelZucht.Tier;
            Title = sTitel;
        }
        /// <summary>
        /// Unlocks only the fields the user may edit after a lookup, plus Save, Comment and the
        /// anomaly box.
        /// </summary>
        private void felderEnablenDaten()
        {
            editTextGewicht.Enabled = true;
            editTextZitzenLi.Enabled = true;
            editTextZitzenRe.Enabled = true;
            editTextStuelp.Enabled = true;
            editTextAbgesch.Enabled = true;
            editTextVKOhrmarke.Enabled = true;
            editTextBucht.Enabled = true;
            buttonSave.Enabled = true;
            buttonKommentar.Enabled = true;
            autoCompleteTextViewAnomalie.Enabled = true;

        }
        /// <summary>
        /// The toolbar save goes through the Save button's click handler, so both run the same
        /// path.
        /// </summary>
        public override void toolbarSaveClick()
        {
            buttonSave.CallOnClick();
        }
        /// <summary>
        /// When the finalizer runs, the shared animal cache is replaced with an empty one, as on
        /// closing.
        /// </summary>
        ~Zucht_Minimal()
        {
            ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
        }
    }
}
