/*
 * Checks the medicine-book screens by sending command strings to the host's phone, then reading
 * views and querying the farm and settings databases. Every test starts a fresh app through Start.
 * Start resets static fields of ArzneibuchActivity and Arznei, because xUnit runs all tests in one
 * process and those values would otherwise carry over from an earlier test. Saved reads the newest
 * Arznei row from both databases and fails unless they match column for column. Written, Count and
 * Sum turn spinners and query results into numbers the asserts can compare. Membership in the
 * "screens" collection makes xUnit run these tests one after another with the sow screen tests,
 * which share the same host and statics.
 */
using Android.App;
using Android.Widget;
using AndroidStandIn;
using Launcher;
using syteVex.Droid;
using Xunit;

namespace syteVex.Tests
{
    /// <summary>The medicine book (jobs J21–J24): treatments with and without animal identity, the animal list, the
    /// medicines with their receipts, the tab host the toolbar opens and the main menu's choice.</summary>
    [Collection("screens")]
    public class MedicineBookTests : ScreenTest
    {
        /// <summary>
        /// The asserts compare saved dates in dd.MM.yyyy form. The value is taken once, when the
        /// class is first used.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("dd.MM.yyyy");
        /// <summary>
        /// This gives "Para1,Para2,…,Para28" for Saved's select. Every returned array therefore has
        /// 28 entries, and index 0 is Para1. So Skip(13) starts at Para14, and Skip(2).Take(16)
        /// covers Para3 to Para18.
        /// </summary>
        static readonly string Cols = string.Join(",", Enumerable.Range(1, 28).Select(i => "Para" + i));

        /// <summary>A new start on the demo farm, then the given commands. The statics a new app process would start
        /// with are put back first (all tests share one process).</summary>
        void Demo(params string[] lines) => Start(() => { }, "tap buttonSend", lines);

        /// <summary>
        /// prepare is handed to App.Start and lets a test build its own data. The statics are
        /// cleared after the start and before any command runs. Passing null for first skips that
        /// opening command; the boar test does this because it brings its own farm instead of the
        /// demo.
        /// </summary>
        void Start(Action prepare, string first, params string[] lines)
        {
            phone = App.Start(prepare);
            // This is a chained assignment: ArzneiBeleg is set to "" and tierListe gets the same
            // empty string.
            ArzneibuchActivity.tierListe = Arznei.ArzneiBeleg = "";
            ArzneibuchActivity.mitident = false;
            Arznei.AufrufArznei = 0;
            if (first != null) phone.Do(first);
            Do(lines);
        }

        /// <summary>
        /// The named view must be a Spinner, or the cast throws. In these tests the animal-type
        /// spinner holds 3 entries with ident and 6 without, which tells the two book variants
        /// apart.
        /// </summary>
        static int Count(string spinner) => ((Spinner)Host.FindView(spinner)).Count;

        /// <summary>The treatments saved by the app: only in the settings database, as the demo's own pending one
        /// stands only in the farm database.</summary>
        static int Written() => App.Rows(App.SettingsDb, "select * from valtedor_vorgaenge where Para1 = 'Arznei'").Count;

        /// <summary>The newest treatment (Para1..Para28), the same in the farm and the settings database.</summary>
        static string[] Saved()
        {
            // The newest row is found by rowid desc. Single throws when no Arznei row exists. Null
            // columns become "", so slots that were never filled compare equal to empty strings.
            string[] Last(string db) => App.Rows(db, "select " + Cols + " from valtedor_vorgaenge where Para1 = 'Arznei' order by rowid desc limit 1")
                .Single().Select(c => c?.ToString() ?? "").ToArray();
            var farm = Last(App.FarmDb);
            // xUnit compares the two string arrays element by element, so one differing column in
            // either database fails the test.
            Assert.Equal(farm, Last(App.SettingsDb));
            return farm;
        }

        /// <summary>
        /// This reads the first column of the single result row from the farm database as a string.
        /// The stock test uses it to compute the stock it expects.
        /// </summary>
        static string Sum(string sql) => App.Rows(App.FarmDb, sql).Single()[0].ToString();

