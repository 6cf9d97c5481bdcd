/*
 * Drives the setup screen with scripted phone commands. Values go into tabs 1 and 2, are saved,
 * and are read back from the widgets after App.Restart. The settings database is queried directly
 * to see what was or was not stored. Each test starts the app on the same farm, and the language
 * test puts German back in a finally block so the shared process is left as it was found.
 */
using Android.Widget;
using AndroidStandIn;
using Xunit;

namespace syteVex.Tests
{
    /// <summary>The general and the breeding settings, saved and read back after a restart (jobs J10, J11).</summary>
    [Collection("screens")]
    public class SettingsTests
    {
        /// <summary>
        /// Casts the view found by its id name to TextView, so one helper reads edit fields and
        /// buttons alike.
        /// </summary>
        static string Text(string id) => ((TextView)Host.FindView(id)).Text;

        [Fact]
        public void General_settings_and_the_language_are_kept_over_a_restart()
        {
            var phone = App.Start(() => App.Farm("12345", "Testhof", 0));
            phone.Do("tap buttonSetup");
            phone.Do("tab tabHost 1");
            phone.Do("type editTextAnzahlTage 40");
            phone.Do("type editTextBarcodeRFIDLaenge 6");
            phone.Do("check radioButton3");
            phone.Do("pick spinnerSprache 2");
            try
            {
                // After position 2 is picked in spinnerSprache, the confirmation comes back in
                // English, and after the restart the setup button reads English too.
                Assert.Contains("The data has been saved.", phone.Do("tap buttonSave"));

                // phone is reassigned because the restart hands back a new one; widgets are looked
                // up again through Host.
                phone = App.Restart();
                Assert.Equal("Settings", Text("buttonSetup"));
                phone.Do("tap buttonSetup");
                phone.Do("tab tabHost 1");
                Assert.Equal("40", Text("editTextAnzahlTage"));
                Assert.Equal("6", Text("editTextBarcodeRFIDLaenge"));
                Assert.True(((RadioButton)Host.FindView("radioButton3")).Checked);
                Assert.Equal(2, ((Spinner)Host.FindView("spinnerSprache")).SelectedItemPosition);
            }
            finally
            {
                // Runs even when an assert fails: the stored language, the static and the
                // localized texts are all reset to de-DE, since later tests expect German
                // messages.
                syteVex.Klassen.Settings.setSettings("language", "de-DE");
                syteVex.Klassen.Settings.Sprache = "de-DE";
                syteVex.Model.ModelLocalize.updateLocal();
            }
        }

        [Fact]
        public void A_barcode_or_RFID_field_without_a_whole_number_is_refused_and_nothing_is_stored()
        {
            var phone = App.Start(() => App.Farm("12345", "Testhof", 0));
            phone.Do("tap buttonSetup");
            phone.Do("tab tabHost 1");
            phone.Do("type editTextAnzahlTage 40");
            phone.Do("type editTextBarcodeRFIDLaenge abc");
            Assert.Contains("Ungültiger Wert", phone.Do("tap buttonSave"));
            // Neither the bad value nor the valid 40 typed with it may reach T_Einstellungen, so
            // the refusal cancels the whole save.
            Assert.Empty(App.Rows(App.SettingsDb, "select Wert from T_Einstellungen where Wert in ('abc', '40')"));
        }

        [Fact]
        public void Breeding_settings_are_kept_over_a_restart()
        {
            var phone = App.Start(() => App.Farm("12345", "Testhof", 0));
            phone.Do("tap buttonSetup");
            phone.Do("tab tabHost 2");
            phone.Do("pick spinnerAnsicht 3");
            phone.Do("pick spinnerSex 1");
            phone.Do("type editTextAlterStart 150");
            phone.Do("tap buttonSave");
            // Sorted by the joined text, so the order is alphabetical; spinnerSex position 1 is
            // stored as M and spinnerAnsicht position 3 as 3.
            Assert.Equal(new[] { "AlterStart=150", "AnsichtZucht=3", "Sex=M" },
                App.Rows(App.SettingsDb, "select Bezeichnung || '=' || Wert from T_Einstellungen where Bezeichnung in ('AnsichtZucht', 'Sex', 'AlterStart') order by 1").Select(r => r[0].ToString()));

            phone = App.Restart();
            phone.Do("tap buttonSetup");
            phone.Do("tab tabHost 2");
            Assert.Equal(3, ((Spinner)Host.FindView("spinnerAnsicht")).SelectedItemPosition);
            Assert.Equal(1, ((Spinner)Host.FindView("spinnerSex")).SelectedItemPosition);
            Assert.Equal("150", Text("editTextAlterStart"));
        }
    }
}
