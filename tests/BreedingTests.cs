using Android.App;
using Android.Widget;
using AndroidStandIn;
using Launcher;
using syteVex.Droid;
using Xunit;
using S = syteVex.Klassen.Settings;

namespace syteVex.Tests
{
    /// <summary>The breeding tests on the demo farm's young animals (jobs J30–J35): the early test, the regular test in
    /// each breeding view (0 Minimal on Zucht_Vorab, 1 Zucht_VII, 2 Zucht_BZB, 3 Zucht_LPA) and the comment screen.</summary>
    [Collection("screens")]
    public class BreedingTests : ScreenTest
    {
        /// <summary>
        /// Ids of the animal-number field: Nr in the early, minimal and BZB screens, VII in the
        /// Zucht_VII screen and Lpa in the LPA screen.
        /// </summary>
        const string Nr = "autoCompleteTextViewTierNr", VII = "Zucht_autoCompleteTextView_Ohrmarke", Lpa = "autoCompleteTextViewNr";
        /// <summary>
        /// Same dd.MM.yyyy form as the date the early test saves in Para5.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("dd.MM.yyyy");

        /// <summary>A new start on the demo farm, with the breeding settings a new app process starts with (all tests
        /// share one process), then the given commands.</summary>
        void Demo(params string[] lines)
        {
            phone = App.Start();
            // These settings are statics that outlive a test, so each start sets them back;
            // AnsichtZucht "1" makes the Zucht_VII view the default, and letzteVKOhrm "1" with
            // VKAuto "true" is why the first animal is offered sales ear tag 2.
            S.AnsichtZucht = "1"; S.Sex = "W"; S.AlterStart = "140"; S.AlterEnde = "170"; S.letzteVKOhrm = "1"; S.VKAuto = "true";
            S.feldZucht = "0"; S.ExterneTastatur = "false"; S.VKLaenge = "3"; S.SelectBoxTierArtZucht = "Managment Ohrm.";
            // Comments picked on the comment screen are held in this static; restoring it keeps
            // one test's comments out of the next.
            Zucht.Kommentar = syteVex.Model.ModelZucht.Kommentar;
            phone.Do("tap buttonSend");
            Do(lines);
        }

        /// <summary>The breeding view chosen in the settings (tab "Zucht"), back on the main menu.</summary>
        void View(int ansicht) => Do("tap buttonSetup", "tab tabHost 2", "pick spinnerAnsicht " + ansicht, "tap buttonSave", "dialog OK", "back");

        /// <summary>
        /// Presses the positive button at most five times, so the loop ends even if dialogs stay
        /// open.
        /// </summary>
        void CloseDialogs() { for (int i = 0; i < 5 && Host.OpenDialogs.Count > 0; i++) phone.Do("dialog positive"); }

        /// <summary>
        /// Texts of all open message dialogs, oldest first, without empty ones; Last() is the
        /// newest.
        /// </summary>
        static List<string> Messages => Host.OpenDialogs.OfType<AlertDialog>().Select(d => d.MessageText).Where(m => m.Length > 0).ToList();

        /// <summary>
        /// Single fails unless exactly one stock row has this internal id; the tests use it to get
        /// the date the app should show.
        /// </summary>
        static string Stock(string column, string dsa) => App.Rows(App.FarmDb, "select " + column + " from valtedor_AfETier where ETierIntern = " + dsa).Single()[0].ToString();

        /// <summary>The ElETier row of an animal in the farm database (Para1..Para46); the settings database holds the
        /// same as its newest row for the animal.</summary>
        static string[] Saved(string dsa)
        {
            // Only the first 46 columns are compared, i.e. Para1..Para46.
            List<string[]> Read(string db) => App.Rows(db, "select * from valtedor_vorgaenge where Para1 = 'ElETier' and Para3 = '" + dsa + "' order by rowid")
                .Select(r => r.Take(46).Select(c => c?.ToString() ?? "").ToArray()).ToList();
            // Each test saves a given animal once, so the farm database must hold exactly one row
            // for it.
            string[] row = Assert.Single(Read(App.FarmDb));
            // The settings database may keep more rows for the animal; only its newest must equal
            // the farm row.
            Assert.Equal(row, Read(App.SettingsDb).Last());
            return row;
        }

