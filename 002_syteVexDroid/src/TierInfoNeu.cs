/*
 * Android activity that looks up one animal record by number and type code and shows its fields,
 * an age, a status image and a table of Wurf rows. It offers no editing. OnCreate inflates the
 * layout, binds the views, sets localized captions and calls Init. Init wires the events, fills
 * the type spinner and the number autocomplete, and then either loads a preset number or waits for
 * input. Pressing Enter, picking a suggestion or scanning a barcode from the long-press menu all
 * end in setTierData, which normalizes the number, fetches the record and then rebuilds the table
 * in setWurf. Tapping a table row hands the ids to other activities through their static fields
 * and opens TabBarWurfInfo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.OS;
using Android.Content.Res;
using ZXing;
using ZXing.Mobile;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using Android.Graphics;
using syteVex.Model;
using syteVex.Klassen;
using syteVex.Model;
using syteVex.DatenModel;

namespace syteVex.Droid
{
    /// <summary>
    /// Exported = false keeps other apps from starting this activity, and the screen is fixed to
    /// portrait.
    /// </summary>
    [Activity(Label = "TierInfo", ScreenOrientation = ScreenOrientation.Portrait, Exported = false)]
    public class TierInfoNeu : BaseActivity
    {
        private  AutoCompleteTextView     autoCompleteTextViewTierNr;
        private  Spinner                    spinnerTierArt;
        private  Spinner                    spinnerCodeArt;
        private  EditText                   textBoxSt;
        private  EditText                   textBoxTiernr;
        private  EditText                   textBoxStatus;
        private  EditText                   textBoxHerkunft;
        private  EditText                   textBoxIdent;
        private  EditText                   textBoxTestOhm;
        private  EditText                   textBoxIndex;
        private  EditText                   textBoxZW;
        private  EditText                   textBoxZiLi;
        private  EditText                   textBoxZiRe;
        private  EditText                   textBoxAlter;
        private  EditText                   textBoxGruppe;
        private  TextView                   textViewTiernr;
        private  TextView                   textViewHerkunft;
        private  TextView                   textViewIdent;
        private  TextView                   textViewTestOhm;
        private  TextView                   textViewStatus;
        private  TextView                   textViewSt;
        private  TextView                   textViewIndex;
        private  TextView                   textViewZW;
        private  TextView                   textViewZitzen;
        private  TextView                   textViewAlter;
        private  TextView                   textViewGruppe;
        private  ImageView                  imageViewAmpel;
        private  TableLayout                tableLayoutWurf;
        /// <summary>
        /// Normalized number of the last animal loaded by setTierData. It starts at "0" and is
        /// written back into the number field when that field loses focus while empty.
        /// </summary>
        string sTierNr="0";
        /// <summary>
        /// Id returned by Tier.getDsaId for the loaded animal. It feeds the prod lookup, and the
        /// Wurf row click handlers read it when they fire, not when they are built.
        /// </summary>
        string DSaId="0";
        /// <summary>
        /// Base window title; setTierData appends the number caption and the loaded number to it.
        /// </summary>
        string sTitle = ModelLocalize.GetString("F_TierInfo_Titel", "");

        /// <summary>
        /// Set by calling code before the activity starts. Any value other than "0" makes Init lock
        /// the number field and load that animal at once. Nothing in this class resets it, so it
        /// stays in effect for later launches until changed elsewhere.
        /// </summary>
        public static string tierNr = "0";
        /// <summary>
        /// Position in the type spinner to select when tierNr is preset. It is applied only after
        /// the spinner adapter is filled, so it must be a valid index into the list from
        /// getTierCodeArt.
        /// </summary>
        public static int selectionCodeArt = 0;
       
        /// <summary>
        /// The order matters: the views exist only after SetContentView, and both the captions and
        /// Init use the fields that elementeDefinieren fills.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Tierinfo_ver2);
            Title = sTitle;
            elementeDefinieren();
            felderBeschriften();
            Init();
        }
        /// <summary>
        /// Fills the caption TextViews with localized texts. It must run after elementeDefinieren,
        /// because these fields are null before it.
        /// </summary>
        private void felderBeschriften()
        {
            textViewTiernr.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Tiernr", "");
            textViewStatus.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Status", "");
            textViewSt.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_St", "");
            textViewHerkunft.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Herkunft", "");
            textViewIdent.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Ident", "");
            textViewTestOhm.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_TestOhm", "");
            textViewIndex.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Index", "");
            textViewZW.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_ZW", "");
            textViewZitzen.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Zitzen", "");
            textViewAlter.Text = ModelLocalize.GetString("F_Tierinformationen_lbl_Alter", "");
            textViewGruppe.Text= ModelLocalize.GetString("F_Tierinformationen_lbl_Gruppe", "");
        }
                
        /// <summary>
        /// The screen only displays data, so the revert and save entries are hidden and the
        /// tier-info entry is disabled. The item indices come from BaseActivity.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            
            menu.GetItem(toolbarRevert).SetVisible(false);
            menu.GetItem(toolbarSave).SetVisible(false);
            menu.GetItem(toolbarTierInfo).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }
   
        /// <summary>
        /// Binds every field to its view in Tierinfo_ver2. FindViewById returns null for an id not
        /// in that layout, so the first use of such a field would throw.
        /// </summary>
        private void elementeDefinieren()
        {
            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewTierNrInfoNeu);
            spinnerTierArt = FindViewById<Spinner>(Resource.Id.tier_spinner);
            // Uses the same view id as spinnerTierArt, so both fields reference one spinner, and
            // selecting or disabling through either one affects the other.
            spinnerCodeArt = FindViewById<Spinner>(Resource.Id.tier_spinner);
            textBoxSt = FindViewById<EditText>(Resource.Id.textBoxStInfoNeu);
            textBoxTiernr = FindViewById<EditText>(Resource.Id.textBoxTiernrInfoNeu);
            textBoxStatus = FindViewById<EditText>(Resource.Id.textBoxStatusInfoNeu);
            textBoxHerkunft = FindViewById<EditText>(Resource.Id.textBoxHerkunftInfoNeu);
            textBoxIdent = FindViewById<EditText>(Resource.Id.textBoxIdentInfoNeu);
            textBoxTestOhm = FindViewById<EditText>(Resource.Id.textBoxTestOhrInfoNeu);
            textBoxIndex = FindViewById<EditText>(Resource.Id.textBoxIndexInfoNeu);
            textBoxZW = FindViewById<EditText>(Resource.Id.textBoxZWInfoNeu);
            textBoxZiLi = FindViewById<EditText>(Resource.Id.textBoxZiLiInfoNeu);
            textBoxZiRe = FindViewById<EditText>(Resource.Id.textBoxZiReInfoNeu);
            textBoxAlter = FindViewById<EditText>(Resource.Id.textBoxAgeInfoNeu);
            textBoxGruppe = FindViewById<EditText>(Resource.Id.textBoxGroupInfoNeu);
            imageViewAmpel = FindViewById<ImageView>(Resource.Id.tId_img);
            tableLayoutWurf = FindViewById<TableLayout>(Resource.Id.tableLayoutWurfInfoNeu);

            // The caption ids are generic, so the pairing of each TextView with its caption is
            // defined only by these lines.
            textViewTiernr = FindViewById<TextView>(Resource.Id.textView7);
            textViewStatus = FindViewById<TextView>(Resource.Id.textView5);
            textViewSt = FindViewById<TextView>(Resource.Id.textView3);
            textViewHerkunft = FindViewById<TextView>(Resource.Id.textView2);
            textViewIdent = FindViewById<TextView>(Resource.Id.textView1);
            textViewTestOhm = FindViewById<TextView>(Resource.Id.textView6);
            textViewIndex = FindViewById<TextView>(Resource.Id.textView12);
            textViewZW = FindViewById<TextView>(Resource.Id.textView14);
            textViewZitzen = FindViewById<TextView>(Resource.Id.textView19);
            textViewAlter = FindViewById<TextView>(Resource.Id.textView15);
            textViewGruppe = FindViewById<TextView>(Resource.Id.textView18);
        }
        
        
        /// <summary>
        /// Registers the handlers for the type spinner and the number field. Init calls it before
        /// ComboBoxen_fuellen, so the spinner handler is already attached when the adapter and the
        /// saved selection are set.
        /// </summary>
        private void EventsSetzen()
        {
            // Selecting a type rebuilds the suggestion list for that type, using the saved sort
            // order. The choice is stored both through Settings.setSettings and in the static
            // Settings.SelectBoxTierArt, which ComboBoxen_fuellen uses to restore the selection.
            spinnerTierArt.ItemSelected += (sender, e) =>
                {
                    Spinner spinner = (Spinner)sender;
                    List<string> list = syteVex.Klassen.SpinnerData.getTierNr(spinner.GetItemAtPosition(e.Position).ToString(), Settings.Sort_Auswahl_Tierinformation, "");
                    // Copies the list into an array for the ArrayAdapter; the loop has the same
                    // effect as list.ToArray().
                    string[] tiere = new string[list.Count];
                    int i = 0;
                    foreach (string item in list)
                    {
                        tiere.SetValue(item, i);
                        i++;
                    }
                    ArrayAdapter<string> tiernrAdapter = new ArrayAdapter<string>(this, Resource.Layout.SpinnerStyle, tiere);
                    autoCompleteTextViewTierNr.Adapter = tiernrAdapter;
                    Settings.setSettings("SelectBoxTierArt", spinnerTierArt.SelectedItem.ToString());
                    Settings.SelectBoxTierArt = spinnerTierArt.SelectedItem.ToString();
                   
                };

            // A tap on the already focused field clears it if it holds text, so a new number can
            // be typed. If the field is already empty, the tap opens the suggestion list instead.
            // A tap on an unfocused field does nothing here.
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

            // Picking a suggestion loads that number with the type currently selected in the
            // spinner.
            autoCompleteTextViewTierNr.ItemClick += (sender, e) =>
                {
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
                };

            // A long press opens a popup whose item1 is relabelled as the scanner entry. The
            // scanner and its options are not declared here; they are inherited from BaseActivity.
            autoCompleteTextViewTierNr.LongClick += (sender, e) =>
            {
                PopupMenu popup = new PopupMenu(this, autoCompleteTextViewTierNr);
                popup.Inflate(Resource.Menu.popup_default);

                popup.Menu.FindItem(Resource.Id.item1).SetTitle( ModelLocalize.GetString("F_Button_Scanner",""));

                // Any popup item starts a scan. If Scan returns null nothing is loaded; otherwise
                // the scanned text goes through setTierData just like a typed number.
                popup.MenuItemClick += async (s, arg) =>
                    {
                        var result = await scanner.Scan(mobileBarcodeScanningOptions);

                        if (result != null)
                        {
                            Spinner spinner = FindViewById<Spinner>(Resource.Id.tier_spinner);
                            setTierData(result.Text, spinnerTierArt.SelectedItem.ToString());

                        }

                    };
                popup.Show();

            };

            // When focus leaves an empty field, the last loaded number is put back, or "0" before
            // any load, so the field is not left blank.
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
        }
        /// <summary>
        /// Handlers are set first and data second, so the preset selection below falls on a filled
        /// spinner. With a preset, for example tierNr "123" and selectionCodeArt 2, the field shows
        /// 123, the field and the spinner are disabled, the third type is selected and the animal
        /// is loaded. Without a preset the number field only gets focus.
        /// </summary>
        public void Init()
        {
            EventsSetzen();
            ComboBoxen_fuellen();
            
            if (tierNr != "0")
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
        /// Sets the neutral status image tp before any animal is loaded, fills the type spinner
        /// from getTierCodeArt and restores the saved type. The number suggestions are then filled
        /// with an empty first argument, where the ItemSelected handler passes the selected type.
        /// </summary>
        private void ComboBoxen_fuellen()
        {
            imageViewAmpel.SetImageResource(Resource.Drawable.tp);
            ArrayAdapter<String> adapter = new ArrayAdapter<String>(this,Resource.Layout.simple_spinner_itemNeu , syteVex.Klassen.SpinnerData.getTierCodeArt());
            adapter.SetDropDownViewResource(Resource.Layout.SpinnerStyle);
            spinnerTierArt.Adapter = adapter; 
            spinnerTierArt.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerTierArt, Settings.SelectBoxTierArt));

            List<string> list = syteVex.Klassen.SpinnerData.getTierNr("", Settings.Sort_Auswahl_Tierinformation, "");
            string[] tiere = new string[list.Count];
            int i = 0;
            foreach (string item in list)
            {
                tiere.SetValue(item, i);
                i++;
            }
            ArrayAdapter<string> tiernrAdapter = new ArrayAdapter<string>(this, Resource.Layout.SpinnerStyle, tiere);
            autoCompleteTextViewTierNr.Adapter = tiernrAdapter;
            // The Enter handler is attached here rather than in EventsSetzen. Handled starts as
            // false, so other keys reach the field normally. Only the Enter key-down is consumed,
            // after it loads the typed number with the selected type.
            autoCompleteTextViewTierNr.KeyPress += (s, arg) =>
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
        /// Central loader used by Init, Enter, the suggestion pick and the scan. The raw text goes
        /// through Tier.getTierId, and the result replaces the input from then on: it becomes
        /// sTierNr, goes into the title, is used to find DSaId and is written back into the field,
        /// which setWurf later reads. If no record is found, a dialog appears and the other fields
        /// are not cleared.
        /// </summary>
        private void setTierData(string tierId, string typId)
        {
            
            
            tierId = syteVex.Klassen.Tier.getTierId(tierId);
            
            sTierNr = tierId;
            Title = sTitle + " " + ModelLocalize.GetString("F_Tierinformationen_lbl_Tiernr", "") + " " + sTierNr;
            DSaId = syteVex.Klassen.Tier.getDsaId(tierId, typId);
            autoCompleteTextViewTierNr.Text = tierId;

            // typId is the text of the selected spinner item, not a position.
            valtedor_skSauen tier = syteVex.Klassen.Tier.getTierData(tierId, typId);
            valtedor_skProd prod = syteVex.Klassen.Tier.getProd(DSaId);

            

            if (tier != null)
            {
                DateTime datGeb = new DateTime(1900, 1, 1);
                // When parsing fails, TryParse sets datGeb to DateTime.MinValue rather than
                // keeping the 1900 value. The 1950 check below therefore blanks the age for a
                // missing or unreadable birth date as well.
                DateTime.TryParse(tier.GebDat, out datGeb);

                textBoxTiernr.Text = tier.Sau;
                textBoxHerkunft.Text = tier.Herk;
                textBoxIdent.Text = tier.IdentNr;
                textBoxTestOhm.Text = tier.LieferOhrm != null ? tier.LieferOhrm : "";
                textBoxStatus.Text = tier.Status;
                textBoxSt.Text = tier.StatTag.ToString();
                textBoxIndex.Text = tier.IndexSK.ToString();
                textBoxZW.Text = tier.ZWAktuell != null ? tier.ZWAktuell : "";
                // A teat count of zero or less is shown as an empty field rather than 0.
                textBoxZiLi.Text = tier.ZitzenLinks > 0 ? tier.ZitzenLinks.ToString() : "";
                textBoxZiRe.Text = tier.ZitzenRechts > 0 ? tier.ZitzenRechts.ToString() : "";
                // The group comes from the prod record and is blank when getProd finds nothing for
                // DSaId.
                textBoxGruppe.Text = prod != null ? prod.Gruppe : "";

                // The age is the number of whole days since birth. Above 365 days it is shown in
                // years rounded to one decimal: for example 500 days gives 500 / 365 = 1.37, shown
                // as "1.4" plus the years caption. At 365 days or fewer the day count is shown,
                // for example "200" plus the days caption.
                if (datGeb > DateTime.Parse("01.01.1950"))
                {
                    TimeSpan t;

                    t = DateTime.Now - datGeb;

                    if (t.Days > 365)
                    {
                        textBoxAlter.Text = Math.Round(t.Days / 365f, 1) + " " + ModelLocalize.GetString("F_Tierinformationen_lbl_Jahre", "");
                    }
                    else
                    {
                        textBoxAlter.Text = t.Days + " " + ModelLocalize.GetString("F_Tierinformationen_lbl_Tage", "");
                    }
                }
                else
                {
                    textBoxAlter.Text = "";
                }
                // Each Ampelwert from 1 to 7 selects its own image. Any other value, including 0,
                // shows tp, the same image set before any animal is loaded.
                switch (tier.Ampelwert)
                {
                    case 7:
                        imageViewAmpel.SetImageResource(Resource.Drawable.blue);
                        break;
                    case 6:
                        imageViewAmpel.SetImageResource(Resource.Drawable.nf);
                        break;
                    case 5:
                        imageViewAmpel.SetImageResource(Resource.Drawable.lightpink);
                        break;
                    case 4:
                        imageViewAmpel.SetImageResource(Resource.Drawable.poli);
                        break;
                    case 3:
                        imageViewAmpel.SetImageResource(Resource.Drawable.hala);
                        break;
                    case 2:
                        imageViewAmpel.SetImageResource(Resource.Drawable.tg);
                        break;
                    case 1:
                        imageViewAmpel.SetImageResource(Resource.Drawable.purple);
                        break;
                    default:
                        imageViewAmpel.SetImageResource(Resource.Drawable.tp);
                        break;
                }

                textBoxSt.Text = tier.StatTag.ToString();

                // setWurf reads the number from the autocomplete, so it must run after the field
                // has been set to the normalized id above.
                setWurf();
                
                // Hides the keyboard after a successful load. CurrentFocus can be null, so the
                // window token is used only when a focused view exists.
                var inputManager = (InputMethodManager)GetSystemService(InputMethodService);
                if (CurrentFocus != null && CurrentFocus.WindowToken != null)
                {
                    inputManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
                }
            }
            else
            {
                // typId and tierId are passed as the first and second format arguments of the
                // localized not-found message.
                new AlertDialog.Builder(this)
                    .SetPositiveButton(ModelLocalize.GetString("F_b_OK", ""), (sender, args) => { })
                    .SetMessage(string.Format(ModelLocalize.GetString("F_Tierinfo_KeinTierGefunden", ""), typId, tierId)).Show();                   
            }

            // Writing Text into the autocomplete can start filtering and open the suggestion list,
            // so both branches close it here.
            autoCompleteTextViewTierNr.DismissDropDown();
               
   
        }
        /// <summary>
        /// Rebuilds the Wurf table for the number in the field and the selected type. When there
        /// are rows, the old content is removed, then a header and one table row per data row are
        /// added. When there are no rows, the table is set Invisible, which keeps its space and
        /// leaves earlier rows in place but hidden.
        /// </summary>
        private void setWurf()
        {
            System.Data.DataTable dt = syteVex.Droid.Klassen.Tier.getWurf(autoCompleteTextViewTierNr.Text, spinnerCodeArt.SelectedItem.ToString());

            if (dt.Rows.Count > 0)
            {
                tableLayoutWurf.RemoveAllViewsInLayout();
            
                //-----Heading
                TableRow rowHead = new TableRow(this);
                rowHead.Id = 10;
                rowHead.SetBackgroundColor(Android.Graphics.Color.ParseColor("#c9dce9"));
                rowHead.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

                TextView textHead1 = new TextView(this);
                // Each column gets width 0 plus a weight, so TableRow divides the row width by
                // weight. The weights 0.1, 0.2, 0.2, 0.1, 0.2, 0.1 and 0.1 add up to 1.0, so each
                // date column gets 20%. The data cells below use the same weights so the columns
                // line up.
                TableRow.LayoutParams textHeadTbl1 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                textHeadTbl1.Weight = 0.1f;
                textHeadTbl1.Width = 0;
                textHead1.LayoutParameters = textHeadTbl1;
                textHead1.Id = 10;
                textHead1.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_Nr", ""), TextView.BufferType.Normal);
                textHead1.SetTextColor(Android.Graphics.Color.Black);
                textHead1.SetPadding(5, 5, 5, 5);
                rowHead.AddView(textHead1);

                TextView textHead2 = new TextView(this);
                textHead2.Id = 20;
                textHead2.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_Beleg", ""), TextView.BufferType.Normal);
                textHead2.SetTextColor(Android.Graphics.Color.Black);
                textHead2.SetPadding(5, 5, 5, 5);
                TableRow.LayoutParams textHeadTbl2 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                textHeadTbl2.Weight = 0.2f;
                textHeadTbl2.Width = 0;
                textHead2.LayoutParameters = textHeadTbl2;
                rowHead.AddView(textHead2);

                TextView textHead3 = new TextView(this);
                textHead3.Id = 30;
                textHead3.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_Wurf", ""), TextView.BufferType.Normal);
                textHead3.SetTextColor(Android.Graphics.Color.Black);
                textHead3.SetPadding(5, 5, 5, 5);
                TableRow.LayoutParams textHeadTbl3 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                textHeadTbl3.Weight = 0.2f;
                textHeadTbl3.Width = 0;
                textHead3.LayoutParameters = textHeadTbl3;
                rowHead.AddView(textHead3);

                TextView textHead4 = new TextView(this);
                textHead4.Id = 40;
                textHead4.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_leb", ""), TextView.BufferType.Normal);
                textHead4.SetTextColor(Android.Graphics.Color.Black);
                textHead4.SetPadding(5, 5, 5, 5);
                TableRow.LayoutParams textHeadTbl4 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                textHeadTbl4.Weight = 0.1f;
                textHeadTbl4.Width = 0;
                textHead4.LayoutParameters = textHeadTbl4;
                rowHead.AddView(textHead4);

                TextView textHead5 = new TextView(this);
                textHead5.Id = 50;
                textHead5.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_Absetz", ""), TextView.BufferType.Normal);
                textHead5.SetTextColor(Android.Graphics.Color.Black);
                textHead5.SetPadding(5, 5, 5, 5);
                TableRow.LayoutParams textHeadTbl5 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                textHeadTbl5.Weight = 0.2f;
                textHeadTbl5.Width = 0;
                textHead5.LayoutParameters = textHeadTbl5;
                rowHead.AddView(textHead5);

                TextView textHead6 = new TextView(this);
                textHead6.Id = 60;
                textHead6.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_Ab", ""), TextView.BufferType.Normal);
                textHead6.SetTextColor(Android.Graphics.Color.Black);
                textHead6.SetPadding(5, 5, 5, 5);
                TableRow.LayoutParams textHeadTbl6 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                textHeadTbl6.Weight = 0.1f;
                textHeadTbl6.Width = 0;
                textHead6.LayoutParameters = textHeadTbl6;
                rowHead.AddView(textHead6);

                TextView textHead7 = new TextView(this);
                textHead7.Id = 70;
                textHead7.SetText(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_AU", ""), TextView.BufferType.Normal);
                textHead7.SetTextColor(Android.Graphics.Color.Black);
                textHead7.SetPadding(5, 5, 5, 5);
                TableRow.LayoutParams textHeadTbl7 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                textHeadTbl7.Weight = 0.1f;
                textHeadTbl7.Width = 0;
                textHead7.LayoutParameters = textHeadTbl7;
                rowHead.AddView(textHead7);

                tableLayoutWurf.AddView(rowHead, new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DateTime date;
                    System.Data.DataRow row = dt.Rows[i];
                    
                    TableRow tRow = new TableRow(this);
                    // Odd rows (index 1, 3, …) get a light gray background for striping. Row ids
                    // are 100 + 10·i, so row 2 gets id 120.
                    if (i % 2 != 0) tRow.SetBackgroundColor(Android.Graphics.Color.LightGray);
                    tRow.Id = 100 + 10 * i;
                    tRow.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    tRow.SetPadding(0, 10, 0, 10);

                    TextView tv1 = new TextView(this);
                    tv1.Id = 200 + 10 * i;
                    tv1.SetText(row["Nr"].ToString(), TextView.BufferType.Normal);
                    tv1.SetPadding(2, 0, 5, 0);
                    tv1.SetTextColor(Android.Graphics.Color.Black);
                    TableRow.LayoutParams tbl1 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    tbl1.Weight = 0.1f;
                    tbl1.Width = 0;
                    tv1.LayoutParameters = tbl1;
                    tRow.AddView(tv1);

                    TextView tv2 = new TextView(this);
                    tv2.Id = 200 + 10 * i;
                    // A date column shows dd.MM.yy when the cell text parses as a date and is
                    // empty otherwise. TryParse only checks the text; the displayed value comes
                    // from a second conversion with Convert.ToDateTime.
                    tv2.SetText(DateTime.TryParse(row["Beleg"].ToString(), out date) ? Convert.ToDateTime(row["Beleg"]).ToString("dd.MM.yy") : "", TextView.BufferType.Normal);
                    tv2.SetPadding(2, 0, 5, 0);
                    tv2.SetTextColor(Android.Graphics.Color.Black);
                    TableRow.LayoutParams tbl2 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    tbl2.Weight = 0.2f;
                    tbl2.Width = 0;
                    tv2.LayoutParameters = tbl2;
                    tRow.AddView(tv2);

                    TextView tv3 = new TextView(this);
                    tv3.Id = 200 + 10 * i;
                    tv3.SetText(DateTime.TryParse(row["Wurf"].ToString(), out date) ? Convert.ToDateTime(row["Wurf"]).ToString("dd.MM.yy") : "", TextView.BufferType.Normal);
                    tv3.SetPadding(2, 0, 5, 0);
                    tv3.SetTextColor(Android.Graphics.Color.Black);
                    TableRow.LayoutParams tbl3 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    tbl3.Weight = 0.2f;
                    tbl3.Width = 0;
                    tv3.LayoutParameters = tbl3;
                    tRow.AddView(tv3);

                    TextView tv4 = new TextView(this);
                    tv4.Id = 200 + 10 * i;
                    tv4.SetText(row["leb"].ToString(), TextView.BufferType.Normal);
                    tv4.SetPadding(2, 0, 5, 0);
                    tv4.SetTextColor(Android.Graphics.Color.Black);
                    TableRow.LayoutParams tbl4 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    tbl4.Weight = 0.1f;
                    tbl4.Width = 0;
                    tv4.LayoutParameters = tbl4;
                    tRow.AddView(tv4);

                    TextView tv5 = new TextView(this);
                    tv5.Id = 200 + 10 * i;
                    tv5.SetText(DateTime.TryParse(row["Abs"].ToString(), out date) ? Convert.ToDateTime(row["Abs"]).ToString("dd.MM.yy") : "", TextView.BufferType.Normal);
                    tv5.SetPadding(2, 0, 5, 0);
                    tv5.SetTextColor(Android.Graphics.Color.Black);
                    TableRow.LayoutParams tbl5 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    tbl5.Weight = 0.2f;
                    tbl5.Width = 0;
                    tv5.LayoutParameters = tbl5;
                    tRow.AddView(tv5);

                    TextView tv6 = new TextView(this);
                    tv6.Id = 200 + 10 * i;
                    tv6.SetText(row["Ab"].ToString(), TextView.BufferType.Normal);
                    tv6.SetPadding(2, 0, 5, 0);
                    tv6.SetTextColor(Android.Graphics.Color.Black);
                    TableRow.LayoutParams tbl6 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    tbl6.Weight = 0.1f;
                    tbl6.Width = 0;
                    tv6.LayoutParameters = tbl6;
                    tRow.AddView(tv6);

                    TextView tv7 = new TextView(this);
                    tv7.Id = 200 + 10 * i;
                    tv7.SetText(row["AU"].ToString(), TextView.BufferType.Normal);
                    tv7.SetPadding(2, 0, 5, 0);
                    tv7.SetTextColor(Android.Graphics.Color.Black);
                    TableRow.LayoutParams tbl7 = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    tbl7.Weight = 0.1f;
                    tbl7.Width = 0;
                    tv7.LayoutParameters = tbl7;
                    tRow.AddView(tv7);

                    // A tap on a row reads the text of its first cell, the Nr column, and passes
                    // it with the value DSaId holds at that moment. A row with an empty Nr ends in
                    // the not-found dialog.
                    tRow.Click += (sender, e) =>
                    {
                        TableRow tr = (TableRow)sender;
                        TextView tv = (TextView)tr.GetChildAt(0);
                        wurfDatenAnzeigen(DSaId, tv.Text);
                    };



                    tableLayoutWurf.AddView(tRow, new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));

                    tableLayoutWurf.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                tableLayoutWurf.Visibility = ViewStates.Invisible;
            }

        }
        /// <summary>
        /// Both ids must be non-empty. The values are handed over through static fields of
        /// WurfInfo, Kommentare and TabBarWurfInfo, which are set before StartActivity. Those
        /// static values remain set after the user returns to this screen.
        /// </summary>
        private void wurfDatenAnzeigen(string DSaId, string WurfNr)
        {
            if (DSaId.Length > 0 && WurfNr.Length >0)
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
            {
                // This message is a fixed German literal, not a localized key like the other texts
                // in this class.
                new AlertDialog.Builder(this)
                     .SetPositiveButton(ModelLocalize.GetString("F_b_OK", ""), (sender, args) => { })
                    .SetMessage("Keine Daten gefunden").Show();
            }
        }
        /// <summary>
        /// The four base-class overrides below have empty bodies, so calls to them from
        /// BaseActivity change nothing on this screen.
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
        /// <summary>
        /// The save entry is hidden in OnPrepareOptionsMenu, and this handler does nothing if it is
        /// reached.
        /// </summary>
        public override void toolbarSaveClick()
        {

        }
    }
}
