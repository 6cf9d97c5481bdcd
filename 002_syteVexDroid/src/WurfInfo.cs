/*
 * Shows the data of one litter as a read-only form, loaded by a key pair that callers place in
 * static fields before starting the activity. OnCreate binds the views, sets the localized labels,
 * wires the two buttons and then calls Init. Init checks the keys and fills the inputs from the
 * first row of Tier.getWurfData, then disables them. The two buttons pass aAbgang and sTierNr to
 * VerlusteVersetzenAnomalien through its static fields, each with its own mode string. Static
 * fields keep their values for the life of the process, so each launch sees whatever the last
 * caller assigned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using syteVex.Droid.Klassen;
using syteVex.Model;
using Environment = System.Environment;

namespace syteVex.Droid
{
    /// <summary>
    /// The Label and the sTarget value handed to VerlusteVersetzenAnomalien share the WURFINFO
    /// constant. Exported = false keeps other apps from starting this activity.
    /// </summary>
    [Android.App.Activity(Label = WURFINFO, ScreenOrientation = ScreenOrientation.Portrait, Exported = false)]
    public class WurfInfo : Klassen.BaseActivity
    {
        private EditText editTextBelNr, editTextBelDat, editTextE1, editTextHk1, editTextE2, editTextHk2, editTextWDat, editTextLGF, editTextTGF, editTextVL, editTextaDat, editTextAGF, editTextZu, editTextWeg, editTextSt;
        /// <summary>
        /// There are labels for thirteen of the fifteen inputs: editTextHk1 and editTextHk2 have no
        /// label here.
        /// </summary>
        private TextView textViewBelNr, textViewBelDat, textViewE1, textViewE2, textViewWDat, textViewLGF, textViewTGF, textViewVL, textViewADat, textViewAGF, textViewZu, textViewWeg, textViewSt;
        private Button buttonAnnomalie, buttonVerluste;
        /// <summary>
        /// DSaId and WurfNr together select the litter, and sTierNr is only passed on to the next
        /// screen. They default to an empty string so the Length checks in Init work on a first
        /// launch. Assigning null would make Init throw.
        /// </summary>
        public static string DSaId = "";
        public static string WurfNr = "";
        public static string sTierNr = "";

        /// <summary>
        /// Assigning this list to VerlusteVersetzenAnomalien.aAbgang copies only the reference, so
        /// both classes then share the same list object.
        /// </summary>
        public static List<String[]> aAbgang = new List<string[]>();
        public const string WURFINFO = "WurfInfo";

        protected override void OnCreate(Bundle bundle)
        {
            // Keep this order. Every later step reads the view fields that elementeDefinieren
            // assigns, so moving it down would cause a NullReferenceException.
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.tierWurfinfo);
            elementeDefinieren();
            Beschriftungen_setzen();
            Event_setzen();
            Init();
        }



        private string sTitle = WURFINFO;


        private void Event_setzen()
        {
            // The target's fields are static and are assigned before StartActivity. The two
            // handlers differ only in the sTyp string.
            buttonAnnomalie.Click += (e, f) =>
            {
                VerlusteVersetzenAnomalien.sTyp = "Anomalien";
                VerlusteVersetzenAnomalien.aAbgang = aAbgang;
                VerlusteVersetzenAnomalien.sTarget = WURFINFO;
                VerlusteVersetzenAnomalien.sTierNr = sTierNr;
                StartActivity(typeof(VerlusteVersetzenAnomalien));
            };
            
            buttonVerluste.Click += (e, f) =>
            {
                VerlusteVersetzenAnomalien.sTyp = "Verluste";
                VerlusteVersetzenAnomalien.aAbgang = aAbgang;
                VerlusteVersetzenAnomalien.sTarget = WURFINFO;
                VerlusteVersetzenAnomalien.sTierNr = sTierNr;
                StartActivity(typeof(VerlusteVersetzenAnomalien));
            };
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // GetItem takes a position, not an id, so toolbarSave and toolbarTierInfo are menu
            // positions from the base class. Reordering the menu changes which items are hidden or
            // disabled.
            menu.GetItem(toolbarSave).SetVisible(false);
            menu.GetItem(toolbarTierInfo).SetEnabled(false);
            
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Each lookup returns null if the id is missing from the tierWurfinfo layout. The error
        /// then shows up at the first use, not here.
        /// </summary>
        private void elementeDefinieren()
        {
            editTextBelNr = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoBelNr);
            editTextBelDat = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoBelDat);
            editTextE1 = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoE1);
            editTextHk1 = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoHk1);
            editTextE2 = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoE2);
            editTextHk2 = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoHk2);
            editTextWDat = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoWbDat);
            editTextLGF = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoLGF);
            editTextTGF = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoTGF);
            editTextVL = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoVL);
            editTextaDat = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoADat);
            editTextAGF = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoAGF);
            editTextZu = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoZu);
            editTextWeg = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoWeg);
            editTextSt = FindViewById<EditText>(Resource.Id.editTextTierWurfinfoSt);


            textViewBelNr = FindViewById<TextView>(Resource.Id.lblTierWurfinfoBelnr);
            textViewBelDat = FindViewById<TextView>(Resource.Id.lblTierWurfinfoBeldat);
            textViewE1 = FindViewById<TextView>(Resource.Id.lblTierWurfinfoE1);
            textViewE2 = FindViewById<TextView>(Resource.Id.lblTierWurfinfoE2);
            textViewWDat = FindViewById<TextView>(Resource.Id.lblTierWurfinfoWdat);
            textViewLGF = FindViewById<TextView>(Resource.Id.lblTierWurfinfoLGF);
            textViewTGF = FindViewById<TextView>(Resource.Id.lblTierWurfinfoTGF);
            textViewVL = FindViewById<TextView>(Resource.Id.lblTierWurfinfoVL);
            textViewADat = FindViewById<TextView>(Resource.Id.lblTierWurfinfoAdat);
            textViewAGF = FindViewById<TextView>(Resource.Id.lblTierWurfinfoAGF);
            textViewZu = FindViewById<TextView>(Resource.Id.lblTierWurfinfoZu);
            textViewWeg = FindViewById<TextView>(Resource.Id.lblTierWurfinfoWeg);
            textViewSt = FindViewById<TextView>(Resource.Id.lblTierWurfinfoST);

            buttonAnnomalie = FindViewById<Button>(Resource.Id.btnTierWurfinfoAnomalie);
            buttonVerluste = FindViewById<Button>(Resource.Id.btnTierWurfinfoVerluste);
        }

        private void Beschriftungen_setzen()
        {
            // Each label text comes from a localization key. The empty second argument is passed
            // through to ModelLocalize unchanged.
            textViewBelNr.Text = ModelLocalize.GetString("F_Tierinfo_Wurfdaten_BelNr", "");
            textViewBelDat.Text = ModelLocalize.GetString("F_Tierinfo_Wurfdaten_BelDat", "");
            textViewE1.Text = ModelLocalize.GetString("F_Tierinfo_Wurfdaten_E1Herk", "");
            textViewE2.Text = ModelLocalize.GetString("F_Tierinfo_Wurfdaten_E2Herk", "");
            textViewWDat.Text = ModelLocalize.GetString("F_Tierinfo_Wurfdaten_WDat", "");
            textViewLGF.Text = ModelLocalize.GetString("F_Tierinfo_Wurfdaten_LGF", "");
            textViewTGF.Text = ModelLocalize.GetString("F_Tierinfo_Wurfdaten_TGF", "");
            textViewVL.Text = ModelLocalize.GetString("F_Tierinfo_Wurfdaten_VL", "");
            textViewADat.Text = ModelLocalize.GetString("F_Tierinfo_Wurfdaten_ADat", "");
            textViewAGF.Text = ModelLocalize.GetString("F_Tierinfo_Wurfdaten_AGF", "");
            textViewZu.Text = ModelLocalize.GetString("F_Tierinfo_Wurfdaten_Zu", "");
            textViewWeg.Text = ModelLocalize.GetString("F_Tierinfo_Wurfdaten_weg", "");
            textViewSt.Text = ModelLocalize.GetString("F_Tierinfo_Wurfdaten_ST", "");
        }

        public void Init()
        {
            // Both keys must be non-empty. If either is missing, nothing is loaded and the fields
            // keep their layout state.
            if (DSaId.Length > 0 && WurfNr.Length > 0)
            {
                editTextBelNr.RequestFocus();
                wurfDatenAnzeigen();
            }
            else
            {
                // The OK handler is empty and the activity is not finished, so the user stays on a
                // blank form after the dialog closes.
                new AlertDialog.Builder(this).SetPositiveButton("OK", (sender, args) =>
                {

                }).SetMessage("Keine Daten gefunden").Show();
            }
        }



        private void wurfDatenAnzeigen()
        {
            // The fields are enabled first so editTextBelNr can take focus and select its text
            // below, since a disabled view does not take focus. felderDisablen makes the form
            // read-only again once it is filled.
            felderEnablen();

            // Row 0 of the litter table is read by column position, not by name: 0 mating date,
            // 1-4 boar and origin pairs, 5 farrowing date, 6-8 born alive, stillborn and lost, 9
            // weaning date, 10 weaned count, 11-13 moved in, moved out and suckling days. A change to
            // the column order or count of getWurfData shifts every field on screen.
            DataTable oDt = Tier.getWurfData(DSaId, WurfNr);
            // Only row 0 is used. Any further rows returned for the same key pair are ignored.
            if (oDt.Rows.Count > 0)
            {
                // The field shows the WurfNr key itself, not a column of the result.
                editTextBelNr.Text = WurfNr;
                editTextBelNr.RequestFocus();
                editTextBelNr.SelectAll();
                // InputTypes.Null stops the field from accepting typed text, even while it is
                // briefly enabled.
                editTextBelNr.InputType = global::Android.Text.InputTypes.Null;

                // A DBNull value turns into an empty string through ToString, so a missing date
                // gives a blank field. Otherwise Convert.ToDateTime parses the text with the
                // current culture, and text it cannot parse throws. The output has no leading
                // zeros: day 5 of month 3 becomes 5.3. followed by the year. The same pattern
                // repeats for columns 5 and 9.
                if (oDt.Rows[0].ItemArray[0].ToString().Trim().Length > 0)
                {
                    editTextBelDat.Text = Convert.ToDateTime(oDt.Rows[0].ItemArray[0].ToString().Trim()).Day + "." + Convert.ToDateTime(oDt.Rows[0].ItemArray[0].ToString().Trim()).Month + "." + Convert.ToDateTime(oDt.Rows[0].ItemArray[0].ToString().Trim()).Year;
                }
                else editTextBelDat.Text = "";

                // Text columns are trimmed, and DBNull shows as an empty field.
                editTextE1.Text = oDt.Rows[0].ItemArray[1].ToString().Trim();
                editTextHk1.Text = oDt.Rows[0].ItemArray[2].ToString().Trim();
                editTextE2.Text = oDt.Rows[0].ItemArray[3].ToString().Trim();
                editTextHk2.Text = oDt.Rows[0].ItemArray[4].ToString().Trim();

                if (oDt.Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                {
                    editTextWDat.Text = Convert.ToDateTime(oDt.Rows[0].ItemArray[5].ToString().Trim()).Day + "." + Convert.ToDateTime(oDt.Rows[0].ItemArray[5].ToString().Trim()).Month + "." + Convert.ToDateTime(oDt.Rows[0].ItemArray[5].ToString().Trim()).Year;
                }
                else editTextWDat.Text = "";

                editTextLGF.Text = oDt.Rows[0].ItemArray[6].ToString().Trim();
                editTextTGF.Text = oDt.Rows[0].ItemArray[7].ToString().Trim();
                editTextVL.Text = oDt.Rows[0].ItemArray[8].ToString().Trim();

                if (oDt.Rows[0].ItemArray[9].ToString().Trim().Length > 0)
                {
                    editTextaDat.Text = Convert.ToDateTime(oDt.Rows[0].ItemArray[9].ToString().Trim()).Day + "." + Convert.ToDateTime(oDt.Rows[0].ItemArray[9].ToString().Trim()).Month + "." + Convert.ToDateTime(oDt.Rows[0].ItemArray[9].ToString().Trim()).Year;
                }
                else editTextaDat.Text = "";

                editTextAGF.Text = oDt.Rows[0].ItemArray[10].ToString().Trim();
                editTextZu.Text = oDt.Rows[0].ItemArray[11].ToString().Trim();
                editTextWeg.Text = oDt.Rows[0].ItemArray[12].ToString().Trim();
                editTextSt.Text = oDt.Rows[0].ItemArray[13].ToString().Trim();

                // Tastatur schließen
                global::Android.Views.InputMethods.InputMethodManager inputManager = (global::Android.Views.InputMethods.InputMethodManager)this.GetSystemService(global::Android.Content.Context.InputMethodService);
                // CurrentFocus is the view focused above. If no view held focus, it would be null
                // and the WindowToken access would throw.
                inputManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, global::Android.Views.InputMethods.HideSoftInputFlags.None);

                // This runs only on the success path.
                felderDisablen();

            }
            else
            {
                // When no row matches, felderDisablen is skipped, so the fields stay enabled and
                // empty behind the dialog.
                new AlertDialog.Builder(this).SetPositiveButton("OK", (sender, args) =>
                {

                }).SetMessage("Keine Daten gefunden").Show();
            }
        }

        public override void felderDisablen()
        {
            // This list mirrors felderEnablen field for field. An input added to one method must
            // also be added to the other, or it will be left out of the enable or disable toggle.
            editTextBelNr.Enabled = false;
            editTextBelDat.Enabled = false;
            editTextE1.Enabled = false;
            editTextHk1.Enabled = false;
            editTextE2.Enabled = false;
            editTextHk2.Enabled = false;
            editTextWDat.Enabled = false;
            editTextLGF.Enabled = false;
            editTextTGF.Enabled = false;
            editTextVL.Enabled = false;
            editTextaDat.Enabled = false;
            editTextAGF.Enabled = false;
            editTextZu.Enabled = false;
            editTextWeg.Enabled = false;
            editTextSt.Enabled = false;
        }

        public override void felderEnablen()
        {
            editTextBelNr.Enabled = true;
            editTextBelDat.Enabled = true;
            editTextE1.Enabled = true;
            editTextHk1.Enabled = true;
            editTextE2.Enabled = true;
            editTextHk2.Enabled = true;
            editTextWDat.Enabled = true;
            editTextLGF.Enabled = true;
            editTextTGF.Enabled = true;
            editTextVL.Enabled = true;
            editTextaDat.Enabled = true;
            editTextAGF.Enabled = true;
            editTextZu.Enabled = true;
            editTextWeg.Enabled = true;
            editTextSt.Enabled = true;
        }

        public override void felderLeeren()
        {

        }

        public override void toolbarSaveClick()
        {

        }
    }
}
