/*
 * Shows the comments and remarks recorded for one litter as read-only text, in three stage blocks:
 * Belegen, Abferkeln and Absetzen. The litter is chosen through the static WurfNr and DSaId. These
 * must hold the wanted values before the activity is created, because OnCreate loads the data once
 * through getProduktionsdaten. Comment codes are turned into text through one code list per stage,
 * while the free remarks are shown as stored. After loading, all inputs are disabled and the
 * toolbar save is hidden, and the save override is empty, so nothing on this screen writes data
 * back.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using syteVex.Droid.Klassen;

namespace syteVex.Droid
{
    [Activity(Label = "Kommentare", Exported = false)]
    public class Kommentare : BaseActivity
    {
        /// <summary>
        /// Labels come in groups of four per stage: the stage heading, two comment labels and the
        /// remark label.
        /// </summary>
        private TextView textViewBelegen, textViewBelegenKommentar1, textViewBelegenKommentar2, textViewBelegenBemerkung;
        private TextView textViewAbferkeln, textViewAbferkelnKommentar1, textViewAbferkelnKommentar2, textViewAbferkelnBemerkung;
        private TextView textViewAbsetzen, textViewAbsetzenKommentar1, textViewAbsetzenKommentar2, textViewAbsetzenBemerkung;
        /// <summary>
        /// Each stage has three inputs, two decoded comment codes and one remark, all filled by
        /// DatenSetzen.
        /// </summary>
        private EditText editTextBelegenKommentar1, editTextBelegenKommentar2, editTextBelegenBemerkung;
        private EditText editTextAbferkelnKommentar1, editTextAbferkelnKommentar2, editTextAbferkelnBemerkung;
        private EditText editTextAbsetzenKommentar1, editTextAbsetzenKommentar2, editTextAbsetzenBemerkung;
        /// <summary>
        /// These are static, so a caller sets them before starting the activity, and their values
        /// stay across instances until overwritten. If they are never set, the "0" defaults are
        /// passed to the query as they stand.
        /// </summary>
        public static string WurfNr = "0";
        public static string DSaId = "0";
        public static string sTierNr = "";
        private string sTitle = "WurfInfo";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Kommentar);
            Init();
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // This screen has no save. The tier info entry stays in the menu but is disabled.
            menu.GetItem(toolbarSave).SetVisible(false);
            menu.GetItem(toolbarTierInfo).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }

        private void Init()
        {
            // Views must be resolved before labels and data are written to them. felderDisablen
            // comes last so the filled fields end up read-only.
            ElementeDefinieren();
            BeschriftungenSetzen();
            DatenSetzen();
            felderDisablen();
        }

        private void DatenSetzen()
        {
            // Queried with the litter selected through the static fields.
            var produktionsDaten = syteVex.ModelView.ModelViewTierInfo.getProduktionsdaten(DSaId, WurfNr);
            // Every record overwrites all nine fields. With several records the last one is shown,
            // and with none the fields stay empty.
            foreach (var item in produktionsDaten)
            {
                // Belegen comments are decoded with the code list "K_20", Abferkeln with "K_30"
                // and Absetzen with "K_40". The remarks are copied unchanged.
                editTextBelegenKommentar1.Text = syteVex.Klassen.Codes.CodeToText(item.Belkom1, "K_20");
                editTextBelegenKommentar2.Text = syteVex.Klassen.Codes.CodeToText(item.Belkom2, "K_20");
                editTextBelegenBemerkung.Text = item.BelBem;
                editTextAbferkelnKommentar1.Text = syteVex.Klassen.Codes.CodeToText(item.Abfkom1, "K_30");
                editTextAbferkelnKommentar2.Text = syteVex.Klassen.Codes.CodeToText(item.Abfkom2, "K_30");
                editTextAbferkelnBemerkung.Text = item.AbfBem;
                editTextAbsetzenKommentar1.Text = syteVex.Klassen.Codes.CodeToText(item.Abskom1, "K_40");
                editTextAbsetzenKommentar2.Text = syteVex.Klassen.Codes.CodeToText(item.Abskom2, "K_40");
                editTextAbsetzenBemerkung.Text = item.AbsBem;
            }
        }

        private void BeschriftungenSetzen()
        {
            textViewBelegen.Text = syteVex.Model.ModelLocalize.GetString("F_Menue_Beschriftung_Belegen", "");
            // The same three label keys are reused in each stage block; only the heading key
            // differs.
            textViewBelegenKommentar1.Text = syteVex.Model.ModelLocalize.GetString("F_Kommentar_lbl_Kommentar1", "");
            textViewBelegenKommentar2.Text = syteVex.Model.ModelLocalize.GetString("F_Kommentar_lbl_Kommentar2", "");
            textViewBelegenBemerkung.Text = syteVex.Model.ModelLocalize.GetString("F_Kommentar_lbl_Bemerkung", "");

            textViewAbferkeln.Text = syteVex.Model.ModelLocalize.GetString("F_Menue_Beschriftung_Abferkeln", "");
            textViewAbferkelnKommentar1.Text = syteVex.Model.ModelLocalize.GetString("F_Kommentar_lbl_Kommentar1", "");
            textViewAbferkelnKommentar2.Text = syteVex.Model.ModelLocalize.GetString("F_Kommentar_lbl_Kommentar2", "");
            textViewAbferkelnBemerkung.Text = syteVex.Model.ModelLocalize.GetString("F_Kommentar_lbl_Bemerkung", "");

            textViewAbsetzen.Text = syteVex.Model.ModelLocalize.GetString("F_Menue_Beschriftung_Absetzen", "");
            textViewAbsetzenKommentar1.Text = syteVex.Model.ModelLocalize.GetString("F_Kommentar_lbl_Kommentar1", "");
            textViewAbsetzenKommentar2.Text = syteVex.Model.ModelLocalize.GetString("F_Kommentar_lbl_Kommentar2", "");
            textViewAbsetzenBemerkung.Text = syteVex.Model.ModelLocalize.GetString("F_Kommentar_lbl_Bemerkung", "");
        }

        private void ElementeDefinieren()
        {
            // Every ID must exist in the Kommentar layout. FindViewById returns null otherwise,
            // and the later assignments in BeschriftungenSetzen would fail.
            textViewBelegen = FindViewById<TextView>(Resource.Id.textViewBelegen);
            textViewBelegenKommentar1 = FindViewById<TextView>(Resource.Id.textViewBelegenKommentar1);
            textViewBelegenKommentar2 = FindViewById<TextView>(Resource.Id.textViewBelegenKommentar2);
            textViewBelegenBemerkung = FindViewById<TextView>(Resource.Id.textViewBelegenBemerkung);

            textViewAbferkeln = FindViewById<TextView>(Resource.Id.textViewAbferkeln);
            textViewAbferkelnKommentar1 = FindViewById<TextView>(Resource.Id.textViewAbferkelnKommentar1);
            textViewAbferkelnKommentar2 = FindViewById<TextView>(Resource.Id.textViewAbferkelnKommentar2);
            textViewAbferkelnBemerkung = FindViewById<TextView>(Resource.Id.textViewAbferkelnBemerkung);

            textViewAbsetzen = FindViewById<TextView>(Resource.Id.textViewAbsetzen);
            textViewAbsetzenKommentar1 = FindViewById<TextView>(Resource.Id.textViewAbsetzenKommentar1);
            textViewAbsetzenKommentar2 = FindViewById<TextView>(Resource.Id.textViewAbsetzenKommentar2);
            textViewAbsetzenBemerkung = FindViewById<TextView>(Resource.Id.textViewAbsetzenBemerkung);

            editTextBelegenKommentar1 = FindViewById<EditText>(Resource.Id.editTextBelegenKommentar1);
            editTextBelegenKommentar2 = FindViewById<EditText>(Resource.Id.editTextBelegenKommentar2);
            editTextBelegenBemerkung = FindViewById<EditText>(Resource.Id.editTextBelegenBemerkung);

            editTextAbferkelnKommentar1 = FindViewById<EditText>(Resource.Id.editTextAbferkelnKommentar1);
            editTextAbferkelnKommentar2 = FindViewById<EditText>(Resource.Id.editTextAbferkelnKommentar2);
            editTextAbferkelnBemerkung = FindViewById<EditText>(Resource.Id.editTextAbferkelnBemerkung);

            editTextAbsetzenKommentar1 = FindViewById<EditText>(Resource.Id.editTextAbsetzenKommentar1);
            editTextAbsetzenKommentar2 = FindViewById<EditText>(Resource.Id.editTextAbsetzenKommentar2);
            editTextAbsetzenBemerkung = FindViewById<EditText>(Resource.Id.editTextAbsetzenBemerkung);
        }
        /// <summary>
        /// Called at the end of Init, so the loaded values can be read but not edited.
        /// </summary>
        public override void felderDisablen()
        {
            editTextBelegenKommentar1.Enabled = false; 
            editTextBelegenKommentar2.Enabled = false;
            editTextBelegenBemerkung.Enabled = false;

            editTextAbferkelnKommentar1.Enabled = false;
            editTextAbferkelnKommentar2.Enabled = false;
            editTextAbferkelnBemerkung.Enabled = false;

            editTextAbsetzenKommentar1.Enabled = false;
            editTextAbsetzenKommentar2.Enabled = false;
            editTextAbsetzenBemerkung.Enabled = false;
        }
        /// <summary>
        /// Reverses felderDisablen for all nine inputs. The labels are never disabled.
        /// </summary>
        public override void felderEnablen()
        {
            editTextBelegenKommentar1.Enabled = true;
            editTextBelegenKommentar2.Enabled = true;
            editTextBelegenBemerkung.Enabled = true;

            editTextAbferkelnKommentar1.Enabled = true;
            editTextAbferkelnKommentar2.Enabled = true;
            editTextAbferkelnBemerkung.Enabled = true;

            editTextAbsetzenKommentar1.Enabled = true;
            editTextAbsetzenKommentar2.Enabled = true;
            editTextAbsetzenBemerkung.Enabled = true;
        }
        /// <summary>
        /// Clears only the nine inputs; the labels and the static litter selection stay as they
        /// are.
        /// </summary>
        public override void felderLeeren()
        {
            editTextBelegenKommentar1.Text = "";
            editTextBelegenKommentar2.Text = "";
            editTextBelegenBemerkung.Text = "";

            editTextAbferkelnKommentar1.Text = "";
            editTextAbferkelnKommentar2.Text = "";
            editTextAbferkelnBemerkung.Text = "";

            editTextAbsetzenKommentar1.Text = "";
            editTextAbsetzenKommentar2.Text = "";
            editTextAbsetzenBemerkung.Text = "";
        }
        /// <summary>
        /// Left empty, in line with the hidden toolbar save.
        /// </summary>
        public override void toolbarSaveClick()
        {
        }
    }
}
