/*
 * Edits the entries of the Zucht.Kommentar dictionary: three codes from table T_01 (keys Ausfall1,
 * Ausfall2, AusfallKom), one code from table T_K1 (key Kommentar) and a free-text remark (key
 * Bemerkung). OnCreate binds the views, sets localized labels and attaches dropdown adapters and
 * Enter-key handlers. It then wires click events and finally loads the stored codes into the
 * fields as their display texts. A code can be picked from a dropdown, or typed as a number and
 * confirmed with Enter, which replaces it with its text. The save button, the toolbar save action
 * and the back key all write the fields back into the dictionary and finish the activity.
 */
using System;
using System.Collections.Generic;
using System.Text;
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
using Android.Graphics;

namespace syteVex.Droid
{
    /// <summary>
    /// Portrait-only. Because Exported is false, other apps cannot start this activity; it can only
    /// be started from inside the app.
    /// </summary>
    [Activity(Label = "Zucht - Kommentar", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = false)]
    public class ZuchtKommentar : BaseActivity
    {
        //Controllerdefinition aus dem Activity
        private Button buttonSave;
        /// <summary>
        /// The three Ausfall fields share table T_01 and the key handler AusfallCodeEvent. The
        /// Kommentar field uses table T_K1 and its own inline key handler.
        /// </summary>
        private AutoCompleteTextView autoCompleteTextViewAusfall1, autoCompleteTextViewAusfall2, autoCompleteTextViewAusfallKommentar, autoCompleteTextViewKommentar;
        private EditText editTextBemerkung;
        private TextView textViewAusfall1, textViewAusfall2, textViewAusfallKom, textViewKommentar, textViewBemerkung;

        /// <summary>
        /// Holds whatever Zucht.Kommentar returned when the activity instance was constructed.
        /// Edits are written into it, and it is assigned back to Zucht.Kommentar on save or back.
        /// </summary>
        private Dictionary<string, string> _Kommentar = Zucht.Kommentar;

        /// <summary>
        /// Public and static, and read by setTierData for the title, so it must hold the number
        /// before OnCreate runs. It is not reset here.
        /// </summary>
        public static string sTierNr = "";
        private string sTitel = "Zucht";