        /// <summary>
        /// Dialog choice 0 opens the book without ident. Two animals, a count, a past date, a
        /// location, a treatment, a user and a remark are entered before saving.
        /// </summary>
        [Fact]
        public void A_treatment_without_ident_with_one_medicine_is_saved_in_both_databases()
        {
            // Two days back, so the saved date cannot be mistaken for the default of today. The
            // "date" command takes yyyy-MM-dd, while the row stores dd.MM.yyyy.
            DateTime day = DateTime.Today.AddDays(-2);
            Demo("tap buttonArzneibuch", "dialog 0", "pick spinnerArzneibuchTiernummer 1", "pick spinnerArzneibuchTiernummer 2",
                "type editTextArzneibuchAnzahlTiere 4", "tap editTextArzneibuchDatum", "date " + day.ToString("yyyy-MM-dd"),
                "pick spinnerArzneibuchStandort 3", "type editTextArzneibuchStandort Bucht 4", "pick spinnerArzneibuchBehandlung 7", "pick spinnerArzneibuchBehandlung 4",
                "pick spinnerArzneibuchAnwender 2", "type editTextArzneibuchBemerkung schwer");
            Assert.Equal(6, Count("spinnerArzneibuchTierArt"));
            Assert.Equal("0", Selected("spinnerArzneibuchWartezeit"));
            Do("tap buttonArzneibuchOK");
            var r = Saved();
            // Take(1) is Para1 and Skip(2).Take(16) is Para3 to Para18, so Para2 is left out of
            // the comparison. For example, picks 1 and 2 end up as "101 102" in Para5, and Para14
            // to Para18 hold the single medicine block "OXY", "2", "", "", "".
            Assert.Equal(new[] { "Arznei", "0", day.ToString("dd.MM.yyyy"), "2", "101 102", "4", "3", "Bucht 4", "GEB", "0", "schwer", "2", "OXY", "2", "", "", "" },
                r.Take(1).Concat(r.Skip(2).Take(16)));
            // Para19 to Para28 are the second and third medicine blocks of five columns each. With
            // one medicine they stay empty.
            Assert.All(r.Skip(18), c => Assert.Equal("", c));
            // A save that succeeds shows no message and clears the animal field for the next
            // entry.
            Assert.Equal("", Message);
            Assert.Equal("", Text("editTextArzneibuchTiernummer"));
        }

        /// <summary>
        /// Dialog choice 1 is the ident variant. It offers 3 animal types and locks the count
        /// field, since the count there follows from the listed animals.
        /// </summary>
        [Fact]
        public void A_treatment_with_ident_with_three_medicines_shows_their_stock_and_saves_them()
        {
            Demo("tap buttonArzneibuch", "dialog 1", "pick spinnerArzneibuchTiernummer 1", "pick spinnerArzneibuchTiernummer 2", "pick spinnerArzneibuchBehandlung 7");
            Assert.Equal(3, Count("spinnerArzneibuchTierArt"));
            Assert.False(Host.FindView("editTextArzneibuchAnzahlTiere").Enabled);
            // The stock text is the farm's total quantity minus its total use, less the amount
            // already pending, in the form "AMX: <n>".
            string stock = Sum("select sum(Menge) - sum(Verbrauch) - 15 from valtedor_arz3 where ArzKuerzel = 'AMX'");   // 15 ml pending for sow 250
            Assert.Equal("AMX: " + stock, Text("textViewArzneibuchArznei1Bestand"));
            Do("tap buttonArzneibuchArzneien");
            Assert.Equal("MEL: Meloxicam 20 mg/ml", Selected("spinnerArznei3"));
            Assert.Equal("5", Text("editTextArznei3Bed"));   // 2,5 ml for each of 2 sows
            Do("tap buttonOK", "tap buttonArzneibuchOK");
            var r = Saved();
            // Para3 to Para13. Para3 is "1" for the ident variant, and Para6 is "2", the number of
            // listed sows.
            Assert.Equal(new[] { "1", Today, "2", "101 102", "2", "", "", "MMA", "14", "", "" }, r.Skip(2).Take(11));
            // Para14 to Para28 hold three medicine blocks of five values each: AMX 15, OXY 2 and
            // MEL 2,5. The amount is saved with a decimal comma, as typed.
            Assert.Equal(new[] { "AMX", "15", "1", "1", "", "OXY", "2", "1", "1", "", "MEL", "2,5", "1", "1", "" }, r.Skip(13));
        }

