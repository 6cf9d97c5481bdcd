/*
 * Drives the app's login screen with the phone's text commands against the server replacements,
 * then checks the settings and farm databases, the per-user server folders, the mail folder and
 * the screen. Each test registers a user with Servers.User and starts the app. Login types the
 * credentials, and most tests then tap buttonConnectionCheck and confirm its dialog before they
 * tap buttonSend. Files that a test writes into the user's ready and pending folders, or into the
 * exchange minversion file, set what the server answers. Tests that write such files remove them
 * again, or the server consumes them.
 */
using AndroidStandIn;
using Xunit;

namespace syteVex.Tests
{
    /// <summary>Data exchange on WebLogin with the server replacements, and the demo data (jobs J06–J09).</summary>
    [Collection("servers")]
    public class DataExchangeTests
    {
        /// <summary>
        /// Cuts the screen dump from the "-- dialog:" marker on, so assertions match only the
        /// dialog text. With no dialog shown, IndexOf returns -1 and Substring throws, which fails
        /// the test.
        /// </summary>
        static string Message(string screen) => screen.Substring(screen.IndexOf("-- dialog:"));

        /// <summary>
        /// Starts a fresh app and fills in only the two fields, without tapping anything, so each
        /// caller picks the next step.
        /// </summary>
        static Launcher.Phone Login(string user, string password)
        {
            var phone = App.Start();
            phone.Do("type editTextUsername " + user);
            phone.Do("type editTextPasswort " + password);
            return phone;
        }

        [Fact]
        public void Login_check_saves_credentials_the_service_accepts()
        {
            Servers.User("hof1", "geheim");
            var phone = Login("hof1", "geheim");
            Assert.Contains("korrekt und wurden gespeichert", phone.Do("tap buttonConnectionCheck"));
            var saved = App.Rows(App.SettingsDb, "select Bezeichnung, Wert from T_Einstellungen where Bezeichnung in ('Benutzername', 'Passwort') order by Bezeichnung");
            // The rows are ordered by Bezeichnung, and Benutzername sorts before Passwort, so the
            // expected values are the user first and then the password.
            Assert.Equal(new[] { "hof1", "geheim" }, saved.Select(r => r[1].ToString()));
            // After a successful check, with no farm data loaded, the send button is labelled for
            // downloading.
            Assert.Equal("Daten herunterladen", ((Android.Widget.Button)Host.FindView("buttonSend")).Text);
        }

        [Fact]
        public void Login_check_refuses_a_wrong_password_empty_fields_and_an_outdated_version()
        {
            Servers.User("hof1", "geheim");
            var phone = Login("hof1", "falsch");
            Assert.Contains("Benutzername oder Passwort ist nicht korrekt", Message(phone.Do("tap buttonConnectionCheck")));
            phone.Do("dialog OK");
            // Types an empty password to cover the empty-field case, which gets the same refusal
            // as a wrong password.
            phone.Do("type editTextPasswort ");
            Assert.Contains("Benutzername oder Passwort ist nicht korrekt", Message(phone.Do("tap buttonConnectionCheck")));
            phone.Do("dialog OK");
            string minversion = Path.Combine(Servers.Folder, "exchange", "minversion");
            // A minimum version of 2.0 is above the app's version, so the server refuses the app
            // as outdated; finally removes the file so later tests see no minimum.
            File.WriteAllText(minversion, "2.0");
            try
            {
                phone.Do("type editTextPasswort geheim");
                Assert.Contains("nicht mehr unterstützt", Message(phone.Do("tap buttonConnectionCheck")));
            }
            finally { File.Delete(minversion); }
            // None of the three refused checks stored a password.
            Assert.Empty(App.Rows(App.SettingsDb, "select Wert from T_Einstellungen where Bezeichnung = 'Passwort'"));
        }

        [Fact]
        public void Download_takes_the_ready_farm_database_and_deletes_the_server_copy()
        {
            string user = Servers.User("hof1", "geheim");
            string ready = Path.Combine(user, "ready", "valtedor_btr.sdf");
            // This start only builds a valid farm database to copy into the ready folder; Login
            // starts the app again without it.
            App.Start(() => App.Farm("12345", "Testhof", 0));
            File.Copy(App.FarmDb, ready);
            var phone = Login("hof1", "geheim");
            phone.Do("tap buttonConnectionCheck");
            phone.Do("dialog OK");
            phone.Do("tap buttonSend");
            // The title takes the farm number and name from the downloaded database.
            Assert.EndsWith("12345 Testhof", phone.Current.Title);
            Assert.False(File.Exists(ready));
        }