        /// <summary>
        /// Counts farm rows only; a count of 0 proves that a refused save wrote nothing.
        /// </summary>
        static int Count(string dsa) => App.Rows(App.FarmDb, "select * from valtedor_vorgaenge where Para1 = 'ElETier' and Para3 = '" + dsa + "'").Count;

        /// <summary>
        /// Para numbers are 1-based: Paras(row, 4, 13) returns row[3] and row[12].
        /// </summary>
        static string[] Paras(string[] row, params int[] nrs) => nrs.Select(n => row[n - 1]).ToArray();

        /// <summary>The linear traits of the BZB and LPA screens, all inside their ranges.</summary>
        static string[] Linear(bool lpa) => (lpa ? "SP1 12,SP2 13,SP3 11,SP4 10,GD2 55,GD4 60" : "Sp1 12,Sp2 13,Sp3 11,Gd2 55")
            .Split(',').Concat("VSt 3,VFe 4,VLB 3,HSt 4,HFe 3,HKl 4,HLB 4,HKu 3,BemR 4,BemS 5,RahH 3,RahL 4".Split(','))
            .Select(f => "type editText" + f).ToArray();

        [Fact]
        public void Vorab_test_saves_the_entered_values_as_an_ElETier_row()
        {
            // Choice 0 of the dialog opens the early test, choice 1 the regular test.
            Demo("tap buttonZucht", "dialog 0");
            Assert.Equal("El-Test vorab", phone.Current.Title);
            Animal(Nr, "DE094433390002");
            // Filled from the found animal; the ear tag 2 follows the letzteVKOhrm of 1 set in
            // Demo and becomes the new letzteVKOhrm on save (checked below).
            Assert.Equal("3x4", Text("editTextKombination"));
            Assert.Equal("2", Text("editTextVKOhrmarke"));
            Do("pick spinnerZuchtTech 2", "type editTextBucht 7", "type editTextGewicht 95", "type editTextStuelp 0", "type editTextAbgesch 1", "tap buttonSave");
            Assert.Equal("Die Daten wurden gespeichert.", Messages.Last());
            // Para4 is 3 for the early test and 1 for every regular test below; Para12 and Para13
            // hold the typed pen 7 and weight 95.
            Assert.Equal(new[] { "3", Today, "2", "44333", "2", "7", "95", "7", "8", "0", "1" }, Paras(Saved("800002"), 4, 5, 6, 7, 8, 12, 13, 20, 21, 22, 23));
            Assert.Equal(new[] { "letzteTestBucht=7", "letzteVKOhrm=2" }, App.Rows(App.SettingsDb,
                "select Bezeichnung || '=' || Wert from T_Einstellungen where Bezeichnung like 'letzte%' order by 1").Select(r => r[0].ToString()));
            // After a save the button stays off until another animal is entered.
            Assert.False(Host.FindView("buttonSave").Enabled);
        }

        [Fact]
        public void Regular_test_in_the_minimal_view_refuses_an_animal_with_a_regular_test()
        {
            Demo();
            View(0);
            Do("tap buttonZucht", "dialog 1");
            Assert.Equal("El-Test regulär", phone.Current.Title);
            Animal(Nr, "DE094433390034");
            // The message carries the animal's stored RegTestDT, and the save stays off.
            Assert.Contains("Das Tier hat bereits einen El-Test: " + Stock("RegTestDT", "800034"), Messages);
            Assert.False(Host.FindView("buttonSave").Enabled);
            CloseDialogs();
            // A second animal without a regular test can still be saved in the same screen.
            Animal(Nr, "DE094433390006");
            Do("type editTextGewicht 101", "tap buttonSave");
            Assert.Equal(new[] { "1", "101" }, Paras(Saved("800006"), 4, 13));
        }