        /// <summary>
        /// Three numbers enter the list in three ways: typed and confirmed with a key, typed in
        /// part and picked from the drop-down, and scanned from the long-tap popup.
        /// </summary>
        [Fact]
        public void The_animal_list_takes_typed_picked_and_scanned_numbers_and_hands_them_back()
        {
            Demo("tap buttonArzneibuch", "dialog 1", "tap editTextArzneibuchTiernummer");
            Assert.Equal("ArzneiSauliste", phone.Current.GetType().Name);
            Do("type autoComplereteTiernr 150", "key autoComplereteTiernr", "type autoComplereteTiernr 16", "pick autoComplereteTiernr 1",
                "longtap autoComplereteTiernr", "popup PopupScanner", "scan 170");
            Assert.Equal("3", Text("textViewAnzahl"));
            // By the asserts, tapping row #110 drops the first number. That row then shows 161,
            // and only 161 and 170 go back to the book, with a count of 2.
            Do("tap #110");
            Assert.Equal("161", ((TextView)((TableRow)Host.FindView("#110")).GetChildAt(1)).Text);
            Do("back");
            Assert.Equal("ArzneibuchActivity", phone.Current.GetType().Name);
            Assert.Equal("161 170", Text("editTextArzneibuchTiernummer"));
            Assert.Equal("2", Text("editTextArzneibuchAnzahlTiere"));
            // The list screen only hands the numbers back; nothing reaches the database until the
            // book itself saves.
            Assert.Equal(0, Written());
        }

        /// <summary>
        /// The medicine screen opens from the book, and tapping the receipt field opens the receipt
        /// list for the chosen medicine, FE.
        /// </summary>
        [Fact]
        public void The_medicines_and_the_receipt_chosen_are_handed_back_and_saved()
        {
            Demo("tap buttonArzneibuch", "dialog 0", "pick spinnerArzneibuchTiernummer 1", "pick spinnerArzneibuchTiernummer 2",
                "tap buttonArzneibuchArzneien", "pick spinnerArznei1 4", "type editTextArznei1MT 1,5", "tap editTextArznei1Bel");
            Assert.Equal("ArzneiBelege", phone.Current.GetType().Name);
            var receipts = App.Rows(App.FarmDb, "select BelegNr from valtedor_arz3 where ArzKuerzel = 'FE'").Select(x => x[0].ToString()).ToList();
            // Skip(1) drops the header row, so the remaining rows should match the FE receipts in
            // the farm database one for one.
            var rows = Host.Views(Host.FindView("tableLayoutAbgabeBelege")).OfType<TableRow>().Skip(1).ToList();
            Assert.Equal(receipts.Count, rows.Count);
            string beleg = ((TextView)rows[1].GetChildAt(0)).Text;
            Assert.Contains(beleg, receipts);
            // #110 is the row the test read into beleg from rows[1], and tapping it hands that
            // receipt back to the medicine screen.
            Do("tap #110");
            Assert.Equal(beleg, Text("editTextArznei1Bel"));
            Assert.Equal("ml", Text("editTextArznei1ME"));
            Assert.False(Host.FindView("editTextArznei1ME").Enabled);
            // The amount needed is the amount per animal times the animals: 1,5 × 2 = 3. The unit
            // comes from the medicine, and its field is locked.
            Assert.Equal("3", Text("editTextArznei1Bed"));
            Do("tap buttonOK", "tap buttonArzneibuchOK");
            // Para14 to Para19: the first medicine block with the chosen receipt in Para18, then
            // an empty Para19.
            Assert.Equal(new[] { "FE", "1,5", "1", "1", beleg, "" }, Saved().Skip(13).Take(6));
        }

        /// <summary>
        /// The toolbar of the Belegen screen opens a tab host. Its first tab is the ident book (3
        /// animal types), and its second is the book without ident (6 animal types, count field
        /// enabled).
        /// </summary>
        [Fact]
        public void The_toolbar_tab_host_saves_with_ident_in_its_first_tab_and_without_in_its_second()
        {
            Demo("tap buttonBelegen", "dialog 0", "menu Arzneibuch");
            Assert.Equal("Arzneibuch", phone.Current.GetType().Name);
            Assert.Equal(3, Count("spinnerArzneibuchTierArt"));
            Do("tab tabHost1 1");
            Assert.Equal(6, Count("spinnerArzneibuchTierArt"));
            Assert.True(Host.FindView("editTextArzneibuchAnzahlTiere").Enabled);
            // Switching back to the first tab shows its own state again. A single pick of entry 3
            // leaves 103 alone in the animal field.
            Do("tab tabHost1 0", "pick spinnerArzneibuchTiernummer 3", "pick spinnerArzneibuchBehandlung 4");
            Assert.Equal(3, Count("spinnerArzneibuchTierArt"));
            Assert.Equal("103", Text("editTextArzneibuchTiernummer"));
            Do("tap buttonArzneibuchOK");
            // Para3 is "1" for the ident tab and "0" for the other, and each tab saves its own
            // animal.
            Assert.Equal(new[] { "1", Today, "2", "103" }, Saved().Skip(2).Take(4));
            Do("tab tabHost1 1", "pick spinnerArzneibuchTiernummer 4", "pick spinnerArzneibuchBehandlung 4", "tap buttonArzneibuchOK");
            Assert.Equal(new[] { "0", Today, "2", "104" }, Saved().Skip(2).Take(4));
        }

