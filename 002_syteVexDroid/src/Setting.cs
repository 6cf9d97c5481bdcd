/*
 * Shows and saves the app's general settings: the Eber barcode and RFID number fields, report day
 * counts, the Belegen group choice, first weekday, language, an e-mail address and two
 * leading-zero flags. OnCreate binds the views, attaches the save handler, sets the localized
 * labels and then fills the controls from the static Settings properties, in that order because
 * each step uses fields the earlier ones set. Pressing save runs eberDatenSpeichern, which checks
 * the six barcode/RFID fields and then writes every value twice: through Settings.setSettings
 * under a string key and into the matching Settings property that Init reads back.
 */
using System;
using syteVex.Model;
using syteVex.Klassen;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using SpinnerData = syteVex.Droid.Klassen.SpinnerData;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Content.PM;
using Android.Content;
using Android.Telephony;

namespace syteVex.Droid
{
    /// <summary>
    /// Not exported, so other apps cannot start this activity; the attribute also fixes it to
    /// portrait.
    /// </summary>
    [Activity(Label = "Setting", Exported = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class Setting : Activity
    {
        #region Elementdeklarationen

        /// <summary>
        /// These view fields are filled once in elementeDefinieren; every other method dereferences
        /// them, so that method has to run first.
        /// </summary>
        Button buttonSave;

        /// <summary>
        /// Eber barcode inputs, held as Int16 in Settings and checked for a valid number before
        /// anything is saved.
        /// </summary>
        EditText editTextStellen;
        EditText editTextBeginn;
        EditText editTextLaenge;

        EditText editTextRFIDStellen;
        EditText editTextRFIDBeginn;
        EditText editTextRFIDLaenge;
        EditText editTextAnzahlTage;
        EditText editTextEMail;

        /// <summary>
        /// TK day range for the report; unlike the barcode fields these are saved as raw text
        /// without a number check.
        /// </summary>
        EditText editTextAnzahlTageTK;
        EditText editTextAnzahlTageTKBis;

        TextView textViewStellen;
        TextView textViewBeginn;
        TextView textViewLaenge;
        TextView textViewEber;

        TextView textViewRFIDStellen;
        TextView textViewRFIDBeginn;
        TextView textViewRFIDLaenge;
        TextView textViewRFID;
        TextView textViewReport;
        TextView textViewAnzahlTage;
        TextView textViewBelegen;
        TextView textViewGruppe;
        TextView textViewBeginnWoche;
        TextView textViewSprache;
        TextView textViewAnzahlTageTK;
        TextView textViewAnzahlTageVon;
        TextView textViewAnzahlTageBis;
        TextView textViewVornullen;
        TextView textViewEmail;
        TextView textViewVornullenBarcode;

        /// <summary>
        /// radioButton1 to radioButton3 stand for Settings.JahrVollWoche, JahrWoche and Woche, in
        /// both Init and the save method.
        /// </summary>
        RadioGroup radioGroupBelegenGruppe;
        RadioButton radioButton1;
        RadioButton radioButton2;
        RadioButton radioButton3;

        Spinner spinnerBeginnDerWoche;
        Spinner spinnerSprache;

        CheckBox checkBoxEMail;
        CheckBox checkBoxNullen;
        CheckBox checkBoxNullenBarcode;
        #endregion

        /// <summary>
        /// Language labels, not localized; Init and eberDatenSpeichern match these exact strings to
        /// the codes "default", "de-DE" and "en-GB", so changing an entry here needs the same
        /// change in both switches.
        /// </summary>
        String[] sprachen = { "Automatisch", "Deutsch", "English" };


        protected override void OnCreate(Bundle bundle)
        {
            // Must come before SetContentView; Android refuses window features once content has
            // been set.
            RequestWindowFeature(WindowFeatures.NoTitle);
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.layout_setting);
            // Views are looked up first because the handler, the labels and Init all use the
            // fields; Init comes last so both spinners already have adapters when SetSelection is
            // called.
            elementeDefinieren();
            EventsSetzen();
            BeschriftungSetzen();
            Init();

        }
        /// <summary>
        /// Back leaves without calling the save method, so edits not saved with the button are
        /// dropped.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            Finish();
        }

        private void elementeDefinieren()
        {
            buttonSave = FindViewById<Button>(Resource.Id.buttonSave);

            editTextStellen = FindViewById<EditText>(Resource.Id.editTextBarcodeEberStellen);
            editTextBeginn = FindViewById<EditText>(Resource.Id.editTextBarcodeEberBeginn);
            editTextLaenge = FindViewById<EditText>(Resource.Id.editTextBarcodeEberLaenge);

            editTextRFIDStellen = FindViewById<EditText>(Resource.Id.editTextBarcodeRFIDStellen);
            editTextRFIDBeginn = FindViewById<EditText>(Resource.Id.editTextBarcodeRFIDBeginn);
            editTextRFIDLaenge = FindViewById<EditText>(Resource.Id.editTextBarcodeRFIDLaenge);

            textViewStellen = FindViewById<TextView>(Resource.Id.textViewStellen);
            textViewBeginn = FindViewById<TextView>(Resource.Id.textViewBeginn);
            textViewLaenge = FindViewById<TextView>(Resource.Id.textViewTiernrLaenge);
            textViewEber = FindViewById<TextView>(Resource.Id.textViewEber);
            textViewVornullenBarcode = FindViewById<TextView>(Resource.Id.textView34);

            textViewRFIDStellen = FindViewById<TextView>(Resource.Id.textViewRFIDStellen);
            textViewRFIDBeginn = FindViewById<TextView>(Resource.Id.textViewRFIDBeginn);
            textViewRFIDLaenge = FindViewById<TextView>(Resource.Id.textViewRFIDLaenge);
            textViewRFID = FindViewById<TextView>(Resource.Id.textViewRFID);
            textViewVornullen = FindViewById<TextView>(Resource.Id.textViewVornullen);

            textViewReport = FindViewById<TextView>(Resource.Id.textViewReport);
            textViewAnzahlTage = FindViewById<TextView>(Resource.Id.textViewAnzahlTage);
            textViewAnzahlTageTK = FindViewById<TextView>(Resource.Id.textViewAnzahlTageTK);
            textViewAnzahlTageVon = FindViewById<TextView>(Resource.Id.textViewAnzahlTageVon);
            textViewAnzahlTageBis = FindViewById<TextView>(Resource.Id.textViewAnzahlTageBis);

            editTextAnzahlTage = FindViewById<EditText>(Resource.Id.editTextAnzahlTage);
            editTextAnzahlTageTK = FindViewById<EditText>(Resource.Id.editTextAnzahlTageTK);
            editTextAnzahlTageTKBis = FindViewById<EditText>(Resource.Id.editTextAnzahlTageTKBis);

            radioGroupBelegenGruppe = FindViewById<RadioGroup>(Resource.Id.radioGroupBelegenGruppe);
            radioButton1 = FindViewById<RadioButton>(Resource.Id.radioButton1);
            radioButton2 = FindViewById<RadioButton>(Resource.Id.radioButton2);
            radioButton3 = FindViewById<RadioButton>(Resource.Id.radioButton3);

            textViewBelegen = FindViewById<TextView>(Resource.Id.textViewBelegen);
            textViewGruppe = FindViewById<TextView>(Resource.Id.textViewGruppe);
            textViewBeginnWoche = FindViewById<TextView>(Resource.Id.textViewBeginnDerWoche);
            textViewSprache = FindViewById<TextView>(Resource.Id.textViewSprache);
            textViewEmail = FindViewById<TextView>(Resource.Id.TexViewEmail);

            spinnerBeginnDerWoche = FindViewById<Spinner>(Resource.Id.spinnerBeginnDerWoche);
            // Weekday names come from the localizer in Monday-to-Sunday order; the saved value is
            // the localized name itself, not its position.
            string[] wochenTag = new string[]{
                syteVex.Model.ModelLocalize.GetString("F_Settings_Montag", ""),
                syteVex.Model.ModelLocalize.GetString("F_Settings_Dienstag", ""),
                syteVex.Model.ModelLocalize.GetString("F_Settings_Mittwoch", ""),
                syteVex.Model.ModelLocalize.GetString("F_Settings_Donnerstag", ""),
                syteVex.Model.ModelLocalize.GetString("F_Settings_Freitag", ""),
                syteVex.Model.ModelLocalize.GetString("F_Settings_Samstag", ""),
                syteVex.Model.ModelLocalize.GetString("F_Settings_Sonntag", "") };

            // spinner_item draws the closed spinner and spinner_dropdown_item each row of the open
            // list; the language spinner uses the same pair.
            ArrayAdapter<String> adapterBeginnderWoche = new ArrayAdapter<String>(this, Resource.Layout.spinner_item, wochenTag);
            adapterBeginnderWoche.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
            spinnerBeginnDerWoche.Adapter = adapterBeginnderWoche;



            spinnerSprache = FindViewById<Spinner>(Resource.Id.spinnerSprache);
            ArrayAdapter<String> adapterSprache = new ArrayAdapter<String>(this, Resource.Layout.spinner_item, sprachen);
            adapterSprache.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
            spinnerSprache.Adapter = adapterSprache;

            editTextEMail = FindViewById<EditText>(Resource.Id.editTextEMail);
            checkBoxEMail = FindViewById<CheckBox>(Resource.Id.CheckBoxEMail);
            checkBoxNullen = FindViewById<CheckBox>(Resource.Id.CheckBoxVorNullen);

            checkBoxNullenBarcode = FindViewById<CheckBox>(Resource.Id.checkBoxVornullenBarcode);
        }

        private void BeschriftungSetzen()
        {
            textViewEber.Text = Model.ModelLocalize.GetString("F_Einstellung_Eber_Barcode", "");
            textViewStellen.Text = Model.ModelLocalize.GetString("F_Einstellung_Eber_Barcode_Stellen", "");
            textViewBeginn.Text = Model.ModelLocalize.GetString("F_Einstellung_Eber_Barcode_Beginn", "");
            textViewLaenge.Text = Model.ModelLocalize.GetString("F_Einstellung_Eber_Barcode_Laenge", "");
            // This label reuses the RFID leading-zero key, so both leading-zero checkboxes get the
            // same caption.
            textViewVornullenBarcode.Text = Model.ModelLocalize.GetString("F_Einstellung_RFID_Vornullen", "");

            textViewRFID.Text = Model.ModelLocalize.GetString("F_Einstelung_RFID", "");
            textViewRFIDStellen.Text = Model.ModelLocalize.GetString("F_Einstelung_RFID_Stellen", "");
            textViewRFIDBeginn.Text = Model.ModelLocalize.GetString("F_Einstelung_RFID_Beginn", "");
            textViewRFIDLaenge.Text = Model.ModelLocalize.GetString("F_Einstelung_RFID_Laenge", "");
            textViewVornullen.Text = Model.ModelLocalize.GetString("F_Einstellung_RFID_Vornullen", "");

            textViewReport.Text = Model.ModelLocalize.GetString("F_Einstelung_Report", "");
            textViewAnzahlTage.Text = Model.ModelLocalize.GetString("F_Einstelung_Report_Anzahl_Tage", "");
            textViewAnzahlTageTK.Text = Model.ModelLocalize.GetString("F_Einstelung_Report_Anzahl_Tage_TK", "");
            textViewAnzahlTageVon.Text = Model.ModelLocalize.GetString("F_Einstelung_Report_Anzahl_Tage_TK_Von", "");
            textViewAnzahlTageBis.Text = Model.ModelLocalize.GetString("F_Einstelung_Report_Anzahl_Tage_TK_Bis", "");
            
            textViewBelegen.Text = Model.ModelLocalize.GetString("F_Einstelung_Belegen", "");
            textViewGruppe.Text = Model.ModelLocalize.GetString("F_Einstelung_Belegen_Gruppe", "");
            radioButton1.Text = Model.ModelLocalize.GetString("F_Einstelung_Belegen_Gruppe_1", "");
            radioButton2.Text = Model.ModelLocalize.GetString("F_Einstelung_Belegen_Gruppe_2", "");
            radioButton3.Text = Model.ModelLocalize.GetString("F_Einstelung_Belegen_Gruppe_3", "");

            textViewBeginnWoche.Text = Model.ModelLocalize.GetString("F_Einstelung_Belegen_Beginn_Woche", "");
            textViewSprache.Text = Model.ModelLocalize.GetString("F_Einstelung_Sprache", "");
            textViewEmail.Text = Model.ModelLocalize.GetString("F_Einstellung_Email_Benachrichtigung", "");
            buttonSave.Text = Model.ModelLocalize.GetString("F_Speichern","");
        }

        private void EventsSetzen()
        {
            // Attached once in OnCreate; each tap runs the full check-and-save pass again.
            buttonSave.Click += (e, f) =>
            {
                eberDatenSpeichern();
            };
        }

        private void Init()
        {
            // Controls start from the static Settings properties, the same ones the save method
            // updates, so they show what the last save put there.
            editTextBeginn.Text = Settings.BarcodeEberBeginn.ToString();
            editTextLaenge.Text = Settings.BarcodeEberTiernrLaenge.ToString();
            editTextStellen.Text = Settings.BarcodeEberStelligkeit.ToString();

            editTextRFIDStellen.Text = Settings.RFIDStellen.ToString();
            editTextRFIDBeginn.Text = Settings.RFIDBeginn.ToString();
            editTextRFIDLaenge.Text = Settings.RFIDLaenge.ToString();
            editTextAnzahlTage.Text = Settings.AnzahlTage.ToString();
            editTextAnzahlTageTK.Text = Settings.AnzahlTageTK.ToString();
            editTextAnzahlTageTKBis.Text = Settings.AnzahlTageTKBis.ToString();

            // Each case label is a Settings constant; any other stored value, such as an empty
            // string, falls to the default and selects radioButton1, the same choice the save
            // method makes when no button is checked.
            switch(Settings.BelegenGruppe)
            {
                case Settings.JahrVollWoche:
                    radioButton1.Checked = true;
                    break;
                case Settings.JahrWoche:
                    radioButton2.Checked = true;
                    break;
                case Settings.Woche:
                    radioButton3.Checked = true;
                    break;
                default:
                    radioButton1.Checked = true;
                    break;
            }
            // ErsterWochenTag holds a weekday name as shown in the list, so the position is found
            // by its text.
            spinnerBeginnDerWoche.SetSelection(SpinnerData.getSelectedPosition(spinnerBeginnDerWoche, Settings.ErsterWochenTag));

            // Maps the stored language code back to a label; for a code outside the three cases no
            // SetSelection is called and the spinner keeps its initial position.
            switch (Settings.Sprache)
            {
                case "default": spinnerSprache.SetSelection(SpinnerData.getSelectedPosition(spinnerSprache, "Automatisch"));
                    break;
                case "de-DE" : spinnerSprache.SetSelection(SpinnerData.getSelectedPosition(spinnerSprache, "Deutsch"));
                    break;
                case "en-GB" : spinnerSprache.SetSelection(SpinnerData.getSelectedPosition(spinnerSprache, "English"));
                    break;
            }
            // Trim makes a value of only spaces count as no address: the box stays unticked and
            // the field is prefilled with Benutzername, which is saved only if the box is ticked
            // later.
            if (Settings.eMailBestaetigung.Trim().Length > 0)
            {
                checkBoxEMail.Checked = true;
                editTextEMail.Text = Settings.eMailBestaetigung;
            }
            else
            {
                checkBoxEMail.Checked = false;
                editTextEMail.Text = Settings.Benutzername;
            }

            // The flags are copied straight to the checkboxes; saving writes them back as "True"
            // or "False" text.
            if (Settings.vorNullen)
            {
                checkBoxNullen.Checked = true;
            }
            else
            {
                checkBoxNullen.Checked = false;
            };

            if (Settings.vorNullenBarcode)
            {
                checkBoxNullenBarcode.Checked = true;
            }
            else
            {
                checkBoxNullenBarcode.Checked = false;
            };
        }

        /// <summary>
        /// Called on each tap of save: after the number check below, each section is written with
        /// setSettings and then to its Settings property; the language is applied through
        /// updateLocal before the e-mail and leading-zero values, and the confirmation comes only
        /// after every write.
        /// </summary>
        private void eberDatenSpeichern()
        {
            // Nothing is stored while a barcode or RFID field holds no whole number up to 32767,
            // so the Int16 conversions below cannot fail and storage stays in step with memory.
            foreach (EditText zahlFeld in new[] { editTextStellen, editTextBeginn, editTextLaenge, editTextRFIDStellen, editTextRFIDBeginn, editTextRFIDLaenge })
            {
                // Int16.TryParse with the default style accepts blanks around the number and a
                // sign, so " 12" and "-3" pass, while "", "4.5" or "40000" stop the save; the
                // first bad field ends the method before any value is written.
                if (!Int16.TryParse(zahlFeld.Text, out _))
                {
                    // The same message is shown for every one of the six fields; it does not say
                    // which one failed.
                    MessageBox.showMessage(this, Model.ModelLocalize.GetString("F_Fehler", ""), Model.ModelLocalize.GetString("F_Farbeinstellungen_Fehlermeldung_Wertebereich_Caption", ""));
                    return;
                }
            }
            // The text is stored as typed while the property gets the parsed Int16; for " 07" the
            // stored text keeps the blank and the zero, but the property becomes 7.
            Settings.setSettings("BarcodeEberBeginn", editTextBeginn.Text);
            Settings.setSettings("BarcodeEberStelligkeit", editTextStellen.Text);
            Settings.setSettings("BarcodeEberTiernrLaenge", editTextLaenge.Text);
            Settings.BarcodeEberStelligkeit = Convert.ToInt16(editTextStellen.Text);
            Settings.BarcodeEberBeginn = Convert.ToInt16(editTextBeginn.Text);
            Settings.BarcodeEberTiernrLaenge = Convert.ToInt16(editTextLaenge.Text);

            Settings.setSettings("RFIDBeginn", editTextRFIDBeginn.Text);
            // Stored keys differ from the property names here: RFIDStellen goes under
            // RFIDStelligkeit and RFIDLaenge under RFIDTiernrLaenge.
            Settings.setSettings("RFIDStelligkeit", editTextRFIDStellen.Text);
            Settings.setSettings("RFIDTiernrLaenge", editTextRFIDLaenge.Text);
            Settings.RFIDStellen = Convert.ToInt16(editTextRFIDStellen.Text);
            Settings.RFIDBeginn = Convert.ToInt16(editTextRFIDBeginn.Text);
            Settings.RFIDLaenge = Convert.ToInt16(editTextRFIDLaenge.Text);

            // Day counts skip the number check and stay strings in both places, so any text, empty
            // included, is saved.
            Settings.setSettings("AnzahlTage", editTextAnzahlTage.Text);
            Settings.AnzahlTage = editTextAnzahlTage.Text;

            Settings.setSettings("AnzahlTageTKBis", editTextAnzahlTageTKBis.Text);
            Settings.AnzahlTageTKBis = editTextAnzahlTageTKBis.Text;
            
            Settings.setSettings("AnzahlTageTK", editTextAnzahlTageTK.Text);
            Settings.AnzahlTageTK = editTextAnzahlTageTK.Text;

            // The checked button picks the constant; the final else covers no selection and
            // matches Init's default.
            if (radioButton1.Checked)
            {
                Settings.setSettings("BelegenGruppe", Settings.JahrVollWoche);
                Settings.BelegenGruppe = Settings.JahrVollWoche;
            }
            else if(radioButton2.Checked)
            {
                Settings.setSettings("BelegenGruppe", Settings.JahrWoche);
                Settings.BelegenGruppe = Settings.JahrWoche;
            }
            else if (radioButton3.Checked)
            {
                Settings.setSettings("BelegenGruppe", Settings.Woche);
                Settings.BelegenGruppe = Settings.Woche;
            }
            else
            {
                Settings.setSettings("BelegenGruppe", Settings.JahrVollWoche);
                Settings.BelegenGruppe = Settings.JahrVollWoche;
            }

            // SelectedItem is the localized weekday name from wochenTag, so that text, not a
            // position, is stored.
            Settings.setSettings("ErsterWochenTag", spinnerBeginnDerWoche.SelectedItem.ToString());
            Settings.ErsterWochenTag = spinnerBeginnDerWoche.SelectedItem.ToString();

            // Matches the sprachen labels; if none matched, the language setting is left as it
            // was, though updateLocal still runs.
            switch (spinnerSprache.SelectedItem.ToString())
            {
                case "Automatisch":
                    Settings.setSettings("language", "default");
                    Settings.Sprache = "default";
                    break;
                case "Deutsch":
                    Settings.setSettings("language", "de-DE");
                    Settings.Sprache = "de-DE";
                    break;
                case "English":
                    Settings.setSettings("language", "en-GB");
                    Settings.Sprache = "en-GB";
                    break;
            }
            // Runs after Sprache is set so the localizer picks up the new choice; the labels on
            // this screen were set in OnCreate and are not refreshed here.
            syteVex.Model.ModelLocalize.updateLocal();

            // An unticked box saves an empty string, which Init reads as e-mail off; a ticked box
            // saves the field as typed, even if blank.
            if (checkBoxEMail.Checked)
            {
                Settings.setSettings("email", editTextEMail.Text);
                Settings.eMailBestaetigung = editTextEMail.Text;
            }
            else
            {
                Settings.setSettings("email", "");
                Settings.eMailBestaetigung = "";
            }


            Settings.setSettings("vornullen", checkBoxNullen.Checked.ToString());
            Settings.vorNullen = checkBoxNullen.Checked;


            Settings.setSettings("vornullenbarcode", checkBoxNullenBarcode.Checked.ToString());
            Settings.vorNullenBarcode = checkBoxNullenBarcode.Checked;
            
            // Reached only after every value above is written; the activity stays open.
            MessageBox.showSave(this);
        }
    }
}
