/*
 * Shows and saves the Zucht settings: the Ansicht and Feld choices, sex, Ausrichtung, the
 * ExterneTastatur and VKAuto flags, and free-text VK and age values. OnCreate binds the views and
 * fills the four spinners from ModelSettingZucht lists, attaches the save handler, sets labels and
 * loads the current Settings values into the controls last. On save each value goes into its
 * Settings property and then through setSettings, with no validation. Spinner choices are kept as
 * a position (Ansicht, Feld), a letter (Sex) or the item text (Ausrichtung), and Init reads each
 * back in the same form.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using syteVex.Model;
using syteVex.Klassen;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using SpinnerData = syteVex.Droid.Klassen.SpinnerData;

namespace syteVex.Droid
{
    [Activity(Label = "Settings_Zucht", Exported = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class Settings_Zucht : Activity
    {
        TextView textViewAnsicht;


        Spinner spinnerAnsicht;
        Spinner spinnerFeld;
        Spinner spinnerSex;
        Spinner spinnerAusrichtung;

        CheckBox checkBoxExterneTastatur;
        CheckBox checkBoxVKAuto;

        Button buttonSave;

        EditText editTextVKStart;
        EditText editTextVKLaenge;

        EditText editTextAlterStart;
        EditText editTextAlterEnde;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Views are bound before the handler, labels and Init use them; Init runs last so the
            // spinners already have adapters.
            SetContentView(Resource.Layout.layout_setting_zucht);
            elementeDefinieren();
            EventsSetzen();
            BeschriftungSetzen();
            Init();
        }
        /// <summary>
        /// Back closes the screen; only the save button writes values.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            Finish();
        }

        private void Init()
        {
            // AnsichtZucht and feldZucht hold the position saved as SelectedItemId text; an
            // ArrayAdapter's item id is its position, so "2" selects the third entry again.
            spinnerAnsicht.SetSelection(Convert.ToInt16(Settings.AnsichtZucht));
            // Boolean.Parse reads the "True"/"False" text the save handler writes, ignoring case;
            // any other text makes it throw.
            checkBoxExterneTastatur.Checked = Boolean.Parse(Settings.ExterneTastatur);
            editTextVKStart.Text = Settings.letzteVKOhrm;
            editTextVKLaenge.Text = Settings.VKLaenge;
            editTextAlterStart.Text = Settings.AlterStart;
            editTextAlterEnde.Text = Settings.AlterEnde;
            checkBoxVKAuto.Checked = Boolean.Parse(Settings.VKAuto);
            spinnerFeld.SetSelection(Convert.ToInt16(Settings.feldZucht));
            // Stored "W" selects the first sex entry and any other value the second, mirroring the
            // save handler, which writes "W" for position 0 and "M" otherwise.
            spinnerSex.SetSelection(SpinnerData.getSelectedPosition(spinnerSex,Settings.Sex == "W" ? ModelSettingZucht.spinnerSex[0] : ModelSettingZucht.spinnerSex[1]));
            // Ausrichtung is stored as the item text, so it is found by text, not by position.
            spinnerAusrichtung.SetSelection(SpinnerData.getSelectedPosition(spinnerAusrichtung, Settings.AusrichtungZucht));
        }

        private void EventsSetzen()
        {
            // Each value is set on the in-memory property first, then written with setSettings;
            // text fields are saved as typed, empty included.
            buttonSave.Click +=  (e, f) =>
            {
                Settings.AnsichtZucht = spinnerAnsicht.SelectedItemId.ToString();
                Settings.setSettings("AnsichtZucht", spinnerAnsicht.SelectedItemId.ToString());

                Settings.ExterneTastatur = checkBoxExterneTastatur.Checked.ToString();
                Settings.setSettings("ExterneTastatur", checkBoxExterneTastatur.Checked.ToString());

                Settings.feldZucht = spinnerFeld.SelectedItemId.ToString();
                Settings.setSettings("feldZucht", spinnerFeld.SelectedItemId.ToString());

                Settings.letzteVKOhrm = editTextVKStart.Text;
                Settings.setSettings("letzteVKOhrm", editTextVKStart.Text);

                Settings.VKLaenge = editTextVKLaenge.Text;
                Settings.setSettings("VKLaenge", editTextVKLaenge.Text);

                Settings.VKAuto = checkBoxVKAuto.Checked.ToString();
                Settings.setSettings("VKAuto", checkBoxVKAuto.Checked.ToString());

                Settings.AlterStart = editTextAlterStart.Text;
                Settings.setSettings("AlterStart", editTextAlterStart.Text);

                Settings.AlterEnde = editTextAlterEnde.Text;
                Settings.setSettings("AlterEnde", editTextAlterEnde.Text);

                Settings.Sex = spinnerSex.SelectedItemId.ToString() == "0" ? "W" : "M";
                Settings.setSettings("Sex", spinnerSex.SelectedItemId.ToString() == "0" ? "W" : "M");

                Settings.AusrichtungZucht = spinnerAusrichtung.SelectedItem.ToString();
                Settings.setSettings("AurichtungZucht", spinnerAusrichtung.SelectedItem.ToString());

                MessageBox.showSave(this);
            };
        }
        private void BeschriftungSetzen()
        {
            // Overwrites the text elementeDefinieren set from ModelSettingZucht.textViewAnsicht,
            // because this method runs later in OnCreate.
            textViewAnsicht.Text = ModelLocalize.GetString("F_Einstellung_Zucht_Ansicht", "");
            buttonSave.Text = ModelLocalize.GetString("F_Speichern", "");
        }
        private void elementeDefinieren()
        {
            buttonSave = FindViewById<Button>(Resource.Id.buttonSave);
            textViewAnsicht = FindViewById<TextView>(Resource.Id.textViewAnsicht);
            textViewAnsicht.SetText(ModelSettingZucht.textViewAnsicht, TextView.BufferType.Normal);
            checkBoxExterneTastatur = FindViewById<CheckBox>(Resource.Id.CheckBoxExterneTastatur);
            checkBoxVKAuto = FindViewById<CheckBox>(Resource.Id.CheckBoxVKAuto);

            spinnerAnsicht = FindViewById<Spinner>(Resource.Id.spinnerAnsicht);

            // The entry order comes from ModelSettingZucht.spinnerAnsicht; since the position is
            // stored, reordering that list changes which entry a saved value selects.
            ArrayAdapter<String> adapterAnsicht = new ArrayAdapter<String>(this, Resource.Layout.spinner_item, ModelSettingZucht.spinnerAnsicht);
            adapterAnsicht.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
            spinnerAnsicht.Adapter = adapterAnsicht;

            editTextVKLaenge = FindViewById<EditText>(Resource.Id.editTextVKLaenge);
            editTextVKStart = FindViewById<EditText>(Resource.Id.editTextVKStart);

            editTextAlterStart = FindViewById<EditText>(Resource.Id.editTextAlterStart);
            editTextAlterEnde = FindViewById<EditText>(Resource.Id.editTextAlterEnde);

            spinnerFeld = FindViewById<Spinner>(Resource.Id.spinnerFeld);
            ArrayAdapter<String> adapterFeld = new ArrayAdapter<String>(this, Resource.Layout.spinner_item, ModelSettingZucht.spinnerFeld);
            adapterFeld.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
            spinnerFeld.Adapter = adapterFeld;

            spinnerSex = FindViewById<Spinner>(Resource.Id.spinnerSex);
            // Index 0 of ModelSettingZucht.spinnerSex is the entry that stands for "W" in both
            // Init and the save handler.
            ArrayAdapter<String> adapterSex = new ArrayAdapter<String>(this, Resource.Layout.spinner_item, ModelSettingZucht.spinnerSex);
            adapterSex.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
            spinnerSex.Adapter = adapterSex;

            spinnerAusrichtung = FindViewById<Spinner>(Resource.Id.spinnerAusrichtung);
            ArrayAdapter<String> adapterAusrichtung = new ArrayAdapter<String>(this, Resource.Layout.spinner_item, ModelSettingZucht.spinnerAusrichtung);
            adapterAusrichtung.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
            spinnerAusrichtung.Adapter = adapterAusrichtung;

        }

    }
}