        /// <summary>
        /// OnCreate layout and controls initializations
        /// </summary>
        /// <param name="bundle">savedInstanceState</param>
        protected override void OnCreate(Bundle bundle)
        {
            // The order matters: elementeDefinieren fills the view fields that every later step
            // uses, and adapters and handlers are attached before Init writes the stored values
            // into the views.
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ZuchtKommentar);
            elementeDefinieren();
            BeschriftungSetzen();
            ComboBoxen_fuellen();
            EventsSetzen();
            Init();
        }
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // Disables the options-menu item at the position given by mnuWerte.SAVE whenever the
            // menu is prepared. Saving from this screen goes through buttonSave or
            // toolbarSaveClick instead.
            menu.GetItem((int)mnuWerte.SAVE).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }
        private void BeschriftungSetzen()
        {
            textViewAusfall1.Text = Model.ModelLocalize.GetString("F_Zucht_Ausfall_1", "");
            textViewAusfall2.Text = Model.ModelLocalize.GetString("F_Zucht_Ausfall_2", "");
            textViewAusfallKom.Text = Model.ModelLocalize.GetString("F_Zucht_Ausfall_Kommentar", "");
            textViewKommentar.Text = Model.ModelLocalize.GetString("F_Zucht_Kommentar", "");
            textViewBemerkung.Text = Model.ModelLocalize.GetString("F_Zucht_Bemerkung", "");
        }
        /// <summary>
        /// Elementedeklaration
        /// </summary>
        private void elementeDefinieren()
        {
            autoCompleteTextViewAusfall1 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAusfall1);
            autoCompleteTextViewAusfall2 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAusfall2);
            autoCompleteTextViewAusfallKommentar = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAusfallKommentar);
            autoCompleteTextViewKommentar = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewKommentar);

            editTextBemerkung = FindViewById<EditText>(Resource.Id.editTextBemerkung);

            textViewAusfall1 = FindViewById<TextView>(Resource.Id.textViewAusfall1);
            textViewAusfall2 = FindViewById<TextView>(Resource.Id.textViewAusfall2);
            textViewAusfallKom = FindViewById<TextView>(Resource.Id.textViewAusfallKom);
            textViewKommentar = FindViewById<TextView>(Resource.Id.textViewKommentar);
            textViewBemerkung = FindViewById<TextView>(Resource.Id.textViewBemerkung);

            buttonSave = FindViewById<Button>(Resource.Id.buttonSave);
}

        public override void OnBackPressed()
        {
                // Leaving with the back key also stores the fields. Unlike the save button, every
                // code field here goes through Codes.TextToCode, even one that still holds typed
                // digits. The base back handling is not called; Finish closes the activity.
                _Kommentar["Ausfall1"] = Codes.TextToCode(autoCompleteTextViewAusfall1.Text, "T_01");
                _Kommentar["Ausfall2"] = Codes.TextToCode(autoCompleteTextViewAusfall2.Text, "T_01");
                _Kommentar["AusfallKom"] = Codes.TextToCode(autoCompleteTextViewAusfallKommentar.Text.ToString(), "T_01");
                _Kommentar["Kommentar"] = Codes.TextToCode(autoCompleteTextViewKommentar.Text, "T_K1");
                _Kommentar["Bemerkung"] = editTextBemerkung.Text;
                // The dictionary is assigned back only after all five keys are written, and Finish
                // follows immediately.
                Zucht.Kommentar = _Kommentar;
                Finish();
}

        /// <summary>
        /// Eventsetzung
        /// </summary>
        private void EventsSetzen()
        {
            //Save wird aufgerufen
            buttonSave.Click += delegate
            {
                // Moves focus onto the button before the field texts are read.
                buttonSave.RequestFocusFromTouch();
                int iNumber = 0;
                // A field whose trimmed text parses as an integer is stored as those digits; for
                // example, " 7 " becomes "7". Any other text, such as an entry picked from the
                // dropdown, is mapped back to its code through Codes.TextToCode with the field's
                // table.
                _Kommentar["Ausfall1"] = int.TryParse(autoCompleteTextViewAusfall1.Text.Trim(), out iNumber) ? autoCompleteTextViewAusfall1.Text.Trim() : Codes.TextToCode(autoCompleteTextViewAusfall1.Text, "T_01");
                _Kommentar["Ausfall2"] = int.TryParse(autoCompleteTextViewAusfall2.Text.Trim(), out iNumber) ? autoCompleteTextViewAusfall2.Text.Trim() : Codes.TextToCode(autoCompleteTextViewAusfall2.Text, "T_01");
                _Kommentar["AusfallKom"] = int.TryParse(autoCompleteTextViewAusfallKommentar.Text.Trim(), out iNumber) ? autoCompleteTextViewAusfallKommentar.Text.Trim() : Codes.TextToCode(autoCompleteTextViewAusfallKommentar.Text.ToString(), "T_01");
                _Kommentar["Kommentar"] = int.TryParse(autoCompleteTextViewKommentar.Text.Trim(), out iNumber) ? autoCompleteTextViewKommentar.Text.Trim() : Codes.TextToCode(autoCompleteTextViewKommentar.Text, "T_K1");
                // The remark is stored as typed, without trimming or code lookup.
                _Kommentar["Bemerkung"] = editTextBemerkung.Text;
                Zucht.Kommentar = _Kommentar;
                Finish();
            };
            // Acts only when the field already has focus. A tap on a field with text clears it; a
            // tap on an empty field opens the full dropdown list. Choosing another entry therefore
            // takes two taps. The same logic is repeated for the other three code fields.
            autoCompleteTextViewAusfall1.Click += (sender, e) =>
            {
                if (autoCompleteTextViewAusfall1.HasFocus)
                {
                    if (autoCompleteTextViewAusfall1.Text.Trim().Length > 0)
                    {
                        autoCompleteTextViewAusfall1.Text = "";
                    }
                    else
                    {
                        autoCompleteTextViewAusfall1.ShowDropDown();
                    }
                }
            };
            autoCompleteTextViewAusfall1.ItemClick += (sender, e) =>
            {
            };
            autoCompleteTextViewAusfall2.Click += (sender, e) =>
            {
                if (autoCompleteTextViewAusfall2.HasFocus)
                {
                    if (autoCompleteTextViewAusfall2.Text.Trim().Length > 0)
                    {
                        autoCompleteTextViewAusfall2.Text = "";
                    }
                    else
                    {
                        autoCompleteTextViewAusfall2.ShowDropDown();
                    }
                }
            };
            autoCompleteTextViewAusfall2.ItemClick += (sender, e) =>
            {
            };
            autoCompleteTextViewAusfallKommentar.Click += (sender, e) =>
            {
                if (autoCompleteTextViewAusfallKommentar.HasFocus)
                {
                    if (autoCompleteTextViewAusfallKommentar.Text.Trim().Length > 0)
                    {
                        autoCompleteTextViewAusfallKommentar.Text = "";
                    }
                    else
                    {
                        autoCompleteTextViewAusfallKommentar.ShowDropDown();
                    }
                }
            };
            autoCompleteTextViewAusfallKommentar.ItemClick += (sender, e) =>
            {
            };
            autoCompleteTextViewKommentar.Click += (sender, e) =>
            {
                if (autoCompleteTextViewKommentar.HasFocus)
                {
                    if (autoCompleteTextViewKommentar.Text.Trim().Length > 0)
                    {
                        autoCompleteTextViewKommentar.Text = "";
                    }
                    else
                    {
                        autoCompleteTextViewKommentar.ShowDropDown();
                    }
                }
            };
            autoCompleteTextViewKommentar.ItemClick += (sender, e) =>
            {
            };
        }
        /// <summary>
        /// Init muß abweichend von setAktData abgelegt, funktioniert nur so und ist auch laut Forms.Xamarin korrekt
        /// </summary>
        public void Init()
        {
            setTierData();
        }

        /// <summary>
        /// ComboBoxen füllen. Häfig werden Daten nur zum Anzeigen benötigt.
        /// </summary>
        private void ComboBoxen_fuellen()
        {
            List<string> T_01 = new List<string>();
            // T_01 is loaded once, but each of the three fields gets its own adapter over that
            // same list.
            T_01 = ModelViewZucht.getText("T_01", true);
            ArrayAdapter<string> ada_T_01_Ausfall1 = new ArrayAdapter<string>(this, Resource.Layout.support_simple_spinner_dropdown_item, T_01);
            autoCompleteTextViewAusfall1.Adapter = ada_T_01_Ausfall1;
            // One shared handler serves all three T_01 fields; it finds the field through the
            // sender.
            autoCompleteTextViewAusfall1.KeyPress += AusfallCodeEvent;
            ArrayAdapter<string> ada_T_01_Ausfall2 = new ArrayAdapter<string>(this, Resource.Layout.support_simple_spinner_dropdown_item, T_01);
            autoCompleteTextViewAusfall2.Adapter = ada_T_01_Ausfall2;
            autoCompleteTextViewAusfall2.KeyPress += AusfallCodeEvent;
            ArrayAdapter<string> ada_T_01_AusfallKom = new ArrayAdapter<string>(this, Resource.Layout.support_simple_spinner_dropdown_item, T_01);
            autoCompleteTextViewAusfallKommentar.Adapter = ada_T_01_AusfallKom;
            autoCompleteTextViewAusfallKommentar.KeyPress += AusfallCodeEvent;

            List<string> T_K1 = new List<string>();
            T_K1 = ModelViewZucht.getText("T_K1", true);
            ArrayAdapter<string> ada_T_K1 = new ArrayAdapter<string>(this, Resource.Layout.support_simple_spinner_dropdown_item, T_K1);
            autoCompleteTextViewKommentar.Adapter = ada_T_K1;
            // Same Enter-to-decode behaviour as AusfallCodeEvent, but it uses table T_K1 and then
            // moves focus to the remark field.
            autoCompleteTextViewKommentar.KeyPress += (sender, arg) =>
            {
                // Any key other than Enter key-down stays unhandled, so normal typing reaches the
                // field.
                arg.Handled = false;             
                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                {
                    int iCode = 0;
                    // Only a text that parses as an integer is decoded; any other text is left as
                    // it is.
                    if (int.TryParse(autoCompleteTextViewKommentar.Text, out iCode))
                    {
                        // Passing iCode.ToString() instead of the raw text normalizes the input,
                        // so "07" is looked up as "7".
                        string sCode = Codes.CodeToText(iCode.ToString(), "T_K1");
                        autoCompleteTextViewKommentar.Text = sCode;
                        Android.Views.InputMethods.InputMethodManager imm = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
                        imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
                        editTextBemerkung.RequestFocus();
                    }
                    // Every Enter key-down is consumed, whether or not a code was decoded, so
                    // Enter never reaches the field itself.
                    arg.Handled = true;
                }
            };
        }
        private void AusfallCodeEvent(object sender, View.KeyEventArgs arg)
        {
            // The handler is attached only to AutoCompleteTextView fields, so the cast holds for
            // every call from this class.
            AutoCompleteTextView vw = (AutoCompleteTextView)sender;
            arg.Handled = false;
            if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
            {
                int iCode = 0;
                // For example, typing "5" and pressing Enter replaces the text with the T_01 text
                // for code 5 and hides the soft keyboard.
                if (int.TryParse(vw.Text, out iCode))
                {
                    string sCode = Codes.CodeToText(iCode.ToString(), "T_01");
                    vw.Text = sCode;
                    Android.Views.InputMethods.InputMethodManager imm = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
                    // Focus moves along the chain Ausfall1 → Ausfall2 → AusfallKom → Kommentar,
                    // based on which field currently has focus.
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
                // The Enter key-down is consumed even when the text was not a number.
                arg.Handled = true;
            } 
        }
        /// <summary>
        /// Header für Überschrift setzen
        /// </summary>
        private void setTierData()
        {
            // The title is the fixed text plus " SauNr " and the static sTierNr.
            Title = sTitel + " SauNr " + sTierNr;
            // All five keys must already exist in the dictionary, because the indexer throws
            // KeyNotFoundException for a missing key. Stored codes are shown as their texts
            // through Codes.CodeToText.
            autoCompleteTextViewAusfall1.Text = Codes.CodeToText(_Kommentar["Ausfall1"].ToString(), "T_01");
            autoCompleteTextViewAusfall2.Text = Codes.CodeToText(_Kommentar["Ausfall2"].ToString(), "T_01");
            autoCompleteTextViewAusfallKommentar.Text = Codes.CodeToText(_Kommentar["AusfallKom"].ToString(), "T_01");
            autoCompleteTextViewKommentar.Text = Codes.CodeToText(_Kommentar["Kommentar"].ToString(), "T_K1");
            editTextBemerkung.Text = _Kommentar["Bemerkung"].ToString();
        }
        /// <summary>
        /// Überschreibung Felderprozeduren
        /// </summary>
        public override void felderDisablen()
        {
            // Only the remark field and the save button are switched; the four code fields keep
            // their state.
            editTextBemerkung.Enabled = false;
            buttonSave.Enabled = false;
        }
        public override void felderEnablen()
        {
            editTextBemerkung.Enabled = true;
            buttonSave.Enabled = true;
        }
        public override void felderLeeren()
        {
            // Clears the views only. The dictionary keeps its values until save or back writes the
            // fields into it.
            autoCompleteTextViewAusfall1.Text = "";
            autoCompleteTextViewAusfall2.Text = "";
            autoCompleteTextViewAusfallKommentar.Text = "";
            autoCompleteTextViewKommentar.Text = "";
            editTextBemerkung.Text = "";
        }
        public override void toolbarSaveClick()
        {
            // Routes the toolbar save action through the same click handler as the on-screen
            // button.
            buttonSave.CallOnClick();
        }
    }
}
