/*
 * Shows read-only data about one animal and its litter history. The animal number comes either
 * from the static tierNr, set by a caller before the activity starts, which locks the inputs, or
 * from the user through the autocomplete list, the Enter key or a barcode scan; every path ends in
 * setTierData. setTierData normalizes the number, fills the text boxes and the imageViewAmpel
 * picture, then calls setWurf to rebuild the litter table from a DataTable. Tapping a litter row
 * passes DSaId, the litter number and sTierNr to other screens through their static fields and
 * then opens TabBarWurfInfo.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.OS;
using syteVex.DatenModel;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using syteVex.Klassen;
using ZXing;
using ZXing.Mobile;
using AndroidApp = Android.App.Application;
using syteVex.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace syteVex.Droid
{
    /// <summary>
    /// The activity is locked to portrait and not exported, so only this app can start it. Callers
    /// pass input through the static fields below, not through the Intent.
    /// </summary>
    [Activity(Label = "TierInfo", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = false)]
    public class TierInfo : BaseActivity
    {
        /// <summary>
        /// Static hand-off from the caller. "0" means no preset animal, and Init then waits for
        /// user input. This class never resets it, so a value stays in place for later openings
        /// until a caller overwrites it.
        /// </summary>
        public static string tierNr = "0";
        /// <summary>
        /// Number of the animal loaded last, after getTierId normalized it. FocusChange puts it
        /// back when the field is left empty, and wurfDatenAnzeigen passes it on.
        /// </summary>
        private string sTierNr = "0";
        /// <summary>
        /// Key returned by getDsaId for the current animal. The row click handlers read this field
        /// when the click happens, so they always use the most recently loaded animal.
        /// </summary>
        private string DSaId = "0";
        /// <summary>
        /// Static spinner position that Init applies when tierNr is preset. Like tierNr, it stays
        /// set across openings.
        /// </summary>
        public static int selectionCodeArt = 0;
        private AutoCompleteTextView autoCompleteTextViewTierNr;
        private Spinner spinnerTierArt;
        private Spinner spinnerCodeArt;
        private EditText textBoxSt;
        private EditText textBoxTiernr;
        private EditText textBoxEurex;
        private EditText textBoxPrt;
        private EditText textBoxIndex;

        private EditText textBoxStatus;

        private TextView textViewTiernr;
        private TextView textViewEurex;
        private TextView textViewPRT;
        private TextView textViewIndex;
        private TextView textViewStatus;
        private TextView textViewSt;


        private ImageView imageViewAmpel;
        private TableLayout tableLayoutWurf;
        /// <summary>
        /// Resolved once when the object is constructed. setTierData appends the number to it to
        /// build the window title.
        /// </summary>
        private string sTitle = ModelLocalize.GetString("F_TierInfo_Titel", "");
        
        /// <summary>
        /// Order matters: the layout must be set before elementeDefinieren looks up views, and the
        /// labels and Init need those view references.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            
            SetContentView(Resource.Layout.Tierinformation);
            Title = sTitle;
            elementeDefinieren();
            felderBeschriften();
            Init();
        }

        /// <summary>
        /// Fills the static labels with localized text. The value fields stay empty until
        /// setTierData runs.
        /// </summary>
        private void felderBeschriften()
        {
            textViewTiernr.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Tiernr", "");
            textViewEurex.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Eurex", "");
            textViewPRT.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_PRT", "");
            textViewIndex.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Index", "");
            textViewStatus.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Status", "");
            textViewSt.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_St", "");

        }

        /// <summary>
        /// The screen is read-only, so the revert and save toolbar entries are hidden and the
        /// TierInfo entry is disabled. The indexes come from the base class.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            menu.GetItem(toolbarRevert).SetVisible (false);
            menu.GetItem(toolbarSave).SetVisible (false);
            menu.GetItem(toolbarTierInfo).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }




        private void elementeDefinieren()
        {
            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewTiernr);
            // Both spinner fields are looked up with the same resource id, so they hold the same
            // Spinner. A selection made through spinnerTierArt is what setWurf and Init read
            // through spinnerCodeArt.
            spinnerTierArt = FindViewById<Spinner>(Resource.Id.Ti_Spinner_CodeArt);
            spinnerCodeArt = FindViewById<Spinner>(Resource.Id.Ti_Spinner_CodeArt);
            textBoxSt = FindViewById<EditText>(Resource.Id.editTextTi_St);
            textBoxTiernr = FindViewById<EditText>(Resource.Id.editTextTi_TierNr);
            textBoxEurex = FindViewById<EditText>(Resource.Id.editTextTi_Eurex);
            textBoxPrt = FindViewById<EditText>(Resource.Id.editTextTi_PRT);
            textBoxIndex = FindViewById<EditText>(Resource.Id.editTextTi_Index);
            textBoxStatus = FindViewById<EditText>(Resource.Id.editTextTi_Status);
            imageViewAmpel = FindViewById<ImageView>(Resource.Id.imageView_F_Ti_Ampel);
            tableLayoutWurf = FindViewById<TableLayout>(Resource.Id.Ti_TableLayout_WurfTable);
            textViewTiernr = FindViewById<TextView>(Resource.Id.textViewTiernr);
            textViewEurex = FindViewById<TextView>(Resource.Id.textViewEurex);
            textViewPRT = FindViewById<TextView>(Resource.Id.textViewPRT);
            textViewIndex = FindViewById<TextView>(Resource.Id.textViewIndex);
            textViewStatus = FindViewById<TextView>(Resource.Id.textViewStatus);
            textViewSt = FindViewById<TextView>(Resource.Id.textViewSt);

        }
        /// <summary>
        /// Attaches all the input handlers. Init calls this before ComboBoxen_fuellen, so the
        /// handlers are already in place when the spinner gets its adapter and its first selection.
        /// </summary>
        private void EventsSetzen()
        {
            // When the animal type changes, the number list is rebuilt with only the numbers for
            // that type, in the stored sort order. The choice is saved both persistently and in
            // the in-memory Settings, so the next opening can restore it.
            spinnerTierArt.ItemSelected += delegate (object sender, AdapterView.ItemSelectedEventArgs e)
            {
                Spinner s = (Spinner)sender;
                List<String> asData = syteVex.Klassen.SpinnerData.getTierNr(s.GetItemAtPosition(e.Position).ToString(), Settings.Sort_Auswahl_Tierinformation, "");
                // Copies the list into an array for the ArrayAdapter, one element per list entry.
                // An empty list gives an empty dropdown.
                String[] sarrayData = new String[asData.Count];
                int i = 0;
                foreach (String sTierNrs in asData)
                {
                    sarrayData.SetValue(sTierNrs, i); i++;
                }
                ArrayAdapter<String> adapter = new ArrayAdapter<String>(this, Resource.Layout.spinner_item, sarrayData);
                autoCompleteTextViewTierNr.Adapter = adapter;

                Settings.setSettings("SelectBoxTierArt", spinnerTierArt.SelectedItem.ToString());
                Settings.SelectBoxTierArt = spinnerTierArt.SelectedItem.ToString();

            };
            // A tap on the focused field with text in it clears the text. A tap on an empty field
            // opens the full dropdown. So the user needs two taps to go from a loaded number to
            // the list.
            autoCompleteTextViewTierNr.Click += (Object sender, EventArgs e) =>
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
            // Choosing a suggestion loads that animal right away, using the type selected at that
            // moment.
            autoCompleteTextViewTierNr.ItemClick += (Object sender, AdapterView.ItemClickEventArgs e) =>
            {
                //Nach Auswahl Tiernr

                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
            };

            // A long press opens a popup with a scanner entry. Its title is localized at runtime,
            // replacing the one in the menu resource.
            autoCompleteTextViewTierNr.LongClick += (Object sender, View.LongClickEventArgs e) =>
            {
                PopupMenu popUp = new PopupMenu(this, autoCompleteTextViewTierNr);

                popUp.Inflate(Resource.Menu.TierInfo);

                popUp.Menu.FindItem(Resource.Id.scanner).SetTitle(ModelLocalize.GetString("F_Button_Scanner", ""));

                // The handler does not check which menu item was clicked, so any item in the
                // TierInfo menu starts a scan.
                popUp.MenuItemClick += async (s, arg) =>
                {
                    var opts = new ZXing.Mobile.MobileBarcodeScanningOptions();

                    // The method waits here until the scan screen closes. The scanner field is
                    // then set to null.
                    var scanResult = await scanner.Scan(opts);
                    scanner = null;

                    //---Bei abbruch gibt es ein null dann ist es abbruch
                    if (scanResult != null)
                    {
                        // A scanned text is sent through the same setTierData path as typed input,
                        // so it is normalized the same way.
                        setTierData(scanResult.Text, spinnerTierArt.SelectedItem.ToString());
                    }

                };
                popUp.Show();
            };
            // Only leaving the field does anything. If it is left blank, the last loaded number
            // comes back, which is "0" before any animal has been loaded.
            autoCompleteTextViewTierNr.FocusChange += (sender, e) =>
            {
                if (autoCompleteTextViewTierNr.HasFocus)
                {

                }
                else //beim verlassen
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length < 1)
                    {
                        //--wenn nichts drine steht ,alte tiernr einsetzen
                        autoCompleteTextViewTierNr.Text = sTierNr;
                    }
                }
            };
        }
        /// <summary>
        /// Public entry point, called once from OnCreate after the views are bound.
        /// </summary>
        public void Init()
        {
            EventsSetzen();
            ComboBoxen_fuellen();
            // With a preset number, the number field and the type spinner are disabled so the user
            // cannot change them. The spinner is moved to selectionCodeArt before setTierData
            // reads its selected item. Without a preset, the number field takes focus for input.
            if (tierNr!="0")
            {
                autoCompleteTextViewTierNr.Text = tierNr;
                autoCompleteTextViewTierNr.Enabled = false;
                spinnerCodeArt.SetSelection(selectionCodeArt);
                spinnerCodeArt.Enabled = false;
                setTierData(tierNr, spinnerCodeArt.SelectedItem.ToString());
            }
            else
            {
                autoCompleteTextViewTierNr.RequestFocus();
            }
            
        }
        /// <summary>
        /// Fills the type spinner and the unfiltered number list, and shows the default
        /// imageViewAmpel drawable until an animal is loaded.
        /// </summary>
        private void ComboBoxen_fuellen()
        {
            //-ampel
            imageViewAmpel.SetImageResource(Resource.Drawable.ampel0750);

            // spinner_item2 is used for the closed spinner and spinner_item for its dropdown rows.
            var adapter = new ArrayAdapter<String>(this, Resource.Layout.spinner_item2, syteVex.Klassen.SpinnerData.getTierCodeArt());
            adapter.SetDropDownViewResource(Resource.Layout.spinner_item);
            spinnerTierArt.Adapter = adapter;

            // Restores the type saved by the ItemSelected handler. The handlers are already
            // attached, so this initial selection can fire ItemSelected and replace the unfiltered
            // number list set below with a type-filtered one.
            spinnerTierArt.SetSelection(Klassen.SpinnerData.getSelectedPosition(spinnerTierArt, Settings.SelectBoxTierArt));

            // An empty type argument asks for numbers without a type filter. The copy into an
            // array works the same way as in the ItemSelected handler.
            List<String> asData = syteVex.Klassen.SpinnerData.getTierNr("", Settings.Sort_Auswahl_Tierinformation, "");
            String[] sarrayData = new String[asData.Count];
            int i = 0;
            foreach (String sTierNrs in asData)
            {
                sarrayData.SetValue(sTierNrs, i); i++;
            }
            ArrayAdapter<String> adapter2 = new ArrayAdapter<String>(this, Resource.Layout.spinner_item, sarrayData);
            autoCompleteTextViewTierNr.Adapter = adapter2;

            // Enter loads the typed number. Only the key-down event is consumed, so other keys and
            // the Enter key-up still reach the field.
            autoCompleteTextViewTierNr.KeyPress += (object s, View.KeyEventArgs arg) =>
            {
                arg.Handled = false;
                        if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                        {
                            setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
                    arg.Handled = true;
                        }
                    };
        }

        /// <summary>
        /// Central load routine. The normalized number, the title and DSaId are updated before the
        /// data lookup, so they change even when no data is found and the alert is shown.
        /// </summary>
        private void setTierData(string tierId, string typId)
        {
            //----Tier nr. salzen
            tierId = syteVex.Klassen.Tier.getTierId(tierId);
            sTierNr = tierId;
            Title = sTitle + " " + ModelLocalize.GetString("F_Tierinformationen_lbl_Tiernr", "") + " " + sTierNr;
            DSaId = syteVex.Klassen.Tier.getDsaId(tierId, typId);
            // The field must hold the normalized number before setWurf runs, because setWurf reads
            // the number from this field and not from the parameter.
            autoCompleteTextViewTierNr.Text = tierId;
            valtedor_skSauen tierDaten = syteVex.Klassen.Tier.getTierData(tierId, typId);
            if (tierDaten != null)
            {
                textBoxTiernr.Text = tierDaten.Sau;
                textBoxEurex.Text = tierDaten.Eurex.ToString();
                textBoxPrt.Text = tierDaten.PRT_W.ToString();
                textBoxIndex.Text = tierDaten.IndexSK.ToString();
                textBoxStatus.Text = tierDaten.Status.ToString();

                // Maps Ampelwert 1 to 7 to a drawable each. Any other value, including 0 or a
                // negative one, falls back to ampel0750, the same image ComboBoxen_fuellen shows
                // at startup.
                switch (tierDaten.Ampelwert)
                {
                    case 7:
                        imageViewAmpel.SetImageResource(Resource.Drawable.ampel2150);
                        break;
                    case 6:
                        imageViewAmpel.SetImageResource(Resource.Drawable.ampel1550);
                        break;
                    case 5:
                        imageViewAmpel.SetImageResource(Resource.Drawable.ampel2250);
                        break;
                    case 4:
                        imageViewAmpel.SetImageResource(Resource.Drawable.ampel2050);
                        break;
                    case 3:
                        imageViewAmpel.SetImageResource(Resource.Drawable.ampel1750);
                        break;
                    case 2:
                        imageViewAmpel.SetImageResource(Resource.Drawable.ampel1350);
                        break;
                    case 1:
                        imageViewAmpel.SetImageResource(Resource.Drawable.ampel1650);
                        break;
                    default:
                        imageViewAmpel.SetImageResource(Resource.Drawable.ampel0750);
                        break;
                }

                textBoxSt.Text = tierDaten.StatTag.ToString();

                //------Wurfdaten--------
                setWurf();
                // Hides the soft keyboard after a successful load so the fields and the table are
                // visible. It only runs when some view has focus and a window token.
                InputMethodManager inputManager = (InputMethodManager)this.GetSystemService(Context.InputMethodService);

                if (CurrentFocus != null && CurrentFocus.WindowToken != null)
                {
                    inputManager.HideSoftInputFromWindow(CurrentFocus.WindowToken,
                                                             HideSoftInputFlags.NotAlways);
                }

            }
            else
            {       //============ Meldung, wenn keine Daten gefunden wurden
                // The message is a localized format string. Argument 0 is the type and argument 1
                // is the normalized number.
                new AlertDialog.Builder(this)
                .SetPositiveButton(ModelLocalize.GetString("F_b_OK", ""), (sender, args) => { })
                .SetMessage(string.Format(ModelLocalize.GetString("F_Tierinfo_KeinTierGefunden", ""), typId, tierId))
                .Show();
            }
        }

        /// <summary>
        /// Rebuilds the litter table for the number in the autocomplete field and the selected
        /// type. Each data row becomes a TableRow whose columns line up with the header.
        /// </summary>
        private void setWurf()
        {
            DataTable dtbl = Klassen.Tier.getWurf(autoCompleteTextViewTierNr.Text, spinnerCodeArt.SelectedItem.ToString());

            // Old rows are only removed when new rows exist. With an empty result the table is
            // just made invisible, so earlier rows stay in the layout, hidden, and still take up
            // space.
            if (dtbl.Rows.Count > 0)
            {
                //-------- um daten immer neu zu laden bzw. um altes entfernen
                tableLayoutWurf.RemoveAllViewsInLayout();

                //neue Zeile mit Überschriften
                TableRow tableRow = new TableRow(this);
                // The header row and its first cell both get Id 10, and the other header cells get
                // 20 to 70. Data rows use ids from 100 upward, so they do not collide with the
                // header row id.
                tableRow.Id = 10;
                tableRow.SetBackgroundColor(Color.ParseColor("#c9dce9"));
                tableRow.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

                TextView textView = new TextView(this);
                // Width 0 together with a weight makes the columns share the row width by weight.
                // The seven weights 0.1, 0.2, 0.2, 0.1, 0.2, 0.1, 0.1 add up to 1.0, and the data
                // rows use the same values so the columns line up.
                TableRow.LayoutParams lp1 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                lp1.Weight = 0.1f;
                lp1.Width = 0;
                textView.LayoutParameters = lp1;
                textView.Id = 10;
                textView.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_Nr", ""), TextView.BufferType.Normal);
                textView.SetTextColor(Color.Black);
                textView.SetPadding(5, 5, 5, 5);
                tableRow.AddView(textView);

                textView = new TextView(this);
                textView.Id = 20;
                textView.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_Beleg", ""), TextView.BufferType.Normal);
                textView.SetTextColor(Color.Black);
                textView.SetPadding(5, 5, 5, 5);

                TableRow.LayoutParams lp2 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                lp2.Weight = 0.2f;
                lp2.Width = 0;
                textView.LayoutParameters = lp2;

                tableRow.AddView(textView);

                textView = new TextView(this);
                textView.Id = 30;
                textView.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_Wurf", ""), TextView.BufferType.Normal);
                textView.SetTextColor(Color.Black);
                textView.SetPadding(5, 5, 5, 5);
                TableRow.LayoutParams lp3 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                lp3.Weight = 0.2f;
                lp3.Width = 0;
                textView.LayoutParameters = lp3;
                tableRow.AddView(textView);

                textView = new TextView(this);
                textView.Id = 40;
                textView.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_leb", ""), TextView.BufferType.Normal);
                textView.SetTextColor(Color.Black);
                textView.SetPadding(5, 5, 5, 5);
                TableRow.LayoutParams lp4 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                lp4.Weight = 0.1f;
                lp4.Width = 0;
                textView.LayoutParameters = lp4;
                tableRow.AddView(textView);

                textView = new TextView(this);
                textView.Id = 50;
                textView.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_Absetz", ""), TextView.BufferType.Normal);
                textView.SetTextColor(Color.Black);
                textView.SetPadding(5, 5, 5, 5);
                TableRow.LayoutParams lp5 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                lp5.Weight = 0.2f;
                lp5.Width = 0;
                textView.LayoutParameters = lp5;
                tableRow.AddView(textView);

                textView = new TextView(this);
                textView.Id = 60;
                textView.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_Ab", ""), TextView.BufferType.Normal);
                textView.SetTextColor(Color.Black);
                textView.SetPadding(5, 5, 5, 5);
                TableRow.LayoutParams lp6 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                lp6.Weight = 0.1f;
                lp6.Width = 0;
                textView.LayoutParameters = lp6;
                tableRow.AddView(textView);


                textView = new TextView(this);
                textView.Id = 70;
                textView.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_AU", ""), TextView.BufferType.Normal);
                textView.SetTextColor(Color.Black);
                textView.SetPadding(5, 5, 5, 5);
                TableRow.LayoutParams lp7 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                lp7.Weight = 0.1f;
                lp7.Width = 0;
                textView.LayoutParameters = lp7;
                tableRow.AddView(textView);

                // The header is added before the loop, so it is always the first child of the
                // table.
                tableLayoutWurf.AddView(tableRow, new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));


                //------------------Tabelle eintragen
                for (int i = 0; i < dtbl.Rows.Count; i++)
                {
                    DataRow drTemp = dtbl.Rows[i];

                    {
                        //um tabelle zu verschönern//-----Zeile
                        TableRow tableRowT = new TableRow(this);
                        // Odd indexes get a light gray background, so the second, fourth and later
                        // data rows are striped and the first one keeps the default background.
                        if (i % 2 != 0) tableRowT.SetBackgroundColor(Color.LightGray);

                        // Row ids step by 10. For example, i = 2 gives row id 120, and every cell
                        // of that row gets id 220.
                        tableRowT.Id = 100 + 10 * i;
                        tableRowT.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                        tableRowT.SetPadding(0, 10, 0, 10);

                        TextView textViewT = new TextView(this);
                        // Every cell in a row gets the same id. The click handler finds the litter
                        // number by child position, not by id.
                        textViewT.Id = 200 + 10 * i;

                        textViewT.SetText(drTemp["Nr"].ToString(), TextView.BufferType.Normal);
                        textViewT.SetPadding(2, 0, 5, 0);
                        textViewT.SetTextColor(Color.Black);
                        TableRow.LayoutParams lpT1 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                        lpT1.Weight = 0.1f;
                        lpT1.Width = 0;
                        textViewT.LayoutParameters = lpT1;
                        tableRowT.AddView(textViewT);

                        textViewT = new TextView(this);
                        textViewT.Id = 200 + 10 * i;
                        //---Datum
                        DateTime tempDateTime;
                        // The cell is filled only when the value parses as a date, and it is shown
                        // as dd.MM.yy. For example, a Beleg of 3 March 2021 shows as 03.03.21.
                        // DBNull or text that does not parse gives an empty cell.
                        textViewT.SetText(DateTime.TryParse(drTemp["Beleg"].ToString(), out tempDateTime) ? Convert.ToDateTime(drTemp["Beleg"]).ToString("dd.MM.yy") : "", TextView.BufferType.Normal);
                        textViewT.SetPadding(2, 0, 5, 0);
                        textViewT.SetTextColor(Color.Black);
                        TableRow.LayoutParams lpT2 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                        lpT2.Weight = 0.2f;
                        lpT2.Width = 0;
                        textViewT.LayoutParameters = lpT2;
                        tableRowT.AddView(textViewT);

                        textViewT = new TextView(this);
                        textViewT.Id = 200 + 10 * i;
                        //---Datum
                        textViewT.SetText(DateTime.TryParse(drTemp["Wurf"].ToString(), out tempDateTime) ? Convert.ToDateTime(drTemp["Wurf"]).ToString("dd.MM.yy") : "", TextView.BufferType.Normal);
                        textViewT.SetPadding(2, 0, 5, 0);
                        textViewT.SetTextColor(Color.Black);
                        TableRow.LayoutParams lpT3 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                        lpT3.Weight = 0.2f;
                        lpT3.Width = 0;
                        textViewT.LayoutParameters = lpT3;
                        tableRowT.AddView(textViewT);

                        textViewT = new TextView(this);
                        textViewT.Id = 200 + 10 * i;
                        // Plain columns are shown with ToString, so a DBNull value shows as an
                        // empty string.
                        textViewT.SetText(drTemp["leb"].ToString(), TextView.BufferType.Normal);
                        textViewT.SetPadding(2, 0, 5, 0);
                        textViewT.SetTextColor(Color.Black);
                        TableRow.LayoutParams lpT4 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                        lpT4.Weight = 0.1f;
                        lpT4.Width = 0;
                        textViewT.LayoutParameters = lpT4;
                        tableRowT.AddView(textViewT);

                        textViewT = new TextView(this);
                        textViewT.Id = 200 + 10 * i;
                        //---Datum
                        textViewT.SetText(DateTime.TryParse(drTemp["Abs"].ToString(), out tempDateTime) ? Convert.ToDateTime(drTemp["Abs"]).ToString("dd.MM.yy") : "", TextView.BufferType.Normal);
                        textViewT.SetPadding(2, 0, 5, 0);
                        textViewT.SetTextColor(Color.Black);
                        TableRow.LayoutParams lpT5 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                        lpT5.Weight = 0.2f;
                        lpT5.Width = 0;
                        textViewT.LayoutParameters = lpT5;
                        tableRowT.AddView(textViewT);

                        textViewT = new TextView(this);
                        textViewT.Id = 200 + 10 * i;
                        textViewT.SetText(drTemp["Ab"].ToString(), TextView.BufferType.Normal);
                        textViewT.SetPadding(2, 0, 5, 0);
                        textViewT.SetTextColor(Color.Black);
                        TableRow.LayoutParams lpT6 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                        lpT6.Weight = 0.1f;
                        lpT6.Width = 0;
                        textViewT.LayoutParameters = lpT6;
                        tableRowT.AddView(textViewT);

                        textViewT = new TextView(this);
                        textViewT.Id = 200 + 10 * i;
                        textViewT.SetText(drTemp["AU"].ToString(), TextView.BufferType.Normal);
                        textViewT.SetPadding(2, 0, 5, 0);
                        textViewT.SetTextColor(Color.Black);
                        TableRow.LayoutParams lpT7 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                        lpT7.Weight = 0.1f;
                        lpT7.Width = 0;
                        textViewT.LayoutParameters = lpT7;
                        tableRowT.AddView(textViewT);


                        // Reads the litter number from the first cell, the Nr column. DSaId is
                        // read from the field when the click happens, not when the row is built.
                        tableRowT.Click += (sender, e) =>
                        {
                            TableRow tableRow1 = (TableRow)sender;
                            TextView colLT = (TextView)tableRow1.GetChildAt(0);
                            wurfDatenAnzeigen(DSaId, colLT.Text);
                        };
                        tableLayoutWurf.AddView(tableRowT, new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
                        // Set on every row added, which makes the table visible again after an
                        // earlier empty result hid it.
                        tableLayoutWurf.Visibility = ViewStates.Visible;
                    }
                }

            }
            else
            {
                tableLayoutWurf.Visibility = ViewStates.Invisible;
            }

        }

        /// <summary>
        /// Hands the context to the detail screens through static fields, which must be set before
        /// StartActivity. Both WurfInfo and Kommentare get the same key, litter number and animal
        /// number. An empty key or litter number shows a fixed message and opens nothing.
        /// </summary>
        private void wurfDatenAnzeigen(string DSaId, string WurfNr)
        {
            if (DSaId.Length > 0 && WurfNr.Length > 0)
            {
                WurfInfo.DSaId = DSaId;
                WurfInfo.WurfNr = WurfNr;
                WurfInfo.sTierNr = sTierNr;
                Kommentare.DSaId = DSaId;
                Kommentare.WurfNr = WurfNr;
                Kommentare.sTierNr = sTierNr;
                TabBarWurfInfo.sTierNr = sTierNr;
                StartActivity(typeof(TabBarWurfInfo));
            }
            else
            {       //============ Meldung, wenn keine Daten gefunden wurden
                new AlertDialog.Builder(this)
                .SetPositiveButton(ModelLocalize.GetString("F_b_OK", ""), (sender, args) => { })
                .SetMessage("Keine Daten gefunden")
                .Show();
            }
        }


        /// <summary>
        /// The base class requires these hooks. The screen has nothing editable or saveable, so
        /// they are left empty.
        /// </summary>
        public override void felderDisablen()
        {
        }

        public override void felderEnablen()
        {
        }
        public override void felderLeeren()
        {
        }
        public override void toolbarSaveClick()
        {
        }
    }

}
