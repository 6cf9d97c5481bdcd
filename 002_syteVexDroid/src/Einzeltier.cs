/*
 * Lets the user pick, type or scan an animal number and assign it a transponder code. Each lookup
 * goes through setTierData, which queries the matching records. When several match, it narrows
 * them by the mother and litter-date fields that an earlier lookup filled in. The record set and
 * DSaId it leaves behind are what the save uses. The transponder field is filled from the record,
 * or from a non-blank Para12 of the last process entry for the animal. Saving writes the
 * transponder, then clears and disables the fields, so the next animal starts with a fresh lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using syteVex.DatenModel;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using syteVex.Klassen;
using AutoCompleteTextView = Android.Widget.AutoCompleteTextView;

namespace syteVex.Droid
{
    [Activity(Label = "Einzeltier", Exported = false)]
    public class Einzeltier : BaseActivity
    {
        /// <summary>
        /// Only the number field starts lookups. The mother and litter-date fields are read by
        /// setTierData as filters the next time a lookup runs.
        /// </summary>
        private AutoCompleteTextView autoCompleteTextViewTierNr, autoCompleteTextViewMutter, autoCompleteTextViewWurfDt;
        private EditText editTextTransponder;
        private TextView textViewTransponder, textViewIdent, textViewMutter, textViewWurfDt;
        private Button buttonSave;
        /// <summary>
        /// Holds the result of the latest lookup, possibly narrowed. It is null before the first
        /// lookup and after each save, and datenSpeichern does nothing while it is null.
        /// </summary>
        IEnumerable<valtedor_SfETier> SfETier;
        IEnumerable<valtedor_vorgaenge> TierVorgang;

        /// <summary>
        /// Normalized number of the last looked-up animal. It is put back into the number field
        /// when that field loses focus while empty, so before any lookup this is "0".
        /// </summary>
        private string sTierNr = "0";
        /// <summary>
        /// Starts as "0" and is set by setTierData through getDsaId. The save passes it on but does
        /// not reset it.
        /// </summary>
        private string DSaId = "0";
        private string sTitel = "Einzeltier";



        /// <summary>
        /// The toolbar save entry stays disabled here. Saving goes through buttonSave, and
        /// toolbarSaveClick also forwards to it.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            menu.GetItem(toolbarSave).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Einzeltier);
            // Init must run after SetContentView, because ElementeDefinieren resolves the views
            // from the layout just set.
            Init();
        }
         
        protected override void OnResume()
        {
            base.OnResume();
        }
        

        private void Init()
        {
            // Views are resolved first because every later step writes to these fields. Reordering
            // would dereference null views.
            ElementeDefinieren();
            BeschriftungenSetzen();         
            EventsSetzen();
            ComboBoxen_fuellen();
            // Until a lookup enables the rest, only the number field and the save button stay
            // usable.
            felderDisablen();
        }       
        public override void felderDisablen()
        {
            editTextTransponder.Enabled = false;
            textViewMutter.Enabled = false;
            autoCompleteTextViewMutter.Enabled = false;
            textViewWurfDt.Enabled = false;
            autoCompleteTextViewWurfDt.Enabled = false;
        }

        private void ComboBoxen_fuellen()
        {

            // As the user types, the number field suggests the identifiers returned by
            // getItemsTierIdent.
            ArrayAdapter<string> adapterTierNr = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleDropDownItem1Line, ModelView.ModelViewEinzeltier.getItemsTierIdent());
            adapterTierNr.SetDropDownViewResource(Android.Resource.Layout.SimpleDropDownItem1Line);
            autoCompleteTextViewTierNr.Adapter = adapterTierNr;
        }

        private void setTierData(string tierId)
        {
            // Localized label for the kind of identification. It is used in the not-found message
            // and as an argument to getDsaId.
            string sIdent = syteVex.Model.ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_IdentNummer", "");
            tierId = syteVex.Klassen.Tier.getTierId(tierId);
            sTierNr = tierId;
            // For an input normalized to "123", the title reads "Einzeltier SauNr 123".
            Title = sTitel + " SauNr " + sTierNr;
            SfETier = ModelView.ModelViewEinzeltier.getTierData(tierId);
            // Narrowing by mother happens only when several records match and the mother field
            // already holds text. That is the case once an earlier lookup on a multiple match has
            // filled it from the first record.
            if (SfETier != null && SfETier.Count() > 1 && autoCompleteTextViewMutter.Text.Trim().Length > 0)
            {
                autoCompleteTextViewMutter.Enabled = true;
                List<string> lstStrings = new List<string>();
                // The leading empty entry lets the dropdown offer a blank choice ahead of the
                // mother names.
                lstStrings.Add("");
                foreach (valtedor_SfETier tier in SfETier)
                {
                    lstStrings.Add(tier.SauName);
                }
                ArrayAdapter<string> adapterMutter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleDropDownItem1Line, lstStrings);
                adapterMutter.SetDropDownViewResource(Android.Resource.Layout.SimpleDropDownItem1Line);
                autoCompleteTextViewMutter.Adapter = adapterMutter;

                // Queries again with the current mother text. If several records still match and
                // the litter-date field has text, the date becomes a further filter.
                SfETier = ModelView.ModelViewEinzeltier.getTierData(tierId, autoCompleteTextViewMutter.Text);
                if (SfETier != null && SfETier.Count() > 1 && autoCompleteTextViewWurfDt.Text.Trim().Length > 0)
                {
                    autoCompleteTextViewWurfDt.Enabled = true;
                    List<string> lstStrings2 = new List<string>();
                    lstStrings2.Add("");
                    foreach (valtedor_SfETier tier in SfETier)
                    {
                        // Each date is shown as dd.MM.yyyy, so 3 April 2021 appears as
                        // "03.04.2021", the same format the following query parses back.
                        lstStrings2.Add(string.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(tier.WurfDat)));
                    }
                    ArrayAdapter<string> adapterWurfDt = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleDropDownItem1Line, lstStrings2);
                    adapterWurfDt.SetDropDownViewResource(Android.Resource.Layout.SimpleDropDownItem1Line);
                    autoCompleteTextViewWurfDt.Adapter = adapterWurfDt;
                    // This narrows by number, mother and litter date. The date is re-read from the
                    // field and reformatted from dd.MM.yyyy to yyyy-MM-dd. For example, "03.04.2021"
                    // becomes "2021-04-03". Convert.ToDateTime throws on text it cannot parse.
                    SfETier = ModelView.ModelViewEinzeltier.getTierData(tierId, autoCompleteTextViewMutter.Text, string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(autoCompleteTextViewWurfDt.Text)));
                    // Only an exact single match fills the transponder. Zero or several matches
                    // after the date filter leave the fields untouched.
                    if (SfETier != null && SfETier.Count() == 1) 
                    {
                        editTextTransponder.Enabled = true;
                        editTextTransponder.Text = SfETier.First().Transponder.Trim().Length > 0 ? SfETier.First().Transponder :  "";// TierTransponder aus Tiertabelle, wenn vorhanden
                        TierVorgang = ModelView.ModelViewEinzeltier.getVorgang("SfETier", "Para10", tierId);
                        if (TierVorgang != null && TierVorgang.Count() > 0)
                        {
                            // Only the last process entry counts, and a blank Para12 keeps the
                            // transponder taken from the record.
                            valtedor_vorgaenge tv = TierVorgang.Last();
                            if(tv.Para12.Trim().Length > 0)
                            {
                                editTextTransponder.Text = tv.Para12; // TierTransponder aus Vorgangstabelle des aktuellen Datums 
                            }
                        }
                    }
                }
                else if (SfETier != null)
                {
                    // When the match is resolved by mother alone, DSaId is looked up here. The
                    // exactly-one-record path above leaves DSaId at its previous value. A mother
                    // that matches no record changes nothing.
                    DSaId = syteVex.Klassen.Tier.getDsaId(tierId, sIdent); 
                    editTextTransponder.Enabled = true;
                    editTextTransponder.Text = SfETier.First().Transponder.Trim().Length > 0 ? SfETier.First().Transponder : "";
                    // The litter-date field is filled from the first match, so a later lookup can
                    // narrow by date.
                    autoCompleteTextViewWurfDt.Text = string.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(SfETier.First().WurfDat));
                    TierVorgang = ModelView.ModelViewEinzeltier.getVorgang("SfETier", "Para10", tierId);
                    if (TierVorgang != null && TierVorgang.Count() > 0)
                    {
                        valtedor_vorgaenge tv = TierVorgang.Last();
                        if (tv.Para12.Trim().Length > 0)
                        {
                            editTextTransponder.Text = tv.Para12;
                        }
                    }                    
                }
            }
            else if (SfETier == null)
            {
                // The message template receives the identification label and the normalized
                // number.
                MessageBox.showMessage(this, syteVex.Model.ModelLocalize.GetString("F_Fehler", ""), string.Format(syteVex.Model.ModelLocalize.GetString("F_Tierinfo_KeinTierGefunden", ""), sIdent, tierId));
            }
            else
            {
                // This covers a single match, the first lookup, or an empty mother field. In every
                // case the first record fills all fields.
                DSaId = syteVex.Klassen.Tier.getDsaId(tierId, sIdent);
                editTextTransponder.Enabled = true;
                editTextTransponder.Text = SfETier.First().Transponder.Trim().Length > 0 ? SfETier.First().Transponder : "";
                // Mother and litter date are filled from the first record so that a repeated
                // lookup on a multiple match can narrow by them.
                autoCompleteTextViewMutter.Text = SfETier.First().SauName;
                autoCompleteTextViewWurfDt.Text = string.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(SfETier.First().WurfDat));

                TierVorgang = ModelView.ModelViewEinzeltier.getVorgang("SfETier", "Para10", tierId);
                if (TierVorgang != null && TierVorgang.Count() > 0)
                {
                    valtedor_vorgaenge tv = TierVorgang.Last();
                    if (tv.Para12.Trim().Length > 0)
                    {
                        editTextTransponder.Text = tv.Para12;
                    }
                }
                
            }         
        }   
        private void EventsSetzen()
        {
            // Tapping into a focused field that holds text clears it. Tapping into a focused empty
            // field opens the suggestion list.
            autoCompleteTextViewTierNr.Click += delegate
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
            autoCompleteTextViewTierNr.KeyPress += (s, arg) =>
            {
                // Only an Enter key-down is consumed. All other keys reach the field, so normal
                // typing works.
                arg.Handled = false;
                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                {
                    setTierData(autoCompleteTextViewTierNr.Text);
                    arg.Handled = true;
                }
            };
            autoCompleteTextViewTierNr.ItemClick += delegate
            {
                // Choosing a suggestion starts the lookup at once, without pressing Enter.
                setTierData(autoCompleteTextViewTierNr.Text);
            };
            autoCompleteTextViewTierNr.LongClick += (sender, e) =>
            {
                PopupMenu popupMenu = new PopupMenu(this, autoCompleteTextViewTierNr);

                popupMenu.Inflate(Resource.Menu.menu_to_show);
                popupMenu.Menu.FindItem(Resource.Id.scan).SetTitle(syteVex.Model.ModelLocalize.GetString("F_Button_Scanner", ""));
                // Any item of the popup starts the scanner. A null scan result starts no lookup.
                popupMenu.MenuItemClick += async (s, f) => 
                {
                    ZXing.Result result = await scanner.Scan(mobileBarcodeScanningOptions);
                    if(result != null)
                    {
                        setTierData(result.Text);
                    }
                };
                popupMenu.Show();
            };

            autoCompleteTextViewTierNr.FocusChange += (sender, e) =>
            {
                if (autoCompleteTextViewTierNr.HasFocus)
                {
                    return;
                }

                // An empty field gets the last looked-up number back, so the number shown matches
                // the loaded record.
                if (autoCompleteTextViewTierNr.Text.Trim().Length < 1)
                {
                    autoCompleteTextViewTierNr.Text = sTierNr; // Wenn Feld leergemacht wird nevor Btn save klicjken
                }
            };
            editTextTransponder.TextChanged += delegate (object sender, Android.Text.TextChangedEventArgs e)
            {
                // A full raw read of RFIDStellen characters is cut down to RFIDLaenge characters,
                // starting at the 1-based position RFIDBeginn. With RFIDStellen 20, RFIDBeginn 5
                // and RFIDLaenge 15, characters 5 to 19 are kept. Setting Text fires this handler
                // again; with these numbers it then does nothing, since the length is no longer
                // 20. An out-of-range substring is caught, and the raw text stays.
                if(e.Text.ToString().Length == Settings.RFIDStellen)
                {
                    try
                    {

                        
                            editTextTransponder.Text = e.Text.ToString().Substring(Settings.RFIDBeginn - 1, Settings.RFIDLaenge);
                        
                    }
                    catch { }
                }
                
            };
            buttonSave.Click += delegate (object e, EventArgs f)
            {
                // Daten Speichern
                datenSpeichern();
                
            };


        }
        private void datenSpeichern()
        {
            // The save uses the first record of the last lookup; it is skipped while no animal is
            // loaded.
            if (SfETier == null)
                return;
            // The transponder is taken from the field as it stands, including any RFID trimming
            // done by the text handler.
            ModelView.ModelViewEinzeltier.saveTransponder(SfETier.First(), editTextTransponder.Text, DSaId);
            // Fields and the record are cleared after the save, so the next animal must be looked
            // up again before another save.
            SfETier = null;
            felderLeeren();
            felderDisablen();
            MessageBox.showSave(this);

        }
        public override void felderLeeren()
        {
            autoCompleteTextViewMutter.Text = "";
            autoCompleteTextViewTierNr.Text = "";
            autoCompleteTextViewWurfDt.Text = "";
            editTextTransponder.Text = "";
        }
        private void BeschriftungenSetzen()
        {
            textViewTransponder.Text = syteVex.Model.ModelLocalize.GetString("F_RFID_Zuordnung_RFID_Feld", "");
            textViewIdent.Text = syteVex.Model.ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_IdentNummer", "");
            textViewMutter.Text = syteVex.Model.ModelLocalize.GetString("F_Sau_Einzeltier_Mutter", "");
            textViewWurfDt.Text = syteVex.Model.ModelLocalize.GetString("F_Sau_Einzeltier_Wurfdatum", "");
            buttonSave.Text = syteVex.Model.ModelLocalize.GetString("F_Speichern", "");
        }
        private void ElementeDefinieren()
        {
            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewTierNr);
            autoCompleteTextViewMutter = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewMutter);
            autoCompleteTextViewWurfDt = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewWurfDt);

            textViewTransponder = FindViewById<TextView>(Resource.Id.textViewTransponder);

            textViewIdent = FindViewById<TextView>(Resource.Id.textViewIdent);
            textViewMutter = FindViewById<TextView>(Resource.Id.textViewMutter);
            textViewWurfDt = FindViewById<TextView>(Resource.Id.textViewWurfDt);
            editTextTransponder = FindViewById<EditText>(Resource.Id.editTextTransponder);

            buttonSave = FindViewById<Button>(Resource.Id.buttonSave);
        }

        /// <summary>
        /// Nothing is enabled here. Fields become editable only through setTierData.
        /// </summary>
        public override void felderEnablen()
        {           
        }
        public override void toolbarSaveClick()
        {
            // The toolbar action reuses the button handler, so both paths save the same way.
            buttonSave.CallOnClick();
        }
    }
}