        [Fact]
        public void Download_is_refused_while_uploads_are_pending_and_when_none_is_ready()
        {
            string user = Servers.User("hof1", "geheim");
            // Any file in pending counts as an upload the server has not processed yet.
            File.WriteAllText(Path.Combine(user, "pending", "alt.csv"), "\"db-Mobil-Ende\"");
            var phone = Login("hof1", "geheim");
            phone.Do("tap buttonConnectionCheck");
            phone.Do("dialog OK");
            Assert.Contains("noch Vorgänge im Internet bereitstehend", Message(phone.Do("tap buttonSend")));
            phone.Do("dialog OK");
            File.Delete(Path.Combine(user, "pending", "alt.csv"));
            Assert.Contains("keine Datenbank bereit", Message(phone.Do("tap buttonSend")));
            // Both refusals leave the app on the login screen.
            Assert.Equal("WebLogin", phone.Current.GetType().Name);
        }

        [Fact]
        public void Upload_sends_the_events_as_csv_mails_the_farm_copies_the_csv_and_removes_the_farm_data()
        {
            string user = Servers.User("hof1", "geheim");
            var phone = App.Start(() => App.Farm("12345", "Testhof", 0));
            // Formatted exactly as the event is later expected in the CSV.
            string ts = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
            App.Sql(App.FarmDb, "insert into valtedor_vorgaenge (Para1, Para2, Para3, Para4, Para5, Para6) values ('TK_Kontrolle', @p0, '0', '101', '14.12.2026', '1')", ts);
            // A matching row in the settings database lets the test check that the upload flags it
            // as transferred.
            App.Sql(App.SettingsDb, "insert into valtedor_vorgaenge (Para1, Para2, Para3, Para4) values ('TK_Kontrolle', @p0, '0', '101')", ts);
            phone.Do("tap buttonSetup");
            phone.Do("tab tabHost 1");
            // Tab 1 of setup turns on mailing with the address; the save must be confirmed before
            // returning to tab 0.
            phone.Do("check CheckBoxEMail");
            phone.Do("type editTextEMail buero@mail.example");
            phone.Do("tap buttonSave");
            phone.Do("dialog OK");
            phone.Do("tab tabHost 0");
            phone.Do("type editTextUsername hof1");
            phone.Do("type editTextPasswort geheim");
            phone.Do("tap buttonConnectionCheck");
            phone.Do("dialog OK");
            // Counting mails first lets the test see exactly one new mail after the upload.
            int mails = Servers.Mails().Length;
            phone.Do("tap buttonSend");

            // Single also checks that the upload left exactly one file in pending.
            string csv = File.ReadAllText(Directory.GetFiles(Path.Combine(user, "pending")).Single());
            Assert.Contains("\"Betrieb\",\"12345\",\"Testhof\"", csv);
            Assert.Contains("\"TK_Kontrolle\",\"" + ts + "\",\"0\",\"101\",\"14.12.2026\",\"1\"", csv);
            Assert.Equal(mails + 1, Servers.Mails().Length);
            Assert.Contains("buero@mail.example", File.ReadAllText(Servers.Mails().OrderBy(f => f).Last()));
            // The backup copy must match the uploaded CSV byte for byte.
            Assert.Equal(csv, File.ReadAllText(Directory.GetFiles(App.Backup, "valtedor_vorgaenge_*.csv").Single()));
            Assert.Empty(App.Rows(App.FarmDb, "select * from valtedor_vorgaenge"));
            Assert.Equal(1L, App.Rows(App.SettingsDb, "select uebertragen from valtedor_vorgaenge").Single()[0]);
            // After the upload the farm data is removed, so the title shows no farm.
            Assert.Contains("Kein Betrieb", phone.Current.Title);
        }

        [Fact]
        public void Demo_data_makes_the_demo_farm_and_enables_the_main_menu()
        {
            var phone = App.Start();
            // Tapping send without logging in loads the demo farm instead of downloading.
            phone.Do("tap buttonSend");
            Assert.Equal("MainActivity", phone.Current.GetType().Name);
            Assert.EndsWith("44333 Demobetrieb", phone.Current.Title);
            Assert.True(Host.FindView("buttonBelegen").Enabled);
            Assert.True(Host.FindView("buttonZucht").IsShown);
            Assert.True(Host.FindView("buttonSauKond").IsShown);
        }
    }
}