        [Fact]
        public void Regular_test_in_the_Vermehrer_view_saves_the_linear_traits_unchecked()
        {
            // No View call: Demo's AnsichtZucht "1" already opens the Vermehrer screen.
            Demo("tap buttonZucht", "dialog 1");
            Assert.Equal("El-Test Vermehrer regulär", phone.Current.Title);
            Animal(VII, "DE094433390003");
            // LBV 7 is outside the Liegebeulen range; this view saves "minimal", without range checks.
            Do("pick Zucht_spinner_Techniker 1", "type Zucht_editText_Gewicht 98", "type Zucht_editText_Speck1 12", "type Zucht_editText_Speck2 13",
                "type Zucht_editText_Speck3 11", "type Zucht_editText_VHS 3", "type Zucht_editText_LBV 7", "type Zucht_editText_HHS 4",
                "type Zucht_editText_LBH 4", "type Zucht_editText_Bemu 5", "type Zucht_editText_Rah 3", "tap Zucht_button_Save");
            Assert.Equal("Die Daten wurden gespeichert.", Messages.Last());
            // The LBV value 7 is stored as Para28 unchanged.
            Assert.Equal(new[] { "1", "1", "98", "12", "13", "11", "3", "7", "4", "4", "5", "3" },
                Paras(Saved("800003"), 4, 6, 13, 14, 15, 16, 26, 28, 29, 31, 36, 39));
        }

        [Fact]
        public void Regular_test_in_the_BZB_view_saves_all_traits_and_counts_the_animals()
        {
            Demo();
            View(2);
            Do("tap buttonZucht", "dialog 1");
            // The animal count starts at 1 and rises to 2 after the save.
            Assert.Equal("1", Text("textViewAnzahlTiere"));
            Assert.Equal("Managment Ohrm.", ((Spinner)Host.FindView("spinnerTierCodeArt")).SelectedItem.ToString());
            // With code type "Managment Ohrm." the short number 304 is resolved to the full ident
            // shown in editTextIdent.
            Animal(Nr, "304");
            Assert.Equal("DE094433390004", Text("editTextIdent"));
            Do("pick spinnerZuchtTech 3", "type editTextGewicht 102", "type editTextZitzenVdN 1", "type editTextBemerkung gut");
            Do(Linear(false));
            Do("tap buttonSave");
            Assert.Equal("Die Daten wurden gespeichert.", Messages.Last());
            Assert.Equal("2", Text("textViewAnzahlTiere"));
            // BZB has no Sp4 or Gd4 field, so Para17 and Para19 stay empty while Para18 holds Gd2
            // 55; the LPA test fills them with 10 and 60.
            Assert.Equal(new[] { "1", "3", "102", "12", "13", "11", "", "55", "", "1", "3", "4", "3", "4", "3", "4", "4", "3", "4", "5", "", "3", "4", "", "gut" },
                Paras(Saved("800004"), 4, 6, 13, 14, 15, 16, 17, 18, 19, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 45));
        }

        [Fact]
        public void Regular_test_in_the_LPA_view_saves_SP4_and_GD4()
        {
            Demo();
            View(3);
            // Code type 0 takes the full ident, which this test types.
            Do("tap buttonZucht", "dialog 1", "pick spinnerTierCodeArt 0");
            Assert.Equal("El-Test LPA regulär", phone.Current.Title);
            Animal(Lpa, "DE094433390006");
            Do("type editTextBucht 12", "type editTextGewicht 120");
            Do(Linear(true));
            Do("tap buttonSave");
            Assert.Equal("Die Daten wurden gespeichert.", Messages.Last());
            Assert.Equal(new[] { "1", "12", "120", "12", "13", "11", "10", "55", "60" }, Paras(Saved("800006"), 4, 12, 13, 14, 15, 16, 17, 18, 19));
        }

