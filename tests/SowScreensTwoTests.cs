/*
 * Scripts the sow screens on a freshly created demo farm and checks their effect in three places:
 * the widgets, the pending transactions read through Saved, and the farm tables. Every test calls
 * Demo first, which starts the app, resets the statics the screens keep between activities and
 * creates the demo database before running the test's commands. The list helpers find table rows
 * by id among the shown views, so sow sets expected from SQL can be compared with what the screen
 * lists. Several tests follow a screen into the activity it opens by checking Host.Activities and
 * the window title.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidStandIn;
using Launcher;
using syteVex.Droid;
using Xunit;

namespace syteVex.Tests
{
    /// <summary>The sow screens on the demo farm (jobs J18–J20, J25–J29): TK single and list, Rauschekontrolle,
    /// Sauenkondition, Sau-Abgang, transponders of sows and piglets, and the report.</summary>
    [Collection("screens")]
    public class SowScreensTwoTests : ScreenTest
    {
        /// <summary>
        /// The sow-number fields have different ids per screen, AbgNr differing from Nr only by its
        /// capital first letter, so each test passes Animal the id of its own screen.
        /// </summary>
        const string Nr = "autoCompleteTextViewTierNr", AbgNr = "AutoCompleteTextViewTierNr", Kond = "autoComplete_TierNr", Stored = "Die Daten wurden gespeichert.",
            Belegt = "Die Sau ist belegt. Für diese Sau ist hier keine Eingabe möglich.";
        /// <summary>
        /// Yesterday is derived from Today, so both rest on one reading of the clock.
        /// </summary>
        static readonly DateTime Today = DateTime.Today, Yesterday = Today.AddDays(-1);
        /// <summary>
        /// De is the dd.MM.yyyy form the screens show and the stored rows hold; Iso is the
        /// yyyy-MM-dd form the date command is given.
        /// </summary>
        static string De(DateTime d) => d.ToString("dd.MM.yyyy");
        static string Iso(DateTime d) => d.ToString("yyyy-MM-dd");

        /// <summary>A new start on the demo farm ("Demodatenbank erstellen"), then the commands; the statics a new app
        /// process starts with are put back first (all tests share one process).</summary>
        void Demo(params string[] lines)
        {
            // The statics are set after App.Start and before buttonSend, so the demo farm and
            // every screen the lines open see these values rather than those a previous test left
            // in the shared process.
            phone = App.Start();
            // Sets the identification choice to the localized sow-number item, so sows are entered
            // by their number.
            syteVex.Klassen.Settings.SelectBoxTierArt = syteVex.Model.ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_Saunummer");
            syteVex.Klassen.Settings.AnzahlTage = "50";
            // These are the same bounds, 20 and 50, that the TK list test uses in its expected
            // query.
            syteVex.Klassen.Settings.AnzahlTageTK = "20";
            syteVex.Klassen.Settings.AnzahlTageTKBis = "50";
            Belegen.flagRausche = false;
            // The chained assignment empties the sow number held by each of the four screens.
            Belegen.Saunr = Abferkeln.SauNr = Absetzen.Saunr = SauAbgang.tierNr = "";
            TKListe.sauListe = new Dictionary<string, int>();
            Report.activeTab = 0;
            phone.Do("tap buttonSend");
            Do(lines);
        }

        /// <summary>
        /// CompoundButton covers check boxes and radio buttons, so one cast serves both.
        /// </summary>
        static bool Checked(string id) => ((CompoundButton)Host.FindView(id)).Checked;

        /// <summary>The pending transactions of one kind (Para1..Para50, optionally of one sow), the same in both databases.</summary>
        static List<string[]> Saved(string kind, string sau = null) =>
            Pending("Para1 = '" + kind + "'" + (sau == null ? "" : " and Para4 = '" + Dsa(sau) + "'"));

        /// <summary>
        /// Takes the first column of every farm row as text and sorts it, so it can be compared
        /// with a sorted list read off the screen.
        /// </summary>
        static List<string> Sows(string sql) => App.Rows(App.FarmDb, sql).Select(r => r[0].ToString()).OrderBy(s => s).ToList();

        /// <summary>The rows of the report or TK list on the screen: sow number and row view.</summary>
        List<(string Sau, View Row)> ListRows(string rowId, string sauId) => Host.Views(phone.Current.ContentView)
            .Where(v => v.IsShown && v.Id == Host.IdOf(rowId))
            .Select(r => (((TextView)r.FindViewById(Host.IdOf(sauId))).Text, r)).ToList();

        [Fact]
        public void TK_single_saves_the_result_of_a_sow_for_the_check_date()
        {
            Demo("tap buttonTK", "dialog 0");
            Animal(Nr, "150");
            Do("date " + Iso(Yesterday), "check checkBoxFraglich", "tap buttonSave");
            Assert.Equal(Stored, Message);
            // The slice takes row items 2 to 5: "0", the sow, the check date and the result code,
            // which is 2 for questionable.
            Assert.Equal(new[] { "TK_Kontrolle", "0", Dsa("150"), De(Yesterday), "2" }, Saved("TK_Kontrolle", "150").Single()[2..6].Prepend("TK_Kontrolle"));
            // The save button is disabled once the result is stored.
            Assert.False(Enabled("buttonSave"));
        }

        [Fact]
        public void TK_single_codes_positive_questionable_negative_one_choice_per_sow_and_day()
        {
            Demo("tap buttonTK", "dialog 0");
            Animal(Nr, "133");   // checked positive today
            Assert.True(Checked("checkBoxPositiv"));
            // Changing the date to yesterday clears the box, since the positive result belongs to
            // today.
            Do("date " + Iso(Yesterday));
            Assert.False(Checked("checkBoxPositiv"));
            Do("tap buttonSave");
            Assert.Equal("Bitte wählen Sie ein Ergebnis aus (positiv, fraglich oder negativ).", Message);
            // Each row is sow, first box, second box and expected code; the second box wins, so
            // 104 stores 1 (positive), 141 stores 2 (questionable) and 150 stores 3 (negative).
            string[,] sows = { { "104", "checkBoxNegativ", "checkBoxPositiv", "1" }, { "141", "checkBoxPositiv", "checkBoxFraglich", "2" }, { "150", "checkBoxFraglich", "checkBoxNegativ", "3" } };
            for (int i = 0; i < 3; i++)
            {
                // Dismisses the previous message before the next lookup.
                Do("dialog OK");
                Animal(Nr, sows[i, 0]);
                Do("dialog OK", "check " + sows[i, 1], "check " + sows[i, 2]);   // the second box unticks the first
                Assert.False(Checked(sows[i, 1]));
                Do("tap buttonOk");
                Assert.Equal(sows[i, 3], Saved("TK_Kontrolle", sows[i, 0]).Single()[5]);
            }
            Do("dialog OK");
            Animal(Nr, "133");
            Do("date " + Iso(Today), "check checkBoxNegativ", "tap buttonSave");   // replaces today's result (the delete runs on the farm database)
            // Exactly one row remains for 133, and its Para6 is 3, the negative code.
            Assert.Equal("3", App.Rows(App.FarmDb, "select Para6 from valtedor_vorgaenge where Para1 = 'TK_Kontrolle' and Para4 = '" + Dsa("133") + "'").Single()[0]);
        }

        [Fact]
        public void TK_list_saves_the_answers_of_the_sows_due_for_the_chosen_date()
        {
            Demo("tap buttonTK", "dialog 1", "date " + Iso(Yesterday));
            // The expected sows are those belegt with StatTag from 20 to 50, the same bounds Demo
            // sets in AnzahlTageTK and AnzahlTageTKBis.
            Assert.Equal(Sows("select Sau from valtedor_skSauen where Status = 'belegt' and StatTag between 20 and 50"),
                ListRows("tablerow1", "textViewSauNr").Select(r => r.Sau).OrderBy(s => s));
            // Box ids are #1, #2 or #3 followed by the sow's Dsa number; for 141, ticking #2 after
            // #1 leaves only #2, so 141 stores 2 and 150 stores 3.
            Do("tap #3" + Dsa("150"), "tap #1" + Dsa("141"), "tap #2" + Dsa("141"), "tap buttonOK");
            Assert.Equal(Stored, Message);
            Assert.Equal(new[] { De(Yesterday), "3" }, Saved("TK_Kontrolle", "150").Single()[4..6]);
            Assert.Equal(new[] { De(Yesterday), "2" }, Saved("TK_Kontrolle", "141").Single()[4..6]);
            Do("dialog OK", "tap #2" + Dsa("141"), "tap buttonOK");   // unticking the stored answer deletes it
            // After the untick, no TK_Kontrolle row of 141 is left in the farm table.
            Assert.Empty(App.Rows(App.FarmDb, "select * from valtedor_vorgaenge where Para1 = 'TK_Kontrolle' and Para4 = '" + Dsa("141") + "'"));
        }

        [Fact]
        public void TK_list_shows_the_answers_stored_for_the_chosen_date_and_rebuilds_on_a_new_date()
        {
            Demo("tap buttonTK", "dialog 1", "date " + Iso(Today));
            int rows = ListRows("tablerow1", "textViewSauNr").Count;
            // 133 has today's positive result, so its #1 box starts ticked.
            Assert.True(Checked("#1" + Dsa("133")));
            Do("tap editTextDatum", "date " + Iso(Yesterday));
            Assert.Equal(rows + 1, Host.Views(Host.FindView("tableLayoutListe")).OfType<TableRow>().Count());   // rows and one header
            // On yesterday's list the same sow shows no answer, because the list was rebuilt for
            // the new date.
            Assert.False(Checked("#1" + Dsa("133")));
        }

        [Fact]
        public void Rauschekontrolle_saves_a_heat_check_of_a_weaned_sow()
        {
            Demo("tap buttonRauschekontrolle");
            Animal(Nr, "284");
            Do("dialog OK", "check checkBoxDuldung", "tap buttonOk");
            Assert.Equal(Stored, Message);
            // The stored time is today at the current hour with zero minutes and seconds, so a
            // check at 14:37 stores today's date followed by 14:00:00; Duldung alone gives code 4.
            Assert.Equal(new[] { "brunst", "0", Dsa("284"), Today.AddHours(DateTime.Now.Hour).ToString("dd.MM.yyyy HH:mm:ss"), "4" },
                Saved("brunst", "284").Single()[2..6].Prepend("brunst"));
        }

        [Fact]
        public void Rauschekontrolle_codes_none_one_symptom_two_redness_three_first_ticked_wins()
        {
            Demo("tap buttonRauschekontrolle");
            // Each entry is one check: nothing ticked, then Ohne before Duldung, then Roetung
            // before Belegaktion.
            string[][] boxes = { new string[0], new[] { "checkBoxOhne", "checkBoxDuldung" }, new[] { "checkBoxRoetung", "checkBoxBelegaktion" } };
            foreach (string[] ticked in boxes)
            {
                Animal(Nr, "285");
                Do("dialog OK");
                Do(ticked.Select(b => "check " + b).Append("tap buttonOk").ToArray());
                Do("dialog OK");
            }
            // The three checks store 1, 2 and 3, while Duldung alone stores 4 and Belegaktion
            // alone 5 in the other tests, so the first ticked box decides.
            Assert.Equal(new[] { "1", "2", "3" }, Saved("brunst", "285").Select(r => r[5]));
            // The toolbar save after the last check finds no sow selected.
            Do("menu toolbarSave");
            Assert.Equal("Es wurde keine Sau ausgewählt. Bitte geben Sie eine Sauennummer ein.", Message);
        }

        [Fact]
        public void Rauschekontrolle_takes_a_served_sow_only_before_five_days_after_service()
        {
            Demo("tap buttonRauschekontrolle");
            Animal(Nr, "287");   // served 3 days ago
            // Tomorrow is four days after the service and is accepted; two days ahead, which is
            // five days after, is refused.
            Do("date " + Iso(Today.AddDays(1)));
            Assert.True(Enabled("buttonOk"));
            Do("tap editTextKontrolldatum", "date " + Iso(Today.AddDays(2)));
            Assert.Equal(Belegt, Message);
            Assert.False(Enabled("buttonOk"));
            Do("dialog OK");
            // A sow served long ago is refused as soon as she is looked up, with today's check
            // date.
            Animal(Nr, "133");   // served 28 days ago
            Assert.Equal(Belegt, Message);
            Assert.False(Enabled("buttonOk"));
        }

        [Fact]
        public void Rauschekontrolle_Belegaktion_opens_Belegen_for_the_sow()
        {
            Demo("tap buttonRauschekontrolle");
            Animal(Nr, "284");
            Do("dialog OK", "check checkBoxBelegaktion", "tap buttonOk");
            Assert.Equal("5", Saved("brunst", "284").Single()[5]);
            // The expected list runs from the main screen up, so Belegen is opened on top of
            // Rauschekontrolle.
            Assert.Equal(new[] { "MainActivity", "Rauschekontrolle", "Belegen" }, Host.Activities.Select(a => a.GetType().Name));
            Assert.Equal("Belegen SauNr 284", phone.Current.Title);
        }

        [Fact]
        public void Sauenkondition_saves_a_new_condition_record()
        {
            Demo("tap buttonSauKond");
            Animal(Kond, "102");
            Do("dialog OK", "type editTextGewicht 250.5", "type editTextBCS 4", "tap editTextSpeck1", "type editTextSpeck1 18",
                "type editTextZiLi 7", "type editTextZiRe 8", "type editTextTemperatur1 38.5", "tap saveData");
            Assert.Equal(Stored, Message);
            var r = Saved("SaKond", "102").Single();
            // Items 4 to 13 run from the date to the second temperature; fields left blank are
            // stored as empty strings, and the typed 250.5 and 38.5 are stored with a decimal
            // comma.
            Assert.Equal(new[] { De(Today), "250,5", "4", "18", "", "", "7", "8", "38,5", "" }, r[4..14]);
        }

        [Fact]
        public void Sauenkondition_updates_a_pending_record_and_shows_transferred_ones_read_only()
        {
            Demo("tap buttonSauKond");
            Animal(Kond, "102");
            Do("dialog OK", "type editTextGewicht 250", "type editTextSpeck1 18", "tap saveData", "dialog OK");
            Animal(Kond, "102");   // measured today, not yet transferred
            // The second lookup of the same sow today loads the pending record into the form.
            Assert.Equal("250", Text("editTextGewicht"));
            Do("type editTextGewicht 260", "tap saveData");
            // There is still a single row, so the save updated it rather than adding one; BCS
            // stays empty and the first fat measure keeps 18.
            Assert.Equal(new[] { De(Today), "260", "", "18" }, Saved("SaKond", "102").Single()[4..8]);

            Do("dialog OK");
            Animal(Kond, "101");   // records only in valtedor_SaKond
            // Picks the latest row by parsed SauKoDat, which the screen is expected to show.
            var last = App.Rows(App.FarmDb, "select SauKoDat, Gewicht from valtedor_SaKond where DSaID = " + Dsa("101")).MaxBy(k => DateTime.Parse(k[0].ToString()));
            Assert.Equal(new[] { last[0], last[1] }, new[] { Text("editTextDatum"), Text("editTextGewicht") });
            Assert.False(Enabled("editTextGewicht"));
            Assert.False(Enabled("saveData"));
        }

        [Fact]
        public void Sauenkondition_refuses_values_out_of_range()
        {
            Demo("tap buttonSauKond");
            Animal(Kond, "102");
            Do("dialog OK");
            // Each row holds the field, an out-of-range value and the message expected for it.
            string[,] bad = { { "editTextGewicht", "50", "ungültiger Wert für Gewicht" }, { "editTextSpeck2", "200", "ungültiger Wert für Speckmaße (2)" },
                { "editTextZiRe", "19", "ungültiger Wert für Zitzen rechts" }, { "editTextTemperatur2", "20", "ungültiger Wert für Temp. 2" } };
            for (int i = 0; i < bad.GetLength(0); i++)
            {
                Do("type " + bad[i, 0] + " " + bad[i, 1], "tap saveData");
                Assert.Equal(bad[i, 2], Message);
                // Typing without a value clears the field, so the next row is tested alone.
                Do("dialog OK", "type " + bad[i, 0]);
            }
            // With every field empty again, saving reports that no values were entered and stores
            // nothing.
            Do("tap saveData");
            Assert.Equal("Keine Werte eingegeben", Message);
            Assert.Empty(Saved("SaKond", "102"));
        }

        [Fact]
        public void SauAbgang_saves_date_reason_and_buyer()
        {
            Demo("tap buttonSau", "dialog 0");
            Animal(AbgNr, "286");
            // For sow 286 the waiting-period date shows ten days after today.
            Assert.Equal(De(Today.AddDays(10)), Text("SauAbgangTextViewWartezeitDatum"));
            Do("tap SauAbgangButtonSave");
            Assert.Equal("Bitte wählen Sie einen Abgangsgrund aus.", Message);
            // Spinner positions are stored as they are: reason 8 in item 14, buyer 1 in item 19,
            // and the chosen date in item 13.
            Do("dialog OK", "pick spinnerGrund 8", "pick spinnerAbnehmer 1", "tap SauAbgangEditTextDatum", "date " + Iso(Today.AddDays(3)), "tap SauAbgangButtonSave");
            Assert.Equal(Stored, Message);
            var r = Saved("Sau", "286").Single();
            Assert.Equal(new[] { "Sau", De(Today.AddDays(3)), "8", "1" }, new[] { r[0], r[13], r[14], r[19] });
        }

        [Fact]
        public void SauAbgang_sends_a_nursing_sow_to_Absetzen_or_locks_the_input()
        {
            Demo("tap buttonSau", "dialog 0");
            // An unknown sow number gives a not-found message and leaves save disabled.
            Animal(AbgNr, "999");
            Assert.Equal("Es wurde kein Tier mit SauNr. 999 gefunden.", Message);
            Do("dialog OK");
            Assert.False(Enabled("SauAbgangButtonSave"));
            Animal(AbgNr, "240");
            Assert.Equal("Die Sau ist noch ferkelführend und wurde nicht abgesetzt. Möchten Sie die Sau jetzt absetzen?", Message);
            Do("dialog Nein");
            Assert.False(Enabled("SauAbgangButtonSave"));
            // A nursing sow whose Absetzen entry is pending is accepted without the question.
            Animal(AbgNr, "259");   // nursing, her Absetzen is pending
            Assert.True(Enabled("SauAbgangButtonSave"));
            Animal(AbgNr, "240");
            // Answering Ja replaces the Abgang screen with Absetzen for the same sow, and nothing
            // is stored as Abgang.
            Do("dialog Ja");
            Assert.Equal(new[] { "MainActivity", "Absetzen" }, Host.Activities.Select(a => a.GetType().Name));
            Assert.Equal("Absetzen SauNr 240", phone.Current.Title);
            Assert.Empty(Saved("Sau"));
        }

        [Fact]
        public void SauTransponder_assigns_a_transponder_to_a_sow()
        {
            // Long-tapping the number field opens a popup whose scan item takes the scanned number
            // 150.
            Demo("tap buttonSau", "dialog 1", "longtap " + Nr, "popup Popupmenu_Edittext_Scan", "scan 150");
            Assert.Equal("0149", Text("editTextTransponder"));
            Do("type editTextTransponder 0999", "tap buttonSave");
            Assert.Equal(Stored, Message);
            Assert.Equal(new[] { "Sau", "0", Dsa("150"), "", "", "0999" }, Saved("Sau", "150").Single()[2..7].Prepend("Sau"));
            // The transponder is also written straight into valtedor_skSauen, not only as a
            // pending transaction.
            Assert.Equal("0999", App.Rows(App.FarmDb, "select Trp from valtedor_skSauen where Sau = '150'").Single()[0]);
        }

        [Fact]
        public void Einzeltier_assigns_a_transponder_to_a_piglet()
        {
            Demo("tap buttonSau", "dialog 2", "tap buttonSave");   // nothing looked up yet: nothing to save
            Animal(Nr, "DE0000");
            Assert.Equal("Es wurde kein Tier mit IdentNr. DE0000 gefunden.", Message);
            Do("dialog OK");
            Animal(Nr, "DE094433380001");
            // After the lookup, the form shows the piglet's transponder and its mother's name from
            // valtedor_SfETier.
            Assert.Equal("4001", Text("editTextTransponder"));
            var piglet = App.Rows(App.FarmDb, "select SauIntern, WurfDat, ETierIntern, SauName from valtedor_SfETier where IdentNr = 'DE094433380001'").Single();
            Assert.Equal(piglet[3].ToString(), Text("autoCompleteTextViewMutter"));
            Do("type editTextTransponder 4711", "tap buttonSave");
            Assert.Equal(Stored, Message);
            Do("dialog OK", "tap buttonSave");   // a second save without a new lookup writes nothing
            var r = Saved("SfETier").Single();
            // Items 3 to 5 hold the mother's internal id, the litter date as dd.MM.yyyy and the
            // piglet's internal id; items 9 to 11 hold the ear number, an empty item and the new
            // transponder.
            Assert.Equal(new[] { piglet[0].ToString(), De(DateTime.Parse(piglet[1].ToString())), piglet[2].ToString() }, r[3..6]);
            Assert.Equal(new[] { "DE094433380001", "", "4711" }, r[9..12]);
        }

        [Fact]
        public void Einzeltier_narrows_a_piglet_of_two_litters_by_mother_and_litter_date()
        {
            Demo();
            // Copies the row of piglet 900105; the next statement gives the copy, found as the
            // highest rowid, its own id and a litter date 200 days back, so mother 243 has two
            // litters.
            App.Sql(App.FarmDb, "insert into valtedor_SfETier select * from valtedor_SfETier where ETierIntern = 900105");
            App.Sql(App.FarmDb, "update valtedor_SfETier set ETierIntern = 900999, WurfDat = @p0 where rowid = (select max(rowid) from valtedor_SfETier)", Iso(Today.AddDays(-200)));
            Do("tap buttonSau", "dialog 2");
            Animal(Nr, "DE094433380012");   // litters of 232 and (twice) 243
            Assert.Equal("232", Text("autoCompleteTextViewMutter"));
            // Typing a mother with no litter and pressing the key leaves the fields as they were.
            Do("key " + Nr, "type autoCompleteTextViewMutter 999", "key " + Nr);   // no such mother: nothing changes
            Do("type autoCompleteTextViewMutter 243", "key " + Nr);
            string first = De(DateTime.Parse(App.Rows(App.FarmDb, "select WurfDat from valtedor_SfETier where ETierIntern = 900105").Single()[0].ToString()));
            Do("type autoCompleteTextViewWurfDt " + first, "key " + Nr);   // the first of the two litters of 243 in the table, not the last
            Assert.Equal(first, Text("autoCompleteTextViewWurfDt"));
            Do("type editTextTransponder 0815", "tap buttonSave");
            // The saved row points at the original piglet 900105, not at the copy.
            Assert.Equal(new[] { Dsa("243"), first, "900105" }, Saved("SfETier").Single()[3..6]);
        }

        [Fact]
        public void Report_tabs_list_the_sows_due_for_their_next_step()
        {
            Demo("tap buttonSau", "dialog 3");
            List<string> Shown() => ListRows("tableRowReport", "tvSaunr").Select(r => r.Sau).OrderBy(s => s).ToList();
            // The first tab lists the belegt sows with a StatTag of at least 50.
            Assert.Equal(Sows("select Sau from valtedor_skSauen where Status = 'belegt' and StatTag >= 50"), Shown());
            Do("tab tabHost 1");
            Assert.Equal(new[] { "284", "285", "286" }, Shown());
            Do("tab tabHost 2");
            Assert.Equal(new[] { "281", "282" }, Shown());   // 283 is a nurse sow
        }

        [Fact]
        public void Report_row_buttons_open_the_next_step_and_Abgang_with_the_sow()
        {
            Demo("tap buttonSau", "dialog 3");
            // Each press returns to Report by answering Ja to the back question, so the next press
            // starts from the report again.
            void Press(int tab, string sau, string button, string title)
            {
                Do("tab tabHost " + tab);
                ListRows("tableRowReport", "tvSaunr").Single(r => r.Sau == sau).Row.FindViewById(Host.IdOf(button)).Tap();
                // WaitIdle lets the opened activity come up before its title is read.
                Host.WaitIdle();
                Assert.Equal(title, phone.Current.Title);
                Do("back", "dialog Ja");
                Assert.Equal("Report", phone.Current.GetType().Name);
            }
            Press(0, "280", "bButtonSau", "Abferkeln SauNr 280");
            Press(1, "285", "bButtonSau", "Belegen SauNr 285");
            Press(2, "281", "bButtonSau", "Absetzen SauNr 281");
            Press(1, "284", "bButtonSauAbgang", "Abgang SauNr 284");
        }
    }
}
