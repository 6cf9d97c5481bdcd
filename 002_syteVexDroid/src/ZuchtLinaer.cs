/*
 * Edits the Zucht.Linear dictionary: three single-character fields (keys SP1, SP2, SP3) and six
 * single-digit scores, each checked against its own code table. Every AfterTextChanged handler
 * writes into the dictionary at once, so saving only assigns the dictionary back to Zucht.Linear
 * and finishes. A valid entry puts the code's text into the matching label and moves focus along
 * the chain SP1 → SP2 → SP3 → VHS → LBV → HHS → LBH → Bem → Rah → save. Because events are wired
 * before Init loads the stored values, loading runs through the same validation, and then focus
 * goes to the first empty field.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;

using syteVex.Klassen;
using syteVex.Droid.Klassen;
using syteVex.ModelView;


namespace syteVex.Droid
{
    [Activity(Label = "Zucht - Linear", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = false)]
    public class ZuchtLinaer : BaseActivity
    {
        //Controllerdefinition aus dem Activity
        private Button buttonSave;
        /// <summary>
        /// The field order here matches the focus chain. Each score field has a TextView of the
        /// same suffix that shows its code's text.
        /// </summary>
        private EditText editTextSP1, editTextSP2, editTextSP3, editTextVHS, editTextLBV, editTextHHS, editTextLBH, editTextBem, editTextRah;
        private TextView textViewVHS, textViewLBV, textViewHHS, textViewLBH, textViewBem, textViewRah;
        /// <summary>
        /// Holds whatever Zucht.Linear returned when the activity instance was constructed. The
        /// text handlers keep it up to date, and the save button assigns it back.
        /// </summary>
        private Dictionary<string, string> _Linear = Zucht.Linear;

        /// <summary>
        /// Public and static, and read by setTierData for the title, so it must be set before
        /// OnCreate runs.
        /// </summary>
        public static string sTierNr = "";
        private string sTitel = "Zucht";
        /// <summary>
        /// OnCreate layout and controls initializations
        /// </summary>
        /// <param name="bundle">savedInstanceState</param>
        protected override void OnCreate(Bundle bundle)
        {
            // EventsSetzen must run before Init. When setTierData writes the stored values into
            // the fields, the change handlers validate them, fill the labels and rewrite the
            // dictionary.
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ZuchtLinear);
            elementeDefinieren();
            ComboBoxen_fuellen();
            EventsSetzen();
            Init();
        }
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // Disables the menu item at position mnuWerte.SAVE; saving goes through buttonSave or
            // toolbarSaveClick.
            menu.GetItem((int)mnuWerte.SAVE).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }
        /// <summary>
        /// Elementedeklaration
        /// </summary>
        private void elementeDefinieren()
        {
            editTextSP1 = FindViewById<EditText>(Resource.Id.editTextSP1);
            editTextSP2 = FindViewById<EditText>(Resource.Id.editTextSP2);
            editTextSP3 = FindViewById<EditText>(Resource.Id.editTextSP3);
            editTextVHS = FindViewById<EditText>(Resource.Id.editTextVHS);
            editTextLBV = FindViewById<EditText>(Resource.Id.editTextLBV);
            editTextHHS = FindViewById<EditText>(Resource.Id.editTextHHS);
            editTextLBH = FindViewById<EditText>(Resource.Id.editTextLBH);
            editTextBem = FindViewById<EditText>(Resource.Id.editTextBem);
            editTextRah = FindViewById<EditText>(Resource.Id.editTextRah);

            textViewVHS = FindViewById<TextView>(Resource.Id.textViewVHS);
            textViewLBV = FindViewById<TextView>(Resource.Id.textViewLBV);
            textViewHHS = FindViewById<TextView>(Resource.Id.textViewHHS);
            textViewLBH = FindViewById<TextView>(Resource.Id.textViewLBH);
            textViewBem = FindViewById<TextView>(Resource.Id.textViewBem);
            textViewRah = FindViewById<TextView>(Resource.Id.textViewRah);

            buttonSave = FindViewById<Button>(Resource.Id.buttonSave);
}

        /// <summary>
        /// Eventsetzung
        /// </summary>
        private void EventsSetzen()
        {
                //Save wird aufgerufen
            buttonSave.Click += delegate
            {
                // Nothing is read from the views here, because every change handler has already
                // written its value into _Linear.
                Zucht.Linear = _Linear;
                Finish(); 
            };
            editTextSP1.AfterTextChanged += (e, f) =>
            {
                // The SP fields are not checked against any table. Any single character, for
                // example "x", is stored; anything else clears the value.
                if (editTextSP1.Text.Trim().Length == 1)
                {
                    _Linear["SP1"] = editTextSP1.Text;
                    editTextSP2.RequestFocus();
                }
                else
                {
                    _Linear["SP1"] = "";
                }
            };
            editTextSP2.AfterTextChanged += (e, f) =>
            {
                // SP2 and SP3 follow the same single-character rule as SP1, each passing focus to
                // the next field.
                if (editTextSP2.Text.Trim().Length == 1)
                {
                    _Linear["SP2"] = editTextSP2.Text;
                    editTextSP3.RequestFocus();
                }
                else
                {
                    _Linear["SP2"] = "";
                }
            };
            editTextSP3.AfterTextChanged += (e, f) =>
            {
                if (editTextSP3.Text.Trim().Length == 1)
                {
                    _Linear["SP3"] = editTextSP3.Text;
                    editTextVHS.RequestFocus();
                }
                else
                {
                    _Linear["SP3"] = "";
                }
            };
            editTextVHS.AfterTextChanged += (e, f) =>
            {
                // A score is stored only when it is a known code in its table (T_SV here). A wrong
                // or empty entry clears the dictionary value and the label.
                if (checkEingabe(editTextVHS, textViewVHS, "T_SV"))
                {
                    _Linear["VHS"] = editTextVHS.Text;
                    editTextLBV.RequestFocus();
                }
                else
                {
                    _Linear["VHS"] = "";
                    textViewVHS.Text = "";
                }
            };
            editTextLBV.AfterTextChanged += (e, f) =>
            {
                // Same pattern as VHS with the field's own table: LBV uses T_LV, HHS uses T_SH,
                // LBH uses T_LH, Bem uses T_BG and Rah uses T_RG.
                if (checkEingabe(editTextLBV, textViewLBV, "T_LV"))
                {
                    _Linear["LBV"] = editTextLBV.Text;
                    editTextHHS.RequestFocus();
                }
                else
                {
                    _Linear["LBV"] = "";
                    textViewLBV.Text = "";
                }
            };
            editTextHHS.AfterTextChanged += (e, f) =>
            {
                if (checkEingabe(editTextHHS, textViewHHS, "T_SH"))
                {
                    _Linear["HHS"] = editTextHHS.Text;
                    editTextLBH.RequestFocus();
                }
                else
                {
                    _Linear["HHS"] = "";
                    textViewHHS.Text = "";
                }
            };
            editTextLBH.AfterTextChanged += (e, f) =>
            {
                if (checkEingabe(editTextLBH, textViewLBH, "T_LH"))
                {
                    _Linear["LBH"] = editTextLBH.Text;
                    editTextBem.RequestFocus();
                }
                else
                {
                    _Linear["LBH"] = "";
                    textViewLBH.Text = "";
                }
            };
            editTextBem.AfterTextChanged += (e, f) =>
            {
                if (checkEingabe(editTextBem, textViewBem, "T_BG"))
                {
                    _Linear["Bem"] = editTextBem.Text;
                    editTextRah.RequestFocus();
                }
                else
                {
                    _Linear["Bem"] = "";
                    textViewBem.Text = "";
                }
            };
            editTextRah.AfterTextChanged += (e, f) =>
            {
                // Rah is the last score field, so a valid entry passes focus to the save button.
                if (checkEingabe(editTextRah, textViewRah, "T_RG"))
                {
                    _Linear["Rah"] = editTextRah.Text;
                    buttonSave.RequestFocus();
                }
                else
                {
                    _Linear["Rah"] = "";
                    textViewRah.Text = "";
                }
            };
        }
        /// <summary>
        /// Init muß abweichend von setAktData abgelegt, funktioniert nur so und ist auch laut Forms.Xamarin korrekt
        /// </summary>
        public void Init()
        {
            // Loading the fields fires their change handlers. For example, a stored VHS of "3"
            // that exists in T_SV fills its label and keeps "3". A stored "12" fails the length
            // check and is cleared to "" in both the field's dictionary value and its label.
            setTierData();
            // Focus goes to the first field, in chain order, whose trimmed text is empty. If every
            // field is filled, no request is made here.
            if (editTextSP1.Text.Trim().Length == 0)
            {
                editTextSP1.RequestFocus();
            }
            else if (editTextSP2.Text.Trim().Length == 0)
            {
                editTextSP2.RequestFocus();
            }
            else if (editTextSP3.Text.Trim().Length == 0)
            {
                editTextSP3.RequestFocus();
            }
            else if (editTextVHS.Text.Trim().Length == 0)
            {
                editTextVHS.RequestFocus();
            }
            else if (editTextLBV.Text.Trim().Length == 0)
            {
                editTextLBV.RequestFocus();
            }
            else if (editTextHHS.Text.Trim().Length == 0)
            {
                editTextHHS.RequestFocus();
            }
            else if (editTextLBH.Text.Trim().Length == 0)
            {
                editTextLBH.RequestFocus();
            }
            else if (editTextBem.Text.Trim().Length == 0)
            {
                editTextBem.RequestFocus();
            }
            else if (editTextRah.Text.Trim().Length == 0)
            {
                editTextRah.RequestFocus();
            }
        }
        /// <summary>
        /// ComboBoxen füllen. Häfig werden Daten nur zum Anzeigen benötigt.
        /// </summary>
        private void ComboBoxen_fuellen()
        {
        }
        /// <summary>
        /// Header für Überschrift setzen
        /// </summary>
        private void setTierData()
        {
            // All nine keys must exist in the dictionary, because the indexer throws
            // KeyNotFoundException for a missing key.
            Title = sTitel + " SauNr " + sTierNr;
            editTextSP1.Text = _Linear["SP1"];
            editTextSP2.Text = _Linear["SP2"];
            editTextSP3.Text = _Linear["SP3"];

            editTextVHS.Text = _Linear["VHS"];
            editTextLBV.Text = _Linear["LBV"];
            editTextHHS.Text = _Linear["HHS"];
            editTextLBH.Text = _Linear["LBH"];
            editTextBem.Text = _Linear["Bem"];
            editTextRah.Text = _Linear["Rah"];
        }
        private bool checkEingabe(EditText editText, TextView textView, string codeArt)
        {
            bool isValid = false;
            // Only one non-blank character is accepted, so valid codes are limited to the digits 0
            // to 9.
            if (editText.Text.Trim().Length == 1)
            {
                int code = 0;
                string sText = "";
                // The code table is fetched again on every check, that is, on every text change of
                // a score field.
                Dictionary<int, string> codeTexte = ModelViewZucht.getCodes(codeArt);
                // A letter or sign fails the parse. int.TryParse accepts surrounding spaces, so "
                // 4" is still read as 4.
                if (int.TryParse(editText.Text, out code))
                {
                    // The label is set only on a hit. When the check fails, the label is left
                    // unchanged and each caller clears it.
                    if (codeTexte.TryGetValue(code, out sText))
                    {
                        textView.Text = sText;
                        isValid = true;
                    }
                }
            }
            return isValid;
        }
        /// <summary>
        /// Überschreibung Felderprozeduren
        /// </summary>
        public override void felderDisablen()
        {
            // Disables all nine input fields and the save button.
            editTextSP1.Enabled = false;
            editTextSP2.Enabled = false;
            editTextSP3.Enabled = false;
            editTextVHS.Enabled = false;
            editTextLBV.Enabled = false;
            editTextHHS.Enabled = false;
            editTextLBH.Enabled = false;
            editTextBem.Enabled = false;
            editTextRah.Enabled = false;
            buttonSave.Enabled = false;
        }
        public override void felderEnablen()
        {
        }
        public override void felderLeeren()
        {
        }
        public override void toolbarSaveClick()
        {
            // Routes the toolbar save action through the same click handler as the on-screen
            // button.
            buttonSave.CallOnClick();
        }
    }
}
