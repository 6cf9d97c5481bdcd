/*
 * Runs a breeding-data screen for one animal. The user picks an animal type, then types, picks or
 * scans an animal number, and setTierData resolves it, runs the model's checks and fills the form.
 * Saving copies the edited values into the shared Tier dictionary, then clears and locks the form
 * for the next animal. Field state follows a fixed cycle: Init locks everything, a successful
 * lookup unlocks only the data fields, and save locks them again. The static dictionaries and
 * static sTierNr hand-offs are how this screen shares data with ModelZucht, ModelViewZucht and the
 * ZuchtLinaer/ZuchtKommentar screens.
 */
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using SpinnerData = syteVex.Droid.Klassen.SpinnerData;
using syteVex.Klassen;
using syteVex.ModelView;
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZXing.Mobile;

namespace syteVex.Droid
{
    [Activity(Label = "Zucht", ScreenOrientation = ScreenOrientation.Portrait, Exported = false)]
	public class Zucht : BaseActivity
	{
		/// <summary>
		/// Number of the animal last looked up, "0" until a lookup runs; it is put back into the
		/// number field when that field is left empty and is passed to the sub-screens.
		/// </summary>
		private string sTierNr = "0";
		/// <summary>
		/// Record id returned by getDsaId; an empty or blank value means no animal of the chosen
		/// type was found.
		/// </summary>
		private string DSaId = "0";
		private string sTitel = "Zucht";
        /// <summary>
        /// Passed by ref to getDsaId, which may set it; nothing else in this class reads it.
        /// </summary>
        private bool doppelteIdent = false;
        /// <summary>
        /// Static, so it is shared by every instance; it selects the model variant and the number
        /// list for a type.
        /// </summary>
        public static string testArt = "regulär";
        /// <summary>
        /// These start out referring to ModelZucht's own dictionary objects; because getTierDaten
        /// receives them by ref, it may replace them, after which they no longer match ModelZucht's
        /// fields.
        /// </summary>
        public static Dictionary<string, string> Kommentar = syteVex.Model.ModelZucht.Kommentar;
        public static Dictionary<string, string> Linear = syteVex.Model.ModelZucht.Linear;
        private static Dictionary<string, string> Tier = syteVex.Model.ModelZucht.Tier;

        Button buttonLinear;
        Button buttonKommentar;
        Button buttonSave;
        EditText editTextDate;
        EditText editTextKombination;
        EditText editTextVater;
        EditText editTextMutter;
        EditText editTextWurf;
        EditText editTextVKOhrmarke;
        EditText editTextBucht;
        EditText editTextGewicht;
        EditText editTextZitzenLi;
        EditText editTextZitzenRe;
        EditText editTextStuelp;
        EditText editTextAbgesch;
        Spinner spinnerTierCodeArt;
        Spinner spinnerAbgangCode;
        AutoCompleteTextView autoCompleteTextViewTierNr;

        DateTime date;
        syteVex.Model.ModelZucht _ModelZucht;
        /// <summary>
        /// Order matters: views must be found before events are wired and adapters filled, and Init
        /// then locks the form; the model is created last, which is safe because it is used only by
        /// later user actions.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

