/*
 * Runs a landscape data-entry screen for the preliminary breeding test, one animal at a time. The
 * user picks an identifier type and then types, picks or scans an animal number. setTierData looks
 * the record up, checks whether it may be tested, and fills the form from the shared Tier, Linear
 * and Kommentar dictionaries. Most inputs stay disabled until a lookup succeeds. Key handlers walk
 * focus through the measurement fields and turn typed numeric codes into their texts.
 * DatenSpeichern writes the form back into those dictionaries as codes and hands them to
 * ModelZucht; after a successful save the form is cleared and disabled for the next animal.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using syteVex.Klassen;
using syteVex.Model;
using syteVex.ModelView;
using syteVex.DatenModel;
using ZXing;
using Android.Net;
using syteVex.Droid.Klassen;
using Android.InputMethodServices;
using Android.Views.InputMethods;
using Android.Text;

namespace syteVex.Droid
{
    /// <summary>
    /// Landscape orientation is fixed for this screen, and Exported = false means only components
    /// of this app can start it.
    /// </summary>
    [Activity(Label = "Zucht_Minimal",ScreenOrientation= Android.Content.PM.ScreenOrientation.Landscape, Exported = false)]
    public class Zucht_Vorab : BaseActivity
    {
        /// <summary>
        /// Number of the animal last passed to setTierData, after normalisation by getTierId, and
        /// "0" before any lookup. The number field's focus-change handler puts it back when that
        /// field is left empty, and the comment button hands it to ZuchtKommentar.
        /// </summary>
        private string sTierNr = "0";
        /// <summary>
        /// Record id from ModelViewZucht.getDsaId for the loaded animal. Every ModelZucht check and
        /// the save use it, so a lookup must have succeeded before the save button is enabled.
        /// </summary>
        private string DSaId = "0";
        private string sTitel = "Zucht";
        /// <summary>
        /// Filled by reference by getDsaId during each lookup; this class does not read it
        /// otherwise.
        /// </summary>
        private bool doppelteIdent = false;

        /// <summary>
        /// Selects the test kind. "vorab" runs vorAbTest and saves with "3". "regulär" runs
        /// regulaerTest and saves with "1". Any other value skips both checks and also saves with
        /// "1". It is passed to the ModelZucht constructor and to getTierItem as well.
        /// </summary>
        public static string testArt = "vorab";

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
        private EditText editTextBemerkung;
        private EditText editTextLTZ;
        private EditText editTextAlter;

        private Spinner spinnerTierCodeArt;
        private Spinner spinnerZuchtTech;

        private AutoCompleteTextView autoCompleteTextViewTierNr;
        private AutoCompleteTextView autoCompleteTextViewAnomalie;
        private AutoCompleteTextView autoCompleteTextViewAusfall1;
        private AutoCompleteTextView autoCompleteTextViewAusfall2;
        private AutoCompleteTextView autoCompleteTextViewAusfallKommentar;
        private AutoCompleteTextView autoCompleteTextViewKommentar;

        private TextView textViewTestDT;
        private TextView textViewAlter;
        private TextView textViewZuchtTech;
        private TextView textViewLTZ;
        private TextView textViewKombination;
        private TextView textViewMutter;
        private TextView textViewWurf;
        private TextView textViewVK;
        private TextView textViewBucht;
        private TextView textViewAusfall1;
        private TextView textViewGewicht;
        private TextView textViewAusfall2;
        private TextView textViewZitzen;
        private TextView textViewAusfallKom;
        private TextView textViewStuelp;
        private TextView textViewKommentar;
        private TextView textViewAbgesch;
        private TextView textViewBemerkung;
        private TextView textViewAnomalie;

        private DateTime date;
        private DateTime testDT;

        /// <summary>
        /// Created in OnCreate for testArt. It holds the test date, the technician and the
        /// ErrorMessage that the error dialogs show.
        /// </summary>
        private ModelZucht _ModelZucht;
        /// <summary>
        /// These static fields start out as the dictionaries ModelZucht exposes. setTierData passes
        /// them by ref to getTierDaten, and DatenSpeichern writes the form into whatever
        /// dictionaries they then refer to before giving them to vorgaengeEintragen.
        /// </summary>
        public static Dictionary<string, string> Kommentar = ModelZucht.Kommentar;
        public static Dictionary<string, string> Linear = ModelZucht.Linear;
        private static Dictionary<string, string> Tier = ModelZucht.Tier;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Zucht_Vorab);

            // The title shows only the test kind until setTierData replaces it with sTitel, the
            // type and the number; felderLeeren later resets it to sTitel alone.
            Title = "El-Test " + testArt;

            _ModelZucht = new ModelZucht(testArt);

            // Order matters: the view fields must be looked up before anything touches them.
            // Events are attached before the spinners get adapters, so the identifier-type handler
            // is in place for the spinner's first selection. Init disables the inputs last.
            elementeDefinieren();
            BeschriftungSetzen();
            EventsSetzen();
            ComboBoxen_fuellen();
            Init();
            setOrientation();
        }

        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case 0:
                    // Parses the current text of the test-date field, so that field must hold a
                    // date the current culture can parse.
                    testDT = Convert.ToDateTime(editTextTestDT.Text);

                    // DatePickerDialog counts months from zero, hence Month - 1; for example, 15
                    // March opens the picker with month 2.
                    return new DatePickerDialog(this, OnDateSet, testDT.Year, testDT.Month - 1, testDT.Day);
            }
            return null;
        }

        void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            testDT = e.Date;
            // The "d" short-date format of the current culture is what Convert.ToDateTime reads
            // back here and in OnCreateDialog.
            editTextTestDT.Text = testDT.ToString("d");

            // Age is recalculated from the new test date and the litter date, once an animal has
            // filled the litter field.
            if (editTextWurf.Text.Trim().Length > 0)
            {
                editTextAlter.Text = ModelViewZucht.getTestAlter(Convert.ToDateTime(editTextTestDT.Text), Convert.ToDateTime(editTextWurf.Text)).ToString();
            }
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // Disables the toolbar item at index toolbarZucht while this screen is open;
            // everything else comes from the base class.
            menu.GetItem(toolbarZucht).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }

        public override void OnBackPressed()
        {
            // The question is asked only while an animal is loaded and unsaved: after a save,
            // felderLeeren empties the number and felderDisablen turns the save button off. "Yes"
            // resets the cache and closes, "No" keeps the screen as it is.
            if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled)
            {
                syteVex.Droid.Klassen.MessageBox.showMessage(this, ModelLocalize.GetString("F_Belegen_Daten_Hinweis"),
                    ModelLocalize.GetString("F_Belegen_Daten_Close"),
                    ModelLocalize.GetString("F_Button_Ja"), (senderAlert, args) =>
                    {
                        // Replacing ModelViewZucht._Tiere with an empty dictionary drops the
                        // animal data cached there before the activity closes.
                        ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                        Finish();
                    },
                    ModelLocalize.GetString("F_Button_Nein"), (senderAlert, args) =>
                    {

                    });
            }
            else
            {
                ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                Finish();
            }
        }

        //Deskructor
        ~Zucht_Vorab()
        {
            // A finalizer runs when the garbage collector reclaims this instance, at a time the
            // runtime decides, and resets the same static cache.
            ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
        }

        private void elementeDefinieren()
        {
            // The ZXing scanner is initialised with the Application before the scanner instance
            // used by the long-press menu on the number field is created.
            ZXing.Mobile.MobileBarcodeScanner.Initialize(Application);
            this.scanner = new ZXing.Mobile.MobileBarcodeScanner();

            // Each FindViewById must find its id in the Zucht_Vorab layout; otherwise it returns
            // null and the first use of that field fails.
            textViewTestDT = FindViewById<TextView>(Resource.Id.textViewTestDT);
            textViewAlter = FindViewById<TextView>(Resource.Id.textViewAlter);
            textViewZuchtTech = FindViewById<TextView>(Resource.Id.textViewZuchtTech);
            textViewLTZ = FindViewById<TextView>(Resource.Id.textViewLTZ);
            textViewKombination = FindViewById<TextView>(Resource.Id.textViewKombination);
            textViewMutter = FindViewById<TextView>(Resource.Id.textViewMutter);
            textViewWurf = FindViewById<TextView>(Resource.Id.textViewWurf);
            textViewVK = FindViewById<TextView>(Resource.Id.textViewVK);
            textViewBucht = FindViewById<TextView>(Resource.Id.textViewBucht);
            textViewAusfall1 = FindViewById<TextView>(Resource.Id.textViewAusfall1);
            textViewGewicht = FindViewById<TextView>(Resource.Id.textViewGewicht);
            textViewAusfall2 = FindViewById<TextView>(Resource.Id.textViewAusfall2);
            textViewZitzen = FindViewById<TextView>(Resource.Id.textViewZitzen);
            textViewAusfallKom = FindViewById<TextView>(Resource.Id.textViewAusfallKom);
            textViewStuelp = FindViewById<TextView>(Resource.Id.textViewStuelp);
            textViewKommentar = FindViewById<TextView>(Resource.Id.textViewKommentar);
            textViewAbgesch = FindViewById<TextView>(Resource.Id.textViewAbgesch);
            textViewBemerkung = FindViewById<TextView>(Resource.Id.textViewBemerkung);
            textViewAnomalie = FindViewById<TextView>(Resource.Id.textViewAnomalie);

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
            editTextLTZ = FindViewById<EditText>(Resource.Id.editTextLTZ);
            editTextAlter = FindViewById<EditText>(Resource.Id.editTextAlter);

            buttonSave = FindViewById<Button>(Resource.Id.buttonSave);
            buttonKommentar = FindViewById<Button>(Resource.Id.buttonKommentar);

            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewTierNr);
            autoCompleteTextViewAnomalie = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAnomalie);
            autoCompleteTextViewAusfall1 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAusfall1);
            autoCompleteTextViewAusfall2 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAusfall2);
            autoCompleteTextViewAusfallKommentar = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAusfallKommentar);
            autoCompleteTextViewKommentar = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewKommentar);

            editTextBemerkung = FindViewById<EditText>(Resource.Id.editTextBemerkung);

            spinnerTierCodeArt = FindViewById<Spinner>(Resource.Id.spinnerTierCodeArt);
            spinnerZuchtTech = FindViewById<Spinner>(Resource.Id.spinnerZuchtTech);
        }

        private void BeschriftungSetzen()
        {
            // Label texts come from ModelLocalize by key.
            textViewTestDT.Text = ModelLocalize.GetString("F_Zucht_Testdatum");
            textViewAlter.Text = ModelLocalize.GetString("F_Zucht_Alter");
            textViewZuchtTech.Text = ModelLocalize.GetString("F_Zucht_Techniker");
            textViewLTZ.Text = ModelLocalize.GetString("F_Zucht_LTZ");
            textViewKombination.Text = ModelLocalize.GetString("F_Zucht_Kombination");
            textViewMutter.Text = ModelLocalize.GetString("F_Zucht_Mutter");
            textViewWurf.Text = ModelLocalize.GetString("F_Zucht_Wurf");
            textViewVK.Text = ModelLocalize.GetString("F_Zucht_VKOhrm");
            textViewBucht.Text = ModelLocalize.GetString("F_Zucht_Bucht");
            textViewAusfall1.Text = ModelLocalize.GetString("F_Zucht_Ausfall_1");
            textViewGewicht.Text = ModelLocalize.GetString("F_Zucht_Gewicht");
            textViewAusfall2.Text = ModelLocalize.GetString("F_Zucht_Ausfall_2");
            textViewZitzen.Text = ModelLocalize.GetString("F_Zucht_Zitzen");
            textViewAusfallKom.Text = ModelLocalize.GetString("F_Zucht_Ausfall_Kommentar");
            textViewStuelp.Text = ModelLocalize.GetString("F_Zucht_Stuelp");
            textViewKommentar.Text = ModelLocalize.GetString("F_Zucht_Kommentar"); ;
            textViewAbgesch.Text = ModelLocalize.GetString("F_Zucht_Abgesch");
            textViewBemerkung.Text = ModelLocalize.GetString("F_Zucht_Bemerkung");
            textViewAnomalie.Text = ModelLocalize.GetString("F_Zucht_Anomalie");

            // The two teat fields share the single label textViewZitzen, so they are told apart
            // only by their hints.
            editTextZitzenLi.Hint = ModelLocalize.GetString("F_Zucht_Zitzen_Links");
            editTextZitzenRe.Hint = ModelLocalize.GetString("F_Zucht_Zitzen_Rechts");

            buttonSave.Text = ModelLocalize.GetString("F_Speichern");
        }

        private void EventsSetzen()
        {
            // Each identifier-type selection asks ModelViewZucht.getTierItem for the numbers of
            // that type and rebuilds the suggestion list of the number field.
            spinnerTierCodeArt.ItemSelected += ((object sender, AdapterView.ItemSelectedEventArgs e) =>
            {
                var spinner = (Spinner)sender;

                // The condition holds whether or not the spinner has focus, so the list is rebuilt
                // for every selection, including the first one after the adapter is set.
                if (spinner.HasFocus || !spinner.HasFocus)
                {
                    List<string> Tiere_An_oder_Abmelden = ModelViewZucht.getTierItem(testArt, spinner.GetItemAtPosition(e.Position).ToString());
                    ArrayAdapter<string> modeAdapter3 = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleDropDownItem1Line, Tiere_An_oder_Abmelden);

                    this.autoCompleteTextViewTierNr.Adapter = modeAdapter3;
                    // Closes any AndHUD progress overlay that is open once the suggestions are in
                    // place.
                    AndroidHUD.AndHUD.Shared.Dismiss();
                }
            });

            autoCompleteTextViewTierNr.Click += ((object sender, EventArgs e) =>
            {
                // Only a tap on the focused field acts. The first tap clears a filled number, and
                // a tap on the empty field opens the suggestion list. Any exception from
                // ShowDropDown is swallowed.
                if (autoCompleteTextViewTierNr.HasFocus)
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length > 0)
                    {
                        this.autoCompleteTextViewTierNr.Text = "";
                    }
                    else
                    {
                        try
                        {
                            this.autoCompleteTextViewTierNr.ShowDropDown();
                        }
                        catch { }
                    }
                }
            });

            autoCompleteTextViewTierNr.KeyPress += (object s, View.KeyEventArgs arg) =>
            {
                arg.Handled = false;

                // Only the key-down of Enter looks the animal up with the selected identifier
                // type. Handled = true keeps that Enter from reaching the field, while every other
                // key is left to normal typing.
                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                {
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
                    arg.Handled = true;
                }
            };

            autoCompleteTextViewTierNr.ItemClick += ((object sender, AdapterView.ItemClickEventArgs e) =>
            {
                // Picking a suggestion loads that animal at once with the selected identifier
                // type.
                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
            });

            autoCompleteTextViewTierNr.FocusChange += ((object sender, View.FocusChangeEventArgs e) =>
            {
                // Nothing happens while the field gains focus; only leaving it is handled.
                if (autoCompleteTextViewTierNr.HasFocus)
                {
                    return;
                }

                // Leaving the field empty restores sTierNr. For example, after a tap clears the
                // number and focus moves on, the last loaded number, or "0" before any lookup,
                // reappears.
                if (autoCompleteTextViewTierNr.Text.Trim().Length < 1)
                {
                    autoCompleteTextViewTierNr.Text = sTierNr;
                }
            });

            autoCompleteTextViewTierNr.LongClick += (object sender, View.LongClickEventArgs e) =>
            {
                // A long press shows a one-item menu. Choosing that item starts an asynchronous
                // camera scan, and the scanned text is loaded exactly like a typed number.
                PopupMenu popup = new PopupMenu(this, autoCompleteTextViewTierNr);
                popup.Inflate(Resource.Menu.ScannerMenu);
                popup.Menu.FindItem(Resource.Id.images_qr_FR).SetTitle(ModelLocalize.GetString("F_Button_Scanner"));
                popup.MenuItemClick += async (s, arg) =>
                {
                    ZXing.Result result = null;
                    result = await scanner.Scan(mobileBarcodeScanningOptions);

                    // A null result leaves the form unchanged.
                    if (result != null)
                    {
                        // Looks the spinner up again by id; it is the same view as the field of
                        // that name.
                        Spinner spinnerTierCodeArt = FindViewById<Spinner>(Resource.Id.spinnerTierCodeArt);
                        setTierData(result.Text, spinnerTierCodeArt.SelectedItem.ToString());
                    }
                };
                popup.Show();
            };

            autoCompleteTextViewTierNr.KeyPress += (object s, View.KeyEventArgs arg) =>
            {
                arg.Handled = false;

                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                {
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
                    arg.Handled = true;
                }
            };

            editTextTestDT.Click += delegate
            {
                // Both a tap and gaining focus open the date picker, so moving into the field
                // without touching it also opens it.
                ShowDialog(0);
            };

            editTextTestDT.FocusChange += ((object sender, View.FocusChangeEventArgs e) =>
            {
                if (editTextTestDT.HasFocus)
                {
                    ShowDialog(0);
                }
            });

            buttonSave.Click += (delegate
            {
                // Moves focus onto the save button, off the field being edited, before
                // DatenSpeichern reads the fields.
                buttonSave.RequestFocusFromTouch();
                DatenSpeichern();

                // This runs as soon as DatenSpeichern returns, even when it has only opened the
                // confirmation dialog and nothing has been saved yet. It puts focus and a forced
                // soft keyboard on the number field.
                autoCompleteTextViewTierNr.RequestFocusFromTouch();
                InputMethodManager inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                inputMethodManager.ShowSoftInput(CurrentFocus, ShowFlags.Forced);
            });

            buttonKommentar.Click += (delegate
            {
                // Hands the current number and this screen's Kommentar dictionary over through
                // static fields, then opens ZuchtKommentar. DatenSpeichern later reads its
                // Kommentar reference back from Zucht.Kommentar.
                ZuchtKommentar.sTierNr = sTierNr;
                Zucht.Kommentar = Kommentar;

                StartActivity(typeof(ZuchtKommentar));
            });

            autoCompleteTextViewAnomalie.Click += ((object sender, EventArgs e) =>
            {
                // Same tap behaviour as the number field: clear when filled, open the list when
                // empty.
                if (autoCompleteTextViewAnomalie.HasFocus)
                {
                    if (autoCompleteTextViewAnomalie.Text.Trim().Length > 0)
                    {
                        this.autoCompleteTextViewAnomalie.Text = "";
                    }
                    else
                    {
                        try
                        {
                            this.autoCompleteTextViewAnomalie.ShowDropDown();
                        }
                        catch { }
                    }
                }

            });

            autoCompleteTextViewAnomalie.ItemClick += ((object sender, AdapterView.ItemClickEventArgs e) =>
            {
                // Picking an anomaly from the list only sets the field text; this handler does
                // nothing more.
                return;
            });

            // The six measurement fields share EventKeyPress, which moves focus from the ear tag
            // through weight, left teats, right teats, Stülp and Abgesch to the save button.
            editTextVKOhrmarke.KeyPress += new EventHandler<View.KeyEventArgs>(EventKeyPress);
            editTextGewicht.KeyPress += new EventHandler<View.KeyEventArgs>(EventKeyPress);
            editTextZitzenLi.KeyPress += new EventHandler<View.KeyEventArgs>(EventKeyPress);
            editTextZitzenRe.KeyPress += new EventHandler<View.KeyEventArgs>(EventKeyPress);
            editTextStuelp.KeyPress += new EventHandler<View.KeyEventArgs>(EventKeyPress);
            editTextAbgesch.KeyPress += new EventHandler<View.KeyEventArgs>(EventKeyPress);

            spinnerZuchtTech.ItemSelected += ((object sender, AdapterView.ItemSelectedEventArgs e) =>
            {
                // Choosing a technician, including the selection opened by setTierData's
                // PerformClick, moves focus to the ear-tag field.
                editTextVKOhrmarke.RequestFocus();
            });

            autoCompleteTextViewAusfall1.Click += ((object sender, EventArgs e) =>
            {
                // The three failure-code fields and the comment field below use the same tap
                // behaviour and empty item-click handlers as the anomaly field.
                if (autoCompleteTextViewAusfall1.HasFocus)
                {
                    if (autoCompleteTextViewAusfall1.Text.Trim().Length > 0)
                    {
                        this.autoCompleteTextViewAusfall1.Text = "";
                    }
                    else
                    {
                        try
                        {
                            this.autoCompleteTextViewAusfall1.ShowDropDown();
                        }
                        catch { }
                    }
                }
            });

            autoCompleteTextViewAusfall1.ItemClick += ((object sender, AdapterView.ItemClickEventArgs e) =>
            {
                return;
            });

            autoCompleteTextViewAusfall2.Click += ((object sender, EventArgs e) =>
            {
                if (autoCompleteTextViewAusfall2.HasFocus)
                {
                    if (autoCompleteTextViewAusfall2.Text.Trim().Length > 0)
                    {
                        this.autoCompleteTextViewAusfall2.Text = "";
                    }
                    else
                    {
                        try
                        {
                            this.autoCompleteTextViewAusfall2.ShowDropDown();
                        }
                        catch { }
                    }
                }
            });

            autoCompleteTextViewAusfall2.ItemClick += ((object sender, AdapterView.ItemClickEventArgs e) =>
            {
                return;
            });
            
            autoCompleteTextViewAusfallKommentar.Click += ((object sender, EventArgs e) =>
            {
                if (autoCompleteTextViewAusfallKommentar.HasFocus)
                {
                    if (autoCompleteTextViewAusfallKommentar.Text.Trim().Length > 0)
                    {
                        this.autoCompleteTextViewAusfallKommentar.Text = "";
                    }
                    else
                    {
                        try
                        {
                            this.autoCompleteTextViewAusfallKommentar.ShowDropDown();
                        }
                        catch { }
                    }
                }
            });

            autoCompleteTextViewAusfallKommentar.ItemClick += ((object sender, AdapterView.ItemClickEventArgs e) =>
            {
                return;
            });

            autoCompleteTextViewKommentar.Click += ((object sender, EventArgs e) =>
            {
                if (autoCompleteTextViewKommentar.HasFocus)
                {
                    if (autoCompleteTextViewKommentar.Text.Trim().Length > 0)
                    {
                        this.autoCompleteTextViewKommentar.Text = "";
                    }
                    else
                    {
                        try
                        {
                            this.autoCompleteTextViewKommentar.ShowDropDown();
                        }
                        catch { }
                    }
                }
            });

            autoCompleteTextViewKommentar.ItemClick += ((object sender, AdapterView.ItemClickEventArgs e) =>
            {
                return;
            });

            // LTZ is derived as weight divided by age times 1000, rounded to an Int16. Example:
            // weight 85 and age 110 give 772.7, shown as 773. Setting the weight from setTierData
            // fires this too, and so does clearing it in felderLeeren.
            editTextGewicht.AfterTextChanged += ((object sender, Android.Text.AfterTextChangedEventArgs e)  => {
                if (editTextGewicht.Text.Length > 0)
                {
                    int n = 0;

                    // Only weights that parse as a whole Int32 produce an LTZ; "8.5" or any text
                    // blanks the LTZ field.
                    if (Int32.TryParse(editTextGewicht.Text, out n))
                    {
                        editTextLTZ.Text = Convert.ToInt16(Convert.ToDouble(editTextGewicht.Text) / Convert.ToDouble(editTextAlter.Text) * 1000).ToString();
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
            });


        }

        private void EventKeyPress(object sender, View.KeyEventArgs e)
        {
            // NumLock is ignored completely and Handled is left untouched.
            if (e.KeyCode == Keycode.NumLock)
            {
                //nix
            }
            else
            {
                // Only key-down events act. Enter is consumed so the field keeps no line break,
                // and any other key goes on to the field.
                if (e.Event.Action == KeyEventActions.Down)
                {
                    if (e.KeyCode == Keycode.Enter)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                    // Back pressed inside these fields asks the same question as OnBackPressed,
                    // and clears the shared animal cache as well.
                    if (e.KeyCode == Keycode.Back)
                    {
                        if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled)
                        {
                            syteVex.Droid.Klassen.MessageBox.showMessage(this, ModelLocalize.GetString("F_Belegen_Daten_Hinweis"),
                                ModelLocalize.GetString("F_Belegen_Daten_Close"),
                                ModelLocalize.GetString("F_Button_Ja"), (senderAlert, args) =>
                                {
                                    ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                                    Finish();
                                },
                                ModelLocalize.GetString("F_Button_Nein"), (senderAlert, args) =>
                                {

                                });
                        }
                        else
                        {
                            ModelViewZucht._Tiere = new Dictionary<string, List<string>>();
                            Finish();
                        }
                    }

                    // Focus moves on at Enter or when a field already has a set length when a key
                    // goes down. The weight field moves on at two characters, each teat field at
                    // one, and Stülp and Abgesch move on at any key-down while they are empty. For
                    // example, a key-down in a weight field holding "85" moves focus to the left
                    // teats.
                    if (editTextVKOhrmarke.HasFocus && e.KeyCode == Keycode.Enter)
                    {
                        editTextGewicht.RequestFocus();
                    }
                    else if (editTextGewicht.HasFocus && (editTextGewicht.Text.Trim().Length == 2 || e.KeyCode == Keycode.Enter))
                    {
                        editTextZitzenLi.RequestFocus();
                    }
                    else if (editTextZitzenLi.HasFocus && (editTextZitzenLi.Text.Trim().Length == 1 || e.KeyCode == Keycode.Enter))
                    {
                        editTextZitzenRe.RequestFocus();
                    }
                    else if (editTextZitzenRe.HasFocus && (editTextZitzenRe.Text.Trim().Length == 1 || e.KeyCode == Keycode.Enter))
                    {
                        editTextStuelp.RequestFocus();
                    }
                    else if (editTextStuelp.HasFocus && (editTextStuelp.Text.Trim().Length == 0 || e.KeyCode == Keycode.Enter))
                    {
                        editTextAbgesch.RequestFocus();
                    }
                    else if (editTextAbgesch.HasFocus && (editTextAbgesch.Text.Trim().Length == 0 || e.KeyCode == Keycode.Enter))
                    {
                        // The last field hides the soft keyboard and leaves focus on the save
                        // button.
                        InputMethodManager inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                        inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.None);
                        buttonSave.RequestFocus();
                    }

                }
            }
        }

        private void ComboBoxen_fuellen()
        {

            // The test date comes from the model when it has one and from today otherwise; both
            // are shown in the "d" format that OnCreateDialog parses back.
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

            // Spinner für den TierCodeArt
            ArrayAdapter<string> spinnerAT = new ArrayAdapter<string>(this, Resource.Layout.Tierinfo_spinner_item, syteVex.Klassen.SpinnerData.getTierCodeArtZucht());
            spinnerAT.SetDropDownViewResource(Android.Resource.Layout.SimpleDropDownItem1Line);
            this.spinnerTierCodeArt.Adapter = spinnerAT;

            // Techniker
            List<string> listTechniker = ModelViewZucht.getText("T_03");
            // The blank first entry means no technician is selected. setTierData opens this
            // spinner when the selection is still blank.
            listTechniker.Insert(0, "");

            ArrayAdapter<string> spinnerST = new ArrayAdapter<string>(this, Resource.Layout.Tierinfo_spinner_item, listTechniker);
            spinnerST.SetDropDownViewResource(Android.Resource.Layout.SimpleDropDownItem1Line);
            this.spinnerZuchtTech.Adapter = spinnerST;

            if (_ModelZucht.Zuchttechniker.Trim().Length > 0)
            {
                // getSelectedPosition finds the position of the model's technician text in this
                // spinner's list.
                spinnerZuchtTech.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerZuchtTech, _ModelZucht.Zuchttechniker));
            }


            // Ausfallcodes
            List<string> T_01 = ModelViewZucht.getText("T_01");

            // One adapter over the T_01 texts is shared by the three failure-code fields, and all
            // three use AusfallCodeEvent.
            ArrayAdapter<string> modeAusfall = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleDropDownItem1Line, T_01);

            this.autoCompleteTextViewAusfall1.Adapter = modeAusfall;
            autoCompleteTextViewAusfall1.KeyPress += new EventHandler<View.KeyEventArgs>(AusfallCodeEvent);

            this.autoCompleteTextViewAusfall2.Adapter = modeAusfall;
            autoCompleteTextViewAusfall2.KeyPress += new EventHandler<View.KeyEventArgs>(AusfallCodeEvent);

            this.autoCompleteTextViewAusfallKommentar.Adapter = modeAusfall;
            autoCompleteTextViewAusfallKommentar.KeyPress += new EventHandler<View.KeyEventArgs>(AusfallCodeEvent);


            // Kommentare
            List<string> TK1 = ModelViewZucht.getText("T_K1");
            ArrayAdapter<string> modeAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleDropDownItem1Line, TK1);

            this.autoCompleteTextViewKommentar.Adapter = modeAdapter;
            autoCompleteTextViewKommentar.KeyPress += (object s, View.KeyEventArgs arg) =>
            {
                arg.Handled = false;

                // At Enter, a numeric entry such as "12" is replaced by its T_K1 text, the
                // keyboard is hidden and focus goes to the remark field. Text that does not parse,
                // such as an already chosen text, is left as it is, but the Enter is still
                // consumed.
                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                {
                    Int32 n = 0;
                    if (Int32.TryParse(autoCompleteTextViewKommentar.Text, out n))
                    {
                        var Code1 = Codes.CodeToText(n.ToString(), "T_K1");
                        autoCompleteTextViewKommentar.Text = Code1;

                        //Tastartur wieder einklappen
                        InputMethodManager inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                        inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.None);

                        editTextBemerkung.RequestFocus();
                    }
                    arg.Handled = true;
                }
            };

            // Anomalien
            List<string> anomalien = ModelViewZucht.getText("A_01");
            ArrayAdapter<string> modeAdapter2 = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleDropDownItem1Line, anomalien);

            this.autoCompleteTextViewAnomalie.Adapter = modeAdapter2;
            autoCompleteTextViewAnomalie.KeyPress += (object s, View.KeyEventArgs arg) =>
            {
                arg.Handled = false;

                // Works like the comment field, with the A_01 table; after a conversion focus goes
                // to the save button.
                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                {
                    Int32 n = 0;
                    if (Int32.TryParse(autoCompleteTextViewAnomalie.Text, out n))
                    {
                        var Code2 = Codes.CodeToText(n.ToString(), "A_01");
                        autoCompleteTextViewAnomalie.Text = Code2;

                        InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
                        imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.None);

                        // Beim vorab beenden wir hier
                        buttonSave.RequestFocus();
                    }
                    arg.Handled = true;
                }
            };
        }

        private void AusfallCodeEvent(object sender, View.KeyEventArgs arg)
        {
            // The sender tells which of the three failure-code fields was used.
            var edittext = (AutoCompleteTextView)sender;

            arg.Handled = false;

            // At Enter a numeric code is replaced by its T_01 text and the keyboard is hidden;
            // non-numeric text stays, and Enter is consumed either way.
            if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
            {
                Int32 n = 0;
                if (Int32.TryParse(edittext.Text, out n))
                {
                    var Code = Codes.CodeToText(n.ToString(), "T_01");
                    edittext.Text = Code;

                    //Tastartur wieder einklappen
                    InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.None);

                    if (autoCompleteTextViewAusfall1.HasFocus)
                    {
                        autoCompleteTextViewAusfall2.RequestFocus();
                    }
                    else if (autoCompleteTextViewAusfall2.HasFocus)
                    {
                        autoCompleteTextViewAusfallKommentar.RequestFocus();
                    }
                    else if (autoCompleteTextViewAusfallKommentar.HasFocus)
                    {
                        autoCompleteTextViewKommentar.RequestFocus();
                    }

                    buttonSave.RequestFocus();
                }
                arg.Handled = true;
            }
        }

        private void Init()
        {
            // All inputs stay disabled until a lookup succeeds. The number field, both spinners
            // and the test-date field remain usable so a lookup can start.
            felderDisablen();

            if (_ModelZucht.Zuchttechniker.Trim().Length > 0)
            {
                spinnerZuchtTech.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerZuchtTech, _ModelZucht.Zuchttechniker));
            }

            if (_ModelZucht.Testdatum.Trim().Length > 0)
            {
                // Here the test date is copied exactly as stored in the model, without the "d"
                // reformatting done in ComboBoxen_fuellen.
                editTextTestDT.Text = _ModelZucht.Testdatum;
            }


            this.autoCompleteTextViewTierNr.RequestFocus();
        }

        private void setTierData(string tierId, string typId)
        {
            // sTierNr and the title are set before the lookup, so even an unknown number appears
            // in them.
            tierId = syteVex.Klassen.Tier.getTierId(tierId);

            sTierNr = tierId;
            Title = sTitel + " " + typId + " " + sTierNr;

            // An empty id means no animal was found. The form is then left untouched, and a dialog
            // shows F_Tierinfo_KeinTierGefunden formatted with the type as {0} and the number as
            // {1}.
            DSaId = ModelViewZucht.getDsaId(tierId, typId, ref doppelteIdent);
            if (DSaId.Trim().Length > 0)
            {
                autoCompleteTextViewTierNr.Text = tierId;

                // prüfen ob das Tier grundsätzlich geprüft werden darf
                if (testArt == "vorab" && _ModelZucht.vorAbTest(DSaId))
                {
                    syteVex.Droid.Klassen.MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", (senderAlert, args) =>
                    {

                    });

                    felderLeeren();
                    felderDisablen();
                }
                else if (testArt == "regulär" && _ModelZucht.regulaerTest(DSaId))
                {
                    syteVex.Droid.Klassen.MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", (senderAlert, args) =>
                    {

                    });

                    felderLeeren();
                    felderDisablen();
                }
                else
                {
                    // A false result from tierTesten only shows a hint; the animal is still
                    // loaded.
                    if (!_ModelZucht.tierTesten(DSaId))
                    {
                        syteVex.Droid.Klassen.MessageBox.showMessage(this, "Hinweis", _ModelZucht.ErrorMessage, "OK", (senderAlert, args) =>
                        {

                        });
                    }

                    // Fills Tier, Linear and Kommentar through their ref parameters and returns
                    // the record whose fields are shown read-only below.
                    valtedor_AfETier valtedor_AfETier = ModelViewZucht.getTierDaten(DSaId, ref Tier, ref Linear, ref Kommentar);

                    // HerkV and HerkM are joined with "x".
                    editTextKombination.Text = valtedor_AfETier.HerkV + "x" + valtedor_AfETier.HerkM;
                    editTextMutter.Text = valtedor_AfETier.MutterId;
                    // WurfDat is written with its default ToString and parsed back by
                    // Convert.ToDateTime under the same culture.
                    editTextWurf.Text = valtedor_AfETier.WurfDat.ToString();
                    // Age is needed before the weight is set, because LTZ is derived from it.
                    editTextAlter.Text = ModelViewZucht.getTestAlter(Convert.ToDateTime(editTextTestDT.Text), Convert.ToDateTime(editTextWurf.Text)).ToString();

                    // The dictionary indexer throws KeyNotFoundException if getTierDaten left any
                    // of these keys out.
                    editTextVKOhrmarke.Text = Tier["VKOhrm"];
                    editTextBucht.Text = Tier["Bucht"];
                    editTextGewicht.Text = Tier["Gewicht"];
                    editTextZitzenLi.Text = Tier["ZitzenL"];
                    editTextZitzenRe.Text = Tier["ZitzenR"];
                    editTextStuelp.Text = Tier["Stülp"];
                    editTextAbgesch.Text = Tier["Abgesch"];

                    // Kommentar holds codes. CodeToText shows each one with the table of its
                    // field, and DatenSpeichern turns the texts back with TextToCode and the same
                    // tables.
                    autoCompleteTextViewAusfall1.Text = Codes.CodeToText(Kommentar["Ausfall1"].ToString(), "T_01");
                    autoCompleteTextViewAusfall2.Text = Codes.CodeToText(Kommentar["Ausfall2"].ToString(), "T_01");
                    autoCompleteTextViewAusfallKommentar.Text = Codes.CodeToText(Kommentar["AusfallKom"].ToString(), "T_01");
                    autoCompleteTextViewKommentar.Text = Codes.CodeToText(Kommentar["Kommentar"].ToString(), "T_K1");
                    editTextBemerkung.Text = Kommentar["Bemerkung"].ToString();
                    autoCompleteTextViewAnomalie.Text = Codes.CodeToText(Kommentar["Anomalie"].ToString(), "A_01");

                    // Disabling all inputs and then enabling only the data subset leaves
                    // Kombination, Mutter and Wurf read-only.
                    felderDisablen();
                    felderEnablenDaten();

                    // With no technician chosen, the spinner is opened, and its ItemSelected
                    // handler then moves focus to the ear tag.
                    if (spinnerZuchtTech.SelectedItem.ToString().Trim().Length > 0)
                    {
                        this.editTextVKOhrmarke.RequestFocus();
                    }
                    else
                    {
                        this.spinnerZuchtTech.RequestFocusFromTouch();
                        this.spinnerZuchtTech.PerformClick();
                    }

                }
            }
            else
            {
                new AlertDialog.Builder(this).SetPositiveButton(ModelLocalize.GetString("F_b_OK"), (senderAlert, args) =>
                {

                }).SetMessage(string.Format(ModelLocalize.GetString("F_Tierinfo_KeinTierGefunden"), typId, tierId)).Show();

                return;
            }
        }

        private void DatenSpeichern()
        {
            // Writes the form into Tier under the same keys setTierData read from.
            Tier["Gewicht"] = editTextGewicht.Text;
            Tier["ZitzenL"] = editTextZitzenLi.Text;
            Tier["ZitzenR"] = editTextZitzenRe.Text;
            Tier["Stülp"] = editTextStuelp.Text;
            Tier["Abgesch"] = editTextAbgesch.Text;
            Tier["VKOhrm"] = editTextVKOhrmarke.Text;
            Tier["Bucht"] = editTextBucht.Text;

            // The technician text is turned back into its T_03 code.
            _ModelZucht.Zuchttechniker = Codes.TextToCode(spinnerZuchtTech.SelectedItem.ToString(), "T_03");
            _ModelZucht.Testdatum = editTextTestDT.Text;

            // Switches the Kommentar reference to the dictionary in Zucht.Kommentar, the one the
            // comment button handed to ZuchtKommentar, before the code fields are written into it.
            Kommentar = Zucht.Kommentar;

            Kommentar["Ausfall1"] = Codes.TextToCode(autoCompleteTextViewAusfall1.Text, "T_01");
            Kommentar["Ausfall2"] = Codes.TextToCode(autoCompleteTextViewAusfall2.Text, "T_01");
            Kommentar["AusfallKom"] = Codes.TextToCode(autoCompleteTextViewAusfallKommentar.Text, "T_01");
            Kommentar["Kommentar"] = Codes.TextToCode(autoCompleteTextViewKommentar.Text, "T_K1");
            Kommentar["Bemerkung"] = editTextBemerkung.Text;
            Kommentar["Anomalie"] = Codes.TextToCode(autoCompleteTextViewAnomalie.Text, "A_01");

            // An ear tag together with failure code 1 or 2 needs confirmation; the failure-comment
            // code is not checked here. "Yes" clears the ear tag and saves with "Basis"; "No"
            // saves nothing and leaves the form as it is. Without that combination the record is
            // saved with "minimal".
            if (Tier["VKOhrm"].Trim().Length>0 && (Kommentar["Ausfall1"].Trim().Length>0 || Kommentar["Ausfall2"].Trim().Length>0))
            {
                syteVex.Droid.Klassen.MessageBox.showMessage(this, "Fehler", "Es ist eine VK-Ohrmarke und ein Ausfallcode eingetragen. Soll die VK-Ohrmarke gelöscht werden und der Datensatz gespeichert werden?", "Ja", (senderAlert, args) =>
                {
                    Tier["VKOhrm"] = "";

                    // The fifth argument is "3" for the "vorab" test and "1" for every other kind.
                    if (!_ModelZucht.vorgaengeEintragen(DSaId, Tier, Linear, Kommentar, testArt == "vorab" ? "3" : "1", "Basis"))
                    {
                        syteVex.Droid.Klassen.MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", (senderAlertX, argsX) =>
                        {

                        });
                    }
                    else
                    {
                        // On success the form is cleared and disabled and focus returns to the
                        // number field. On failure the form keeps its values so the entry can be
                        // corrected.
                        felderLeeren();
                        felderDisablen();

                        this.autoCompleteTextViewTierNr.RequestFocus();

                        syteVex.Droid.Klassen.MessageBox.showSave(this);
                    }

                }, "Nein", (senderAlert, args) =>
                {

                });

            }
            else
            {
                if (!_ModelZucht.vorgaengeEintragen(DSaId, Tier, Linear, Kommentar, testArt == "vorab" ? "3" : "1","minimal"))
                {
                    syteVex.Droid.Klassen.MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage, "OK", (senderAlert, args) =>
                    {

                    });
                }
                else
                {
                    felderLeeren();
                    felderDisablen();

                    this.autoCompleteTextViewTierNr.RequestFocus();

                    syteVex.Droid.Klassen.MessageBox.showSave(this);
                }
            }        
        }

        public override void felderDisablen()
        {
            // The ear-tag line is set twice; no other field here is touched more than once.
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
            editTextVKOhrmarke.Enabled = false;
            buttonSave.Enabled = false;
            buttonKommentar.Enabled = false;

            autoCompleteTextViewAnomalie.Enabled = false;
            autoCompleteTextViewAusfall1.Enabled = false;
            autoCompleteTextViewAusfall2.Enabled = false;
            autoCompleteTextViewAusfallKommentar.Enabled = false;
            autoCompleteTextViewKommentar.Enabled = false;
            editTextBemerkung.Enabled = false;
        }

        public override void felderEnablen()
        {
            // Unlike felderEnablenDaten, this also enables Kombination, Mutter and Wurf.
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
            editTextVKOhrmarke.Enabled = true;
            buttonSave.Enabled = true;
            buttonKommentar.Enabled = true;

            autoCompleteTextViewAnomalie.Enabled = true;
            autoCompleteTextViewAusfall1.Enabled = true;
            autoCompleteTextViewAusfall2.Enabled = true;
            autoCompleteTextViewAusfallKommentar.Enabled = true;
            autoCompleteTextViewKommentar.Enabled = true;
            editTextBemerkung.Enabled = true;
        }

        public override void felderLeeren()
        {
            // Clearing the weight also blanks LTZ through its AfterTextChanged handler.
            autoCompleteTextViewTierNr.Text = "";
            autoCompleteTextViewAnomalie.Text = "";
            autoCompleteTextViewAusfall1.Text = "";
            autoCompleteTextViewAusfall2.Text = "";
            autoCompleteTextViewAusfallKommentar.Text = "";
            autoCompleteTextViewKommentar.Text = "";
            editTextBemerkung.Text = "";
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

            this.Title = sTitel;
        }

        private void felderEnablenDaten()
        {
            // Enables only the fields that are entered or saved; the lookup fields stay as they
            // are.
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
            autoCompleteTextViewAusfall1.Enabled = true;
            autoCompleteTextViewAusfall2.Enabled = true;
            autoCompleteTextViewAusfallKommentar.Enabled = true;
            autoCompleteTextViewKommentar.Enabled = true;
            editTextBemerkung.Enabled = true;
        }

        public override void toolbarSaveClick()
        {
            // The toolbar save goes through the save button's click handler, so it follows the
            // same focus moves and DatenSpeichern path.
            this.buttonSave.CallOnClick();
        }

    }
}