        [Fact]
        public void Comment_screen_hands_failure_reasons_and_comments_back_for_the_save()
        {
            Demo("tap buttonZucht", "dialog 1");
            Animal(VII, "DE094433390003");
            // Typing with no value empties the sales ear tag, so Para8 is saved empty.
            Do("type Zucht_editText_Gewicht 98", "type Zucht_editText_VK ", "tap Zucht_button_Kommentar");
            Assert.Equal("Zucht SauNr DE094433390003", phone.Current.Title);
            // Typing a code and pressing Enter replaces it with its text (5 → Kümmerer, 2 → langer
            // Rahmen), yet the row keeps the codes 5 and 2.
            Do("type autoCompleteTextViewAusfall1 5", "key autoCompleteTextViewAusfall1", "type autoCompleteTextViewKommentar 2", "key autoCompleteTextViewKommentar");
            Assert.Equal(new[] { "Kümmerer", "langer Rahmen" }, new[] { Text("autoCompleteTextViewAusfall1"), Text("autoCompleteTextViewKommentar") });
            Do("type editTextBemerkung ruhig", "tap buttonSave");
            // Saving on the comment screen only returns to Zucht_VII; the row is written by the
            // next tap.
            Assert.IsType<Zucht_VII>(phone.Current);
            Do("tap Zucht_button_Save");
            Assert.Equal(new[] { "", "98", "5", "", "", "2", "ruhig" }, Paras(Saved("800003"), 8, 13, 40, 41, 42, 43, 45));

            // The next animal, saved without opening the comment screen, gets none of these.
            CloseDialogs();
            Animal(VII, "DE094433390004");
            Do("type Zucht_editText_Gewicht 99", "tap Zucht_button_Save");
            // Para40, Para43 and Para45 stay empty, so the comment screen's values were used once.
            Assert.Equal(new[] { "2", "", "", "" }, Paras(Saved("800004"), 8, 40, 43, 45));
        }

        [Fact]
        public void An_animal_is_found_by_each_kind_of_ear_tag_in_its_age_window_and_without_an_earlier_test()
        {
            Demo("tap buttonZucht", "dialog 0");
            // Each row: spinnerTierCodeArt index, the number typed in that kind, and the internal
            // id whose WurfDat the screen must show.
            string[,] byType = { { "0", "DE094433390002", "800002" }, { "1", "6003", "800004" }, { "2", "305", "800005" }, { "3", "41", "800001" } };
            for (int i = 0; i < 4; i++)
            {
                Do("pick spinnerTierCodeArt " + byType[i, 0]);
                Animal(Nr, byType[i, 1]);
                Assert.Equal(Stock("WurfDat", byType[i, 2]), Text("editTextWurf"));
                Assert.True(Host.FindView("buttonSave").Enabled);
            }
            // 800001 keeps the values of its earlier test, and its daily gain comes from them.
            Assert.Equal(new[] { "104", "41", "3" }, new[] { Text("editTextGewicht"), Text("editTextVKOhrmarke"), Text("editTextBucht") });
            // Daily gain = round(weight / age × 1000); for an age of 150 days, 104 / 150 × 1000 =
            // 693.3 gives 693.
            Assert.Equal(((int)Math.Round(104.0 / int.Parse(Text("editTextAlter")) * 1000)).ToString(), Text("editTextLTZ"));

            Do("pick spinnerTierCodeArt 0");
            Animal(Nr, "DE094433390037");
            Assert.Contains("Es wurde kein Tier mit IdentNr. DE094433390037 gefunden.", Messages);
            CloseDialogs();
            Animal(Nr, "DE094433390033");
            // An earlier early test blocks the save, unlike the wrong sex below, which only warns.
            Assert.Contains("Das Tier hat bereits einen Vorab-El-Test: " + Stock("VorabTestDT", "800033"), Messages);
            Assert.False(Host.FindView("buttonSave").Enabled);
            CloseDialogs();
            Animal(Nr, "DE094433390025");
            Assert.Contains("Falsches Geschlecht! Das Tier ist männlich", Messages);
            Assert.True(Host.FindView("buttonSave").Enabled);

            // Leaving by the back key of a data field hands the early test's list on to no other screen.
            CloseDialogs();
            // Answering Ja leaves the screen, then the regular test is opened.
            Do("key editTextGewicht Back", "dialog Ja", "tap buttonZucht", "dialog 1");
            // phone.Do returns the output of the command, here the numbers offered for the partial
            // input.
            string offered = phone.Do("type " + VII + " DE09443339003");
            // 800033 has only an early test and is offered; 800034 already has a regular test and
            // is not, so this is the regular test's own list.
            Assert.Contains("DE094433390033", offered);
            Assert.DoesNotContain("DE094433390034", offered);
        }