            SetContentView (Resource.Layout.Zucht);
            elementeDefinieren();
            EventsSetzen();
            ComboBoxen_fuellen();
            Init();
            _ModelZucht = new syteVex.Model.ModelZucht(testArt);
            // The Activity attribute already requests portrait; this repeats it at runtime for
            // every device that is not a tablet.
            if (Xamarin.Forms.Device.Idiom != Xamarin.Forms.TargetIdiom.Tablet)
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // GetItem takes a position, so the entry at index toolbarZucht is greyed out on this
            // screen.
            menu.GetItem(toolbarZucht).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }
        private void elementeDefinieren()
        {
            // The scanner library must be initialised with the application before a scanner
            // instance is created.
            MobileBarcodeScanner.Initialize(Application);
            scanner = new ZXing.Mobile.MobileBarcodeScanner();

            editTextDate = FindViewById<EditText>(Resource.Id.editTextZuleDatum);
            editTextKombination = FindViewById<EditText>(Resource.Id.editTextKombination);
            editTextVater = FindViewById<EditText>(Resource.Id.editTextVater);
            editTextMutter = FindViewById<EditText>(Resource.Id.editTextMutter);
            editTextWurf = FindViewById<EditText>(Resource.Id.editTextWurf);
            editTextVKOhrmarke = FindViewById<EditText>(Resource.Id.editTextVKOhrmarke);
            editTextBucht = FindViewById<EditText>(Resource.Id.editTextBucht);
            editTextGewicht = FindViewById<EditText>(Resource.Id.editTextGewicht);
            editTextZitzenLi = FindViewById<EditText>(Resource.Id.editTextZitzenLi);
            editTextZitzenRe = FindViewById<EditText>(Resource.Id.editTextZitzenRe);
            editTextStuelp = FindViewById<EditText>(Resource.Id.editTextStuelp);
            editTextAbgesch = FindViewById<EditText>(Resource.Id.editTextAbgesch);
            buttonLinear = FindViewById<Button>(Resource.Id.buttonLinear);
            buttonKommentar = FindViewById<Button>(Resource.Id.buttonKommentar);
            buttonSave = FindViewById<Button>(Resource.Id.buttonSave);

            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTierNr);
            spinnerTierCodeArt = FindViewById<Spinner>(Resource.Id.spinnerTierCodeArt);
            spinnerAbgangCode = FindViewById<Spinner>(Resource.Id.spinnerAbgangCode);
        }

        private void EventsSetzen()
        {
            // Each time the type changes, the number suggestions are replaced by the list
            // ModelViewZucht returns for that type.
            spinnerTierCodeArt.ItemSelected += (sender, e) =>
            {
                Spinner spinner = (Spinner)sender;
                List<string> tierCodeItems = ModelViewZucht.getTierItem(testArt, spinner.GetItemAtPosition(e.Position).ToString());
                Android.Widget.ArrayAdapter<string> adapter2 = new ArrayAdapter<string>(this, Resource.Layout.spinner_single_item, tierCodeItems);
                autoCompleteTextViewTierNr.Adapter = adapter2;
            };

            // A tap on the focused field clears any text first; a second tap on the now empty
            // field opens the suggestion list.
            autoCompleteTextViewTierNr.Click += (sender, e) =>
            {
                var view = (AutoCompleteTextView)sender;
                if (view.HasFocus)
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length > 0)
                    {
                        view.Text = "";
                    }
                    else
                    {
                        autoCompleteTextViewTierNr.ShowDropDown();
                    }
                }
            };


            // Choosing a suggestion starts the lookup with the type currently selected.
            autoCompleteTextViewTierNr.ItemClick += (sender, e) =>
            {
                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
            };

            // Leaving the field empty restores the last looked-up number, so the field is never
            // left blank after focus moves away.
            autoCompleteTextViewTierNr.FocusChange += (sender, e) =>
            {
                var view = (AutoCompleteTextView)sender;
                if (view.HasFocus == false)
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length < 1)
                    {
                        autoCompleteTextViewTierNr.Text = sTierNr;
                    }
                }
            };


            // Long press opens a popup whose menu item starts a barcode scan; a null result, such
            // as a cancelled scan, leaves the form unchanged.
            autoCompleteTextViewTierNr.LongClick += (sender, e) =>
            {
                var view = (AutoCompleteTextView)sender;
                PopupMenu menu = new PopupMenu(this, view);
                menu.Inflate(Resource.Menu.popup_menu);
                menu.Menu.FindItem(Resource.Id.scanOhrBarCode).SetTitle(syteVex.Model.ModelLocalize.GetString("F_Button_Scanner"));
                menu.MenuItemClick += async (s, arg) =>
                {
                    var result = await scanner.Scan(mobileBarcodeScanningOptions);
                    if (result != null)
                    {
                        Spinner spinnerTierTyp = FindViewById<Spinner>(Resource.Id.spinnerTierCodeArt);
                        setTierData(result.Text, spinnerTierTyp.SelectedItem.ToString());
                    }
                };

                menu.Show();

            };

             // Both a click and gaining focus open date dialog 0, the only id OnCreateDialog
             // handles.
             editTextDate.Click += (sender, e) =>
            {
                ShowDialog(0);
            };

            editTextDate.FocusChange += (sender, e) =>
            {
                var view = (EditText)sender;
                if (view.HasFocus == true)
                {
                    ShowDialog(0);
                }
            };

            buttonLinear.Click += (sender, e) =>
            {
                // The number is handed over through a static field before the other screen starts.
                ZuchtLinaer.sTierNr = sTierNr;
                StartActivity(typeof(ZuchtLinaer));
            };

            buttonKommentar.Click += (sender, e) =>
            {
                ZuchtKommentar.sTierNr = sTierNr;
                StartActivity(typeof(ZuchtKommentar));
            };
            // Values are stored before the fields are cleared, and focus returns to the number
            // field ready for the next animal.
            buttonSave.Click += (sender, e) =>
            {
                DatenSpeichern();
                felderLeeren();
                felderDisablen();
                autoCompleteTextViewTierNr.RequestFocus();
            };
        }


        public void Init()
        {
            felderDisablen();
        }
        /// <summary>
        /// Parses the date field with Convert.ToDateTime, or uses today when it is blank.
        /// DatePickerDialog months are zero-based, so 15 March becomes month 2. Any id other than 0
        /// returns null.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            date = editTextDate.Text.Trim().Length > 0 ? Convert.ToDateTime(editTextDate.Text) : DateTime.Today;
            switch (id)
            {
                case 0:
                    return new DatePickerDialog(
                        this, OnDateSet, date.Year, date.Month - 1, date.Day);
            }
            return null;
        }
        /// <summary>
        /// Writes the picked date back in the short date pattern "d".
        /// </summary>
        void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            date = e.Date;
            editTextDate.Text = date.ToString("d");
        }

        /// <summary>
        /// Sets today's date, fills the type spinner and the full number list, wires the Enter key
        /// to the lookup, and fills the leaving-code spinner.
        /// </summary>
        private void ComboBoxen_fuellen()
        {
            date = DateTime.Today;
            editTextDate.Text = date.ToString("d");

            Android.Widget.ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, SpinnerData.getTierCodeArt());
            adapter.SetDropDownViewResource(Resource.Layout.spinner_single_item);
            spinnerTierCodeArt.Adapter = adapter;

            // Empty filter arguments load numbers of every type, sorted by the user's setting; the
            // type spinner's ItemSelected handler later narrows this list.
            List<string> tierNrItems = SpinnerData.getTierNr("", Settings.Sort_Auswahl_Tierinformation, "");
            String[] tierItems = new string[tierNrItems.Count];
            int i = 0;
            foreach (string item in tierNrItems)
            {
                tierItems.SetValue(item, i);
                i++;
            }
            Android.Widget.ArrayAdapter<string> adapter2 = new ArrayAdapter<string>(this, Resource.Layout.spinner_single_item, tierItems);
            autoCompleteTextViewTierNr.Adapter = adapter2;
            // Handled stays false for every other key so normal typing works; only a key-down
            // Enter starts the lookup and is consumed.
            autoCompleteTextViewTierNr.KeyPress += (object s, View.KeyEventArgs arg) => {
                arg.Handled = false;
                if (arg.Event.Action == Android.Views.KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                {
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
                    arg.Handled = true;
                }
            };

            List<string> items = ModelViewZucht.getText("T_11", false);
            // A blank first entry lets position 0 mean "no code"; SetSelection(0) elsewhere resets
            // to it.
            items.Insert(0, " ");
            Android.Widget.ArrayAdapter<string> adapter5 = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, items);
            adapter5.SetDropDownViewResource(Resource.Layout.spinner_single_item);
            spinnerAbgangCode.Adapter = adapter5;

        }
        /// <summary>
        /// Resolves an animal number for a type and, if found and not blocked, fills the form and
        /// unlocks the data fields. The class is written out in full because the field named Tier
        /// hides it. The title is updated even when nothing is found.
        /// </summary>
        private void setTierData(string tierId, string typId)
        {
            tierId = syteVex.Klassen.Tier.getTierId(tierId);
            sTierNr = tierId;
            Title = sTitel + " SauNr " + sTierNr;
            DSaId = ModelViewZucht.getDsaId(tierId, typId, ref doppelteIdent);
            if (DSaId.Trim().Length > 0)
            {
                autoCompleteTextViewTierNr.Text = tierId;
                // A true result from vorAbTest is a blocking error: it is shown and the form stays
                // locked. A false result from tierTesten is only a notice, and loading continues.
                if (_ModelZucht.vorAbTest(tierId))
                {
                    MessageBox.showMessage(this, "Fehler", _ModelZucht.ErrorMessage);
                }
                else
                {
                    if (_ModelZucht.tierTesten(tierId) == false )
                    {
                        MessageBox.showMessage(this, "Hinweis", _ModelZucht.ErrorMessage);
                    }
                    // getTierDaten refills the three dictionaries by ref and returns the record.
                    // With HerkV 12 and HerkM 7, Kombination shows "12x7".
                    var data = ModelViewZucht.getTierDaten(DSaId, ref Tier, ref Linear, ref Kommentar);
                    editTextKombination.Text = data.HerkV.ToString() + "x" + data.HerkM.ToString();
                    editTextVater.Text = "";
                    editTextMutter.Text = data.MutterId;
                    editTextWurf.Text = data.WurfDat.ToString();
                    editTextVKOhrmarke.Text = data.ManaOhrm.ToString();
                    editTextDate.Text = "";
                    spinnerAbgangCode.SetSelection(0);
                    editTextBucht.Text = "";
                    // The dictionary indexer throws KeyNotFoundException if getTierDaten did not
                    // supply one of these five keys.
                    editTextGewicht.Text = Tier["Gewicht"];
                    editTextZitzenLi.Text = Tier["ZitzenL"];
                    editTextZitzenRe.Text = Tier["ZitzenR"];
                    editTextStuelp.Text = Tier["Stülp"];
                    editTextAbgesch.Text = Tier["Abgesch"];
                    // Locking everything first and then unlocking the data fields leaves
                    // Kombination, Vater, Mutter, Wurf and VKOhrmarke read-only.
                    felderDisablen();
                    felderEnablenDaten();
                    editTextGewicht.RequestFocus();
                }
            }
            else
            {
                // The localized message is formatted with the type as argument 0 and the number as
                // argument 1.
                MessageBox.showMessage(this, "Fehler", string.Format(syteVex.Model.ModelLocalize.GetString("F_Tierinfo_KeinTierGefunden"), typId, tierId), syteVex.Model.ModelLocalize.GetString("F_b_OK"), (sender, args) => { });
            }
        }

        /// <summary>
        /// Only the five measurement fields reach the Tier dictionary; the indexer adds or
        /// overwrites keys. Date, Bucht and the leaving code are not written here.
        /// </summary>
        private void DatenSpeichern()
        {
            Tier["Gewicht"] = editTextGewicht.Text;
            Tier["ZitzenL"] = editTextZitzenLi.Text;
            Tier["ZitzenR"] = editTextZitzenRe.Text;
            Tier["Stülp"] = editTextStuelp.Text;
            Tier["Abgesch"] = editTextAbgesch.Text;
        }

        /// <summary>
        /// Unlocks only the fields a user may edit for a loaded animal; the descriptive fields stay
        /// read-only.
        /// </summary>
        public void felderEnablenDaten()
        {
            editTextDate.Enabled = true;
            editTextGewicht.Enabled = true;
            editTextZitzenLi.Enabled = true;
            editTextZitzenRe.Enabled = true;
            editTextStuelp.Enabled = true;
            editTextAbgesch.Enabled = true;
            editTextBucht.Enabled = true;
            buttonSave.Enabled = true;
            buttonLinear.Enabled = true;
            buttonKommentar.Enabled = true;
            spinnerAbgangCode.Enabled = true;
        }
        /// <summary>
        /// Called from Init and after each save, so the form is locked until the next successful
        /// lookup.
        /// </summary>
        public override void felderDisablen()
        {
            editTextDate.Enabled = false;
            editTextKombination.Enabled = false;
            editTextVater.Enabled = false;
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
            buttonLinear.Enabled = false;
            buttonKommentar.Enabled = false;
            spinnerAbgangCode.Enabled = false;
        }
        /// <summary>
        /// Unlocks every field, including the descriptive ones that felderEnablenDaten keeps
        /// read-only.
        /// </summary>
        public override void felderEnablen()
        {
            editTextDate.Enabled = true;
            editTextKombination.Enabled = true;
            editTextVater.Enabled = true;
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
            buttonLinear.Enabled = true;
            buttonKommentar.Enabled = true;
            spinnerAbgangCode.Enabled = true;
        }
        /// <summary>
        /// Clears the number and the five measurement fields; the descriptive fields, date and
        /// Bucht keep their text until the next lookup overwrites them.
        /// </summary>
        public override void felderLeeren()
        {
            autoCompleteTextViewTierNr.Text = "";
            editTextGewicht.Text = "";
            editTextZitzenLi.Text = "";
            editTextZitzenRe.Text = "";
            editTextStuelp.Text  = "";
            editTextAbgesch.Text = "";
            spinnerAbgangCode.SetSelection(0);

        }
        /// <summary>
        /// The toolbar save goes through the button's click handler, so it runs the same store,
        /// clear, lock and refocus steps.
        /// </summary>
        public override void toolbarSaveClick()
        {
            buttonSave.CallOnClick();
        }
    }
}