        [Fact]
        public void Without_the_EBJ_app_the_menu_offers_only_the_two_medicine_books()
        {
            Demo("tap buttonArzneibuch");
            // The main menu's choice dialog lists exactly these two items, in this order.
            Assert.Equal(new[] { "Ohne Ident", "Mit Ident" }, ((AlertDialog)Host.TopDialog).ItemTexts);
        }

        /// <summary>
        /// The farm is built in prepare rather than from the demo: codes for animal types, a unit
        /// and a route, one medicine PEN and one boar E7 on file. Passing null for first skips the
        /// demo's opening tap.
        /// </summary>
        [Fact]
        public void With_ident_a_boar_on_a_farm_of_our_own_must_be_on_file()
        {
            Start(() =>
            {
                App.Farm("12345", "Testhof", 1);
                foreach (var c in new[] { ("B_TA", 1, "Eber"), ("B_TA", 2, "Sau"), ("B_TA", 3, "Saugferkel"), ("B_08", 1, "ml"), ("B_07", 1, "i.m.") })
                    App.Sql(App.FarmDb, "insert into valtedor_Codes (Ident, Code, Text) values (@p0, @p1, @p2)", c.Item1, c.Item2, c.Item3);
                App.Sql(App.FarmDb, "insert into valtedor_arz1 (Kuerzel, Text, Wartezeit, MengenEinh, VerabrArt) values ('PEN', 'Penicillin', 5, 1, 1)");
                App.Sql(App.FarmDb, "insert into valtedor_StammEber (Eber, Herk, BesArt) values ('E7', 1, 1)");
            }, null, "tap buttonArzneibuch", "dialog 1", "pick spinnerArzneibuchTierArt 0", "tap editTextArzneibuchTiernummer",
                "type autoComplereteTiernr E7", "key autoComplereteTiernr", "type autoComplereteTiernr X9", "key autoComplereteTiernr", "back",
                "tap buttonArzneibuchArzneien", "pick spinnerArznei1 1", "type editTextArznei1MT 2", "tap buttonOK", "tap buttonArzneibuchOK");
            // X9 is not on file, so the save is refused with this message and nothing is written.
            Assert.Equal("Die Tiernummer X9 ist nicht im Datenbestand vorhanden.", Message);
            Assert.Equal(0, Written());
            // By the later asserts, tapping row #120 on the list removes X9, so the book then
            // saves E7 alone with a count of 1.
            Do("dialog OK", "tap editTextArzneibuchTiernummer", "tap #120", "back", "tap buttonArzneibuchOK");
            Assert.Equal(new[] { "1", Today, "1", "E7", "1" }, Saved().Skip(2).Take(5));
            Assert.Equal(new[] { "PEN", "2", "1", "1" }, Saved().Skip(13).Take(4));
        }

        [Fact]
        public void Saving_needs_an_animal_and_a_first_medicine()
        {
            // The animal is checked first. Only after an animal is picked does the missing first
            // medicine stop the save.
            Demo("tap buttonArzneibuch", "dialog 0", "tap buttonArzneibuchOK");
            Assert.Equal("Es wurde keine Sau ausgewählt. Bitte geben Sie eine Sauennummer ein.", Message);
            Do("dialog OK", "pick spinnerArzneibuchTiernummer 1", "tap buttonArzneibuchOK");
            Assert.Equal("Bitte wählen Sie mindestens eine Arznei aus.", Message);
            // The toolbar's Speichern item runs the same check as the OK button.
            Do("dialog OK", "menu Speichern");
            Assert.Equal("Bitte wählen Sie mindestens eine Arznei aus.", Message);
            Assert.Equal(0, Written());
        }