        [Fact]
        public void Values_out_of_range_are_refused_in_the_BZB_and_the_LPA_view()
        {
            Demo();
            View(2);
            Do("tap buttonZucht", "dialog 1");
            Animal(Nr, "304");
            Do("pick spinnerZuchtTech 1");
            Do(Linear(false));
            // Closes the last message, applies the lines, taps save and returns the newest
            // message; each call fixes the previous bad field and breaks the next one.
            string Refused(params string[] lines) { CloseDialogs(); Do(lines); Do("tap buttonSave"); return Messages.Last(); }
            Assert.Equal("Grenzwert Gewicht nicht eingehalten", Refused("type editTextGewicht 59"));
            // Weight 200 passes, so the refusal now comes from Sp2 51; Sp2 50 passes in the next
            // call.
            Assert.Equal("Grenzwert Speckmaß nicht eingehalten", Refused("type editTextGewicht 200", "type editTextSp2 51"));
            Assert.Equal("Grenzwert Muskeldicke nicht eingehalten", Refused("type editTextSp2 50", "type editTextGd2 39"));
            // Gd2 99 passes, and an empty RahL makes the traits incomplete.
            Assert.Equal("Lineare Beurteilung unvollständig", Refused("type editTextGd2 99", "type editTextRahL "));
            // None of the four refusals wrote a row.
            Assert.Equal(0, Count("800004"));
            CloseDialogs();
            Do("back", "dialog Ja");

            View(3);
            Do("tap buttonZucht", "dialog 1");
            Animal(Lpa, "304");
            Do("type editTextGewicht 60");
            Do(Linear(true));
            // SP4 has no field in BZB but must be filled in LPA.
            Assert.Equal("Lineare Beurteilung unvollständig", Refused("type editTextSP4 "));
            Assert.Equal("Grenzwert Liegebeulen nicht eingehalten", Refused("type editTextSP4 4", "type editTextHLB 2"));
            Assert.Equal("Grenzwert Lineare Beurteilung nicht eingehalten", Refused("type editTextHLB 5", "type editTextBemS 6"));
            Assert.Equal(0, Count("800004"));
        }

        [Fact]
        public void A_sales_ear_tag_of_another_animal_is_refused_and_the_same_animal_may_be_tested_again()
        {
            Demo("tap buttonZucht", "dialog 0");
            Animal(Nr, "DE094433390002");
            // 41 is the sales ear tag of 800001, so this save is refused and no row is written.
            Do("type editTextVKOhrmarke 41", "type editTextGewicht 95", "tap buttonSave");
            Assert.Equal("VK-Ohrmarke bereits vorhanden!", Messages.Last());
            Assert.Equal(0, Count("800002"));

            CloseDialogs();
            Animal(Nr, "DE094433390001");
            Do("type editTextGewicht 110", "tap buttonSave");
            // 800001, which shows values of an earlier test, is saved with its own ear tag 41.
            Assert.Equal(new[] { "3", "41", "110" }, Paras(Saved("800001"), 4, 8, 13));
        }
    }
}
