/*
 * Starts the app in different states with App.Start, optionally building a farm database with
 * App.Farm from a number, a name, a data age in days and extra table names, then checks the first
 * screen, its colours and dialogs, and the options-menu actions. Enabled reads a view's enabled
 * flag through Host.FindView. The class is in the same xUnit collection as the data-exchange
 * tests, so the two never run in parallel and their mail counts stay separate.
 */
using Android.Widget;
using AndroidStandIn;
using Xunit;

namespace syteVex.Tests
{
    /// <summary>The start, the main menu and its options menu (jobs J01–J05).</summary>
    [Collection("servers")]
    public class StartTests
    {
        static bool Enabled(string id) => Host.FindView(id).Enabled;

        [Fact]
        public void Start_without_farm_data_makes_the_settings_db_opens_login_and_keeps_the_chosen_folder()
        {
            // Without a chosen folder, leaving the login screen raises a notice that leads to the
            // folder picker.
            var phone = App.Start(folderChosen: false);
            Assert.Equal("WebLogin", phone.Current.GetType().Name);
            Assert.Single(App.Rows(App.SettingsDb, "select name from sqlite_master where name = 'T_Einstellungen'"));

            string screen = phone.Do("back");
            Assert.Contains("-- dialog: Hinweis", screen);
            Assert.Contains("folder picker open", phone.Do("dialog Weiter"));
            phone.Do("folder " + App.Backup);
            // Both sides are compared as Uri, so a stored file URI and a plain path for the same
            // folder count as equal.
            Assert.Equal(new Uri(App.Backup), new Uri(App.Rows(App.SettingsDb, "select Wert from T_Einstellungen where Bezeichnung = 'StorageUri'").Single()[0].ToString()));
        }

        [Fact]
        public void Start_with_farm_data_shows_the_farm_enables_the_work_and_shows_only_the_buttons_whose_tables_exist()
        {
            // Data three days old gives a green row. The extra table valtedor_AfETier shows
            // buttonZucht, while buttonSauKond stays hidden without valtedor_SaKond.
            var phone = App.Start(() => App.Farm("12345", "Testhof", 3, "valtedor_AfETier"));
            Assert.Equal("MainActivity", phone.Current.GetType().Name);
            Assert.EndsWith("12345 Testhof", phone.Current.Title);
            Assert.True(Enabled("buttonBelegen"));
            Assert.True(Host.FindView("buttonZucht").IsShown);
            Assert.False(Host.FindView("buttonSauKond").IsShown);
            Assert.Contains("tableRow1 TableRow colour #006400", phone.Screen());
            Assert.Null(Host.TopDialog);
        }

        [Fact]
        public void Data_age_gives_a_notice_after_7_days_and_stops_the_work_after_14_days()
        {
            // Eight days is past the seven-day limit, so an orange row and a notice appear, but
            // work stays enabled.
            var phone = App.Start(() => App.Farm("12345", "Testhof", 8, "valtedor_SaKond"));
            Assert.Contains("colour #FF8800", phone.Screen());
            Assert.Equal("Hinweis", Host.TopDialog.TitleText);
            Assert.True(Enabled("buttonBelegen"));
            Assert.True(Host.FindView("buttonSauKond").IsShown);

            // Fifteen days is past fourteen, so a dark red row and an error appear. After it, work
            // buttons are disabled, but setup stays usable.
            phone = App.Start(() => App.Farm("12345", "Testhof", 15));
            Assert.Contains("colour #8B0000", phone.Screen());
            Assert.Equal("Fehler", Host.TopDialog.TitleText);
            phone.Do("dialog OK");
            Assert.False(Enabled("buttonBelegen"));
            Assert.False(Enabled("buttonTierinfo"));
            Assert.True(Enabled("buttonSetup"));
        }

        [Fact]
        public void Ueber_shows_version_build_and_data_date()
        {
            var phone = App.Start(() => App.Farm("12345", "Testhof", 3));
            string screen = phone.Do("menu muMain_Ueber");
            Assert.Contains("Version 1.0 Build 1", screen);
            // The data date is three days back, matching the age passed to App.Farm.
            Assert.Contains("Datenbestand: " + DateTime.Now.AddDays(-3).ToString("dd.MM.yyyy"), screen);
        }

        [Fact]
        public void TeamViewer_is_not_installed_so_its_store_page_is_asked_for()
        {
            var phone = App.Start(() => App.Farm("12345", "Testhof", 3));
            phone.Do("menu muMain_TeamviewerStart");
            // The helper app is not installed, so confirming the dialog asks for its store page.
            Assert.Contains("market://details?id=com.teamviewer.quicksupport.market", phone.Do("dialog positive"));
        }

        [Fact]
        public void Support_mails_the_settings_database_only_with_the_code_of_this_hour()
        {
            var phone = App.Start(() => App.Farm("12345", "Testhof", 3));
            int before = Servers.Mails().Length;
            phone.Do("menu muMain_Support");
            // The code is a yyyyMMddHH stamp of an hour long past, so it is refused and no mail is
            // sent.
            phone.Do("input 1999010100");
            Assert.Contains("Kein Zugriff", phone.Do("dialog OK"));
            phone.Do("dialog OK");
            Assert.Equal(before, Servers.Mails().Length);

            phone.Do("menu muMain_Support");
            // Only the stamp of the current hour is accepted; the mail then carries the database
            // as an attachment.
            phone.Do("input " + DateTime.Now.ToString("yyyyMMddHH"));
            phone.Do("dialog OK");
            Assert.Equal("Daten erfolgreich gesendet", AndroidHUD.AndHUD.Shared.LastText);
            string mail = File.ReadAllText(Servers.Mails().OrderBy(f => f).Last());
            Assert.Contains("datensicherung@support.example", mail);
            Assert.Contains("filename=valtedor.sdf", mail);
        }

        [Fact]
        public void Beenden_ends_the_app()
        {
            var phone = App.Start(() => App.Farm("12345", "Testhof", 3));
            phone.Do("tap buttonBeenden");
            // Tapping buttonBeenden ends the app.
            Assert.True(phone.Ended);
        }
    }
}