        [Fact]
        public void A_number_twice_or_a_list_past_50_characters_is_refused()
        {
            Demo("tap buttonArzneibuch", "dialog 0");
            // Each of picks 1 to 12 adds a three-digit number: 12 × 3 digits plus 11 spaces = 47
            // characters. Pick 13 would make 47 + 1 + 3 = 51, which is over the limit of 50, so it
            // is refused and the list stays at 47.
            for (int i = 1; i <= 13; i++) Do("pick spinnerArzneibuchTiernummer " + i);
            Assert.Equal("Die Liste der Tiernummern darf höchstens 50 Zeichen lang sein. Es können keine weiteren Tiernummern hinzugefügt werden.", Message);
            Assert.Equal(47, Text("editTextArzneibuchTiernummer").Length);
            // Picking 101 again is refused as a duplicate, both on the book and when typed on the
            // list screen, which still counts 12 numbers.
            Do("dialog OK", "pick spinnerArzneibuchTiernummer 1");
            Assert.Equal("Doppelte Tiernummer: 101 – jede Tiernummer darf nur einmal eingetragen werden.", Message);
            Do("dialog OK", "tap editTextArzneibuchTiernummer", "type autoComplereteTiernr 101", "key autoComplereteTiernr");
            Assert.Equal("Doppelte Tiernummer: 101 – jede Tiernummer darf nur einmal eingetragen werden.", Message);
            Assert.Equal("12", Text("textViewAnzahl"));
        }

        [Fact]
        public void A_chosen_text_without_its_code_stops_the_save_without_a_word()
        {
            Demo("tap buttonArzneibuch", "dialog 0");
            // The code row behind one location text is removed after the book has loaded, so that
            // text is still offered but has no code when the book saves.
            App.Sql(App.FarmDb, "delete from valtedor_Codes where Ident = 'B_ST' and Text = 'Quarantäne'");
            Do("pick spinnerArzneibuchTiernummer 1", "pick spinnerArzneibuchBehandlung 4", "pick spinnerArzneibuchStandort 6", "tap buttonArzneibuchOK");
            // The save stops with no dialog, keeps the animal field and writes nothing.
            Assert.Null(Host.TopDialog);
            Assert.Equal("101", Text("editTextArzneibuchTiernummer"));
            Assert.Equal(0, Written());
        }

        [Fact]
        public void Suckling_piglets_are_counted_as_the_live_born_of_the_listed_sows()
        {
            // Only the current litter of each sow is kept, as the code counts one production row per sow.
            Demo();
            App.Sql(App.FarmDb, "delete from valtedor_skProd where rowid not in (select min(rowid) from valtedor_skProd group by DSaID)");
            Do("tap buttonArzneibuch", "dialog 0", "pick spinnerArzneibuchTierArt 2", "pick spinnerArzneibuchTiernummer 1", "pick spinnerArzneibuchTiernummer 2");
            string[] sows = Text("editTextArzneibuchTiernummer").Split(' ');
            // Single needs exactly one production row per sow, which the delete above ensures.
            int Leb(string sau) => Convert.ToInt32(App.Rows(App.FarmDb, "select p.leb from valtedor_skProd p join valtedor_skSauen s on p.DSaID = s.DSaID where s.Sau = '" + sau + "'").Single()[0]);
            Assert.Equal(2, sows.Length);
            // For the two listed sows, the count field must equal the sum of their live-born
            // values.
            Assert.Equal((Leb(sows[0]) + Leb(sows[1])).ToString(), Text("editTextArzneibuchAnzahlTiere"));
        }

        /// <summary>
        /// On the medicine screen, 9 is typed as an amount and the receipt of row #100 is picked.
        /// </summary>
        [Fact]
        public void Back_from_the_medicines_hands_over_only_the_receipt()
        {
            Demo("tap buttonArzneibuch", "dialog 0", "pick spinnerArzneibuchTiernummer 1", "pick spinnerArzneibuchBehandlung 4",
                "tap buttonArzneibuchArzneien", "type editTextArznei1MT 9", "tap editTextArznei1Bel", "tap #100");
            string beleg = Text("editTextArznei1Bel");
            Assert.StartsWith("AB-", beleg);
            Do("back", "tap buttonArzneibuchOK");
            // After back, only the receipt is taken over: the book keeps its own "2" for the
            // medicine and drops the typed 9, and Para16 and Para17 stay empty.
            Assert.Equal(new[] { "OXY", "2", "", "", beleg }, Saved().Skip(13).Take(5));
        }
    }
}
