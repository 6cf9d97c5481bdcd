/*
 * Checks the sow screens against the demo farm with the same command-driven host as the medicine
 * book. Demo starts a fresh app and puts back the statics of Settings, Belegen, Abferkeln and
 * Absetzen, which one shared process would otherwise carry from test to test. It then taps
 * buttonSend before running the test's own commands. Saved collects a sow's pending transactions
 * through Pending, keyed by the id Dsa gives for the sow, and leaves out SaKond rows. Leb reads a
 * sow's live-born count from the farm database. The asserts pick Para columns out of each row with
 * C# ranges, where [a..b] covers indices a to b-1, so [2..11] is Para3 to Para11.
 */
using Android.App;
using Android.Widget;
using AndroidStandIn;
using Launcher;
using syteVex.Droid;
using Xunit;

namespace syteVex.Tests
{
    /// <summary>
    /// A marker class for xUnit: every test class that joins "screens" runs one at a time with the
    /// others in that collection, never in parallel.
    /// </summary>
    [CollectionDefinition("screens")] public class ScreensCollection { }

    /// <summary>The sow screens on the demo farm (jobs J12–J17, J36): animal information and litters, Belegen,
    /// Abferkeln, Absetzen, losses/transfers/anomalies, the toolbar and the camera scan.</summary>
    [Collection("screens")]
    public class SowScreensTests : ScreenTest
    {
        /// <summary>
        /// Each of the three screens names its sow-number field differently, so the tests keep the
        /// three names here.
        /// </summary>
        const string Bel = "autoCompleteTextViewTierNr", Abf = "fAbferkeln_AutoCompleteTextViewTierNr", Abs = "AutoCompleteTextView_Tiernr";
        static readonly string Today = DateTime.Today.ToString("dd.MM.yyyy");

        /// <summary>A new start on the demo farm made by WebLogin's "Demodatenbank erstellen", then the given commands.
        /// The statics a new app process would start with are put back first (all tests share one process).</summary>
        void Demo(params string[] lines)
        {
            phone = App.Start();
            // This restores the animal-type choice to the localized text read by this key, so a
            // test that changed the choice cannot affect the next one.
            syteVex.Klassen.Settings.SelectBoxTierArt = syteVex.Model.ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_Saunummer");
            Belegen.flagRausche = false;
            Belegen.Saunr = Abferkeln.SauNr = Absetzen.Saunr = "";
            // The statics are reset before this first tap, so the demo farm and the first screen
            // already see the reset values.
            phone.Do("tap buttonSend");
            Do(lines);
        }

        /// <summary>
        /// Dsa(sau) is inserted into the SQL as text. Single requires exactly one valtedor_abf row
        /// for the sow.
        /// </summary>
        static string Leb(string sau) => App.Rows(App.FarmDb, "select leb from valtedor_abf where DSaID = " + Dsa(sau)).Single()[0].ToString();

        /// <summary>The pending transactions of a sow (Para1..Para50), the same in the farm and the settings database
        /// (the demo's own SaKond row of sow 221 stands in the farm database only).</summary>
        static List<string[]> Saved(string sau) => Pending("Para4 = '" + Dsa(sau) + "' and Para1 <> 'SaKond'");

        /// <summary>
        /// Skip(1) drops the table's header row, so the remaining rows should match the sow's
        /// litters one for one. Cell 3 of the first row must show the live-born count of litter 1,
        /// the lowest BelNr.
        /// </summary>
        [Fact]
        public void Tierinfo_shows_a_sow_with_her_litters()
        {
            Demo("tap buttonTierinfo");
            Animal("autoCompleteTextViewTierNrInfoNeu", "150");
            Assert.Equal("Tierinformation Tiernr. 150", phone.Current.Title);
            Assert.Equal("150", Text("textBoxTiernrInfoNeu"));
            Assert.Equal("belegt", Text("textBoxStatusInfoNeu"));
            Assert.Equal("DE094433303049", Text("textBoxIdentInfoNeu"));
            var litters = App.Rows(App.FarmDb, "select BelNr, leb from valtedor_skProd where DSaID = " + Dsa("150") + " order by BelNr");
            var rows = Host.Views(Host.FindView("tableLayoutWurfInfoNeu")).OfType<TableRow>().Skip(1).ToList();
            Assert.Equal(litters.Count, rows.Count);
            Assert.Equal(litters[0][1].ToString(), ((TextView)rows[0].GetChildAt(3)).Text);
        }

        [Fact]
        public void Tierinfo_finds_a_sow_by_each_id_type_and_names_an_unknown_number()
        {
            Demo("tap buttonTierinfo");
            // Each row holds a spinner position, the id typed and the sow expected. For example,
            // position 1 with "0149" finds sow 150.
            string[,] byType = { { "1", "0149", "150" }, { "2", "DE094433303003", "104" }, { "3", "7139", "240" } };
            for (int i = 0; i < 3; i++)
            {
                Do("pick tier_spinner " + byType[i, 0]);
                Animal("autoCompleteTextViewTierNrInfoNeu", byType[i, 1]);
                Assert.Equal(byType[i, 2], Text("textBoxTiernrInfoNeu"));
            }
            // Position 0 with an unknown number gives the "not found" message and leaves the last
            // sow shown, 240.
            Do("pick tier_spinner 0");
            Animal("autoCompleteTextViewTierNrInfoNeu", "999");
            Assert.Equal("Es wurde kein Tier mit SauNr. 999 gefunden.", Message);
            Assert.Equal("240", Text("textBoxTiernrInfoNeu"));
        }

        [Fact]
        public void A_litter_row_shows_its_Wurfinfo_and_comments()
        {
            Demo();
            // Litter 1 of sow 150 gets comment code '2' and a remark. The comment tab shows the
            // code's text, "schwache Rausche", and the remark as entered.
            App.Sql(App.FarmDb, "update valtedor_skProd set Belkom1 = '2', AbfBem = 'Geburt nachts' where DSaID = @p0 and BelNr = 1", int.Parse(Dsa("150")));
            Do("tap buttonTierinfo");
            Animal("autoCompleteTextViewTierNrInfoNeu", "150");
            Do("tap #100");
            Assert.Equal("WurfInfo SauNr 150", phone.Current.Title);
            var litter = App.Rows(App.FarmDb, "select leb, abg, WurfDat, AbsDat from valtedor_skProd where DSaID = " + Dsa("150") + " and BelNr = 1").Single();
            Assert.Equal("1", Text("editTextTierWurfinfoBelNr"));
            Assert.Equal(litter[0].ToString(), Text("editTextTierWurfinfoLGF"));
            Assert.Equal(litter[1].ToString(), Text("editTextTierWurfinfoAGF"));
            // The shown value is the whole days between the litter's two dates, AbsDat minus
            // WurfDat.
            Assert.Equal(((DateTime)litter[3] - (DateTime)litter[2]).Days.ToString(), Text("editTextTierWurfinfoSt"));
            Do("tab tabHost 1");
            Assert.Equal("schwache Rausche", Text("editTextBelegenKommentar1"));
            Assert.Equal("Geburt nachts", Text("editTextAbferkelnBemerkung"));
        }

        /// <summary>
        /// The first save of a round is the "1." action. After it is pending, the same sow shows
        /// "2.", so the count includes pending transactions and not only the farm data.
        /// </summary>
        [Fact]
        public void Belegen_records_a_first_and_a_second_boar_of_one_round()
        {
            Demo("tap buttonBelegen", "dialog 2");
            Animal(Bel, "284");
            Assert.Equal("1. Belegaktion", Text("textViewBelegAnzahl"));
            Do("type autoBEL_EberNr E101", "key autoBEL_EberNr", "type autoBEL_SpermaMenge 2", "type autoKom1 3", "tap buttonbelSpeichern");
            Assert.Equal("Die Daten wurden gespeichert.", Message);
            var first = Saved("284").Single();
            // Para1 and then Para3 to Para11: the sow's id in Para4, today in Para5 and the boar
            // E101 in Para6. first[28] is Para29, which holds the comment value 3 typed into
            // autoKom1.
            Assert.Equal(new[] { "Belegen", "0", Dsa("284"), Today, "E101", "1", "1", "1", "2", "" }, first[0..1].Concat(first[2..11]));
            Assert.Equal("3", first[28]);

            Do("dialog OK");
            Animal(Bel, "284");
            Assert.Equal("2. Belegaktion", Text("textViewBelegAnzahl"));
            Do("type autoBEL_EberNr E103", "key autoBEL_EberNr", "type autoBEL_SpermaMenge 1", "tap buttonbelSpeichern");
            var second = Saved("284")[1];
            // Para10 to Para16 of the second row: the second boar E103 sits one block further on,
            // with 2 in Para13 for the second action.
            Assert.Equal(new[] { "", "E103", "1", "2", "2", "1", "" }, second[9..16]);
        }

        [Fact]
        public void Belegen_filters_offer_all_open_sows_the_gilts_or_the_weaned_sows()
        {
            Demo();
            // The local function opens Belegen with the given filter and reads the sow field's
            // drop-down. The two backs leave the screen, so the next call starts again from the
            // main screen.
            string[] Offered(int filter)
            {
                Do("tap buttonBelegen", "dialog " + filter, "tap " + Bel);
                string[] items = ((AutoCompleteTextView)Host.FindView(Bel)).DropDownItems.ToArray();
                Do("back", "back");
                return items;
            }
            string[] alle = Offered(0), zucht = Offered(1), alt = Offered(2);
            // Filter 0 offers the open sows, among them 101, 284 and 501. Sow 240 is absent
            // because she is nursing, as the refusal test shows, and 901 is absent as well.
            Assert.Subset(alle.ToHashSet(), new HashSet<string> { "101", "284", "501" });
            Assert.DoesNotContain("240", alle);
            Assert.DoesNotContain("901", alle);
            // Filter 1 offers exactly 501 to 512, which is Enumerable.Range(501, 12). Both lists
            // are sorted first, because only the set of sows is compared and not their order.
            Assert.Equal(Enumerable.Range(501, 12).Select(n => n.ToString()).OrderBy(n => n), zucht.OrderBy(n => n));
            Assert.Contains("284", alt);
            Assert.DoesNotContain("101", alt);
            Assert.DoesNotContain("501", alt);
        }

        /// <summary>
        /// The camera is reached by a long tap and a popup item, and the scan command supplies the
        /// text the camera would read.
        /// </summary>
        [Fact]
        public void Belegen_takes_sow_and_boar_from_the_camera_and_finds_the_boar_by_its_tube_barcode()
        {
            Demo("tap buttonBelegen", "dialog 0", "longtap " + Bel, "popup action_scanner", "scan 284");
            Assert.Equal("284", Text(Bel));
            Do("longtap autoBEL_EberNr", "popup action_scanner", "scan 0040231125041501");
            Assert.Equal("402311", Text("autoBEL_EberNr"));
            Assert.Equal("Besamungsstation Nord", Selected("spinnerBesStat"));
            Do("type autoBEL_SpermaMenge 1", "tap buttonbelSpeichern");
            var r = Saved("284").Single();
            // Para6 to Para10 hold the boar found from the tube code and its data. Para33 to
            // Para38 start with the tube code itself, as scanned.
            Assert.Equal(new[] { "402311", "2", "1", "1", "1" }, r[5..10]);
            Assert.Equal(new[] { "0040231125041501", "", "", "10", "0", "0" }, r[32..38]);
        }

        /// <summary>
        /// Each refusal locks the boar field or the save button. The single Belegen row asserted at
        /// the end shows that none of the refusals wrote anything.
        /// </summary>
        [Fact]
        public void Belegen_refuses_an_unknown_sow_a_nursing_sow_and_a_fourth_boar()
        {
            Demo("tap buttonBelegen", "dialog 0");
            Animal(Bel, "999");
            Assert.Equal("Es wurde kein Tier mit SauNr. 999 gefunden.", Message);
            Assert.False(Enabled("autoBEL_EberNr"));
            Do("dialog OK");
            Animal(Bel, "240");
            Assert.Equal("Die Sau ist ferkelführend. Für diese Sau ist hier keine Eingabe möglich.", Message);
            Assert.False(Enabled("autoBEL_EberNr"));
            Do("dialog OK");
            // Sow 259 is nursing too, but her pending Absetzen lets Belegen accept her, so the
            // boar field is enabled.
            Animal(Bel, "259");   // nursing, but her Absetzen is pending
            Assert.True(Enabled("autoBEL_EberNr"));
            Animal(Bel, "102");
            Assert.Equal("Für diese Sau sind bereits drei Belegungen erfasst. Weitere Belegungen sind nicht möglich.", Message);
            // With three boars on file, the field shows the third one and the save button stays
            // off.
            Assert.Equal(App.Rows(App.FarmDb, "select Eber3Nr from valtedor_bel where DSaID = " + Dsa("102")).Single()[0], Text("autoBEL_EberNr"));
            Assert.False(Enabled("buttonbelSpeichern"));
            Assert.Single(App.Rows(App.FarmDb, "select * from valtedor_vorgaenge where Para1 = 'Belegen'"));
        }

        [Fact]
        public void Belegen_saves_a_boar_only_with_Herkunft_Besamungsart_and_Anzahl()
        {
            Demo();
            // A farm boar EBX is added to the settings with an empty Besamungsart, so picking it
            // must stop the save with that message.
            App.Sql(App.SettingsDb, "insert into T_BetriebsEber (EberBezeichnung, EberHerkunft, EberBesamungsart, Speicherdatum) values ('EBX', '1', '', '01.12.2026 10:00:00')");
            Do("tap buttonBelegen", "dialog 0");
            Animal(Bel, "284");
            Do("type autoBEL_EberNr EBX", "key autoBEL_EberNr", "type autoBEL_SpermaMenge 1", "tap buttonbelSpeichern");
            Assert.Equal("Bitte wählen Sie die Besamungsart aus.", Message);
            Do("dialog OK");
            Animal(Bel, "284");
            Do("type autoBEL_EberNr X99", "key autoBEL_EberNr", "tap buttonbelSpeichern");
            // The unknown boar X99 gets the station "KB-Eber ungeprüft". The save then asks for
            // the boar's Herkunft before it asks for the count.
            Assert.Equal("KB-Eber ungeprüft", Selected("spinnerBesStat"));
            Assert.Equal("Bitte wählen Sie die Herkunft des Ebers aus.", Message);
            Do("dialog OK", "pick spinnerBEL_EberHerkunft 2", "type autoBEL_SpermaMenge", "tap buttonbelSpeichern");
            Assert.Equal("Bitte geben Sie die Anzahl der Portionen ein.", Message);
            Assert.Empty(Saved("284"));

            Do("dialog OK", "type autoBEL_SpermaMenge 1", "tap buttonbelSpeichern");
            Assert.Equal(new[] { "X99", "9", "1", "2", "1" }, Saved("284").Single()[5..10]);
            // Saving X99 also stores it as a farm boar with the Herkunft chosen, 2.
            Assert.Equal("2", App.Rows(App.SettingsDb, "select EberHerkunft from T_BetriebsEber where EberBezeichnung = 'X99'").Single()[0]);
        }

        /// <summary>
        /// A transfer from sow 230 to sow 240 is stored first, so the test can show that the save
        /// clears it. Losses, transfers and anomalies are each entered on the same
        /// VerlusteVersetzenAnomalien screen, opened by three buttons.
        /// </summary>
        [Fact]
        public void Abferkeln_records_a_litter_with_losses_a_transfer_to_another_sow_and_an_anomaly()
        {
            Demo();
            int sow = int.Parse(Dsa("230")), target = int.Parse(Dsa("240"));
            App.Sql(App.FarmDb, "insert into valtedor_vers (DSaID, Vers1Anz, Vers1SauIntern) values (@p0, 1, @p1)", target, sow);
            Do("tap buttonAbferkeln");
            Animal(Abf, "230");
            Do("type fAbferkeln_AutoCompleteTextViewLebend 12", "type fAbferkeln_AutoCompleteTextViewTot 1",
                "tap fAbferkeln_ButtonVerluste", "type autoCompleteTextViewAnzahl1 2", "type autoCompleteTextViewGrund1 1", "tap buttonOk",
                "tap fAbferkeln_ButtonVersetzen", "type autoCompleteTextViewAnzahl1 -1", "type autoCompleteTextViewGrund1 501", "tap buttonOk");
            // The transfer target 501 is refused because she is not nursing, and the screen stays
            // open until a valid sow, 240, is typed.
            Assert.Contains("'501' ist nicht ferkelführend", Message);
            Assert.Equal("VerlusteVersetzenAnomalien", phone.Current.GetType().Name);
            Do("dialog OK", "type autoCompleteTextViewGrund1 240", "tap buttonOk",
                "tap fAbferkeln_ButtonAnomalien", "type autoCompleteTextViewAnzahl1 1", "type autoCompleteTextViewGrund1 3", "tap buttonOk");
            // The total is live-born minus losses plus transfers: 12 − 2 + (−1) = 9.
            Assert.Equal("Ferkel gesamt: 9\nVerluste: 2\nVersetzt: -1\n", Text("fAbferkeln_TextViewLabelInfo"));
            Do("tap fAbferkeln_ButtonSave");
            Assert.Equal("Die Daten wurden gespeichert.", Message);
            var rows = Saved("230");
            // One save writes four rows in this order: Abferkeln, Verluste, Versetzen and
            // Anomalien. The Versetzen row names the target sow by her id.
            Assert.Equal(new[] { "Abferkeln", Today, "12", "1", "0" }, rows[0][0..1].Concat(rows[0][4..8]));
            Assert.Equal(new[] { "Verluste", "2", "1" }, rows[1][0..1].Concat(rows[1][4..6]));
            Assert.Equal(new[] { "Versetzen", "-1", Dsa("240") }, rows[2][0..1].Concat(rows[2][4..6]));
            Assert.Equal(new[] { "Anomalien", "1", "3" }, rows[3][0..1].Concat(rows[3][4..6]));
            // After the save, the earlier stored transfer count on sow 240 is null.
            Assert.Equal(DBNull.Value, App.Rows(App.FarmDb, "select Vers1Anz from valtedor_vers where DSaID = " + target).Single()[0]);
        }

        /// <summary>
        /// Sow 221 gets a stored loss first, so the test can check that an abortion save removes
        /// it.
        /// </summary>
        [Fact]
        public void Abferkeln_before_108_days_saves_only_an_abortion_and_after_125_days_nothing()
        {
            Demo("tap buttonAbferkeln");
            App.Sql(App.FarmDb, "insert into valtedor_verl (DSaID, Verl1Anz, Verl1Code) values (@p0, 1, 2)", Dsa("221"));
            Animal(Abf, "221");
            Do("type fAbferkeln_AutoCompleteTextViewLebend 5", "tap fAbferkeln_ButtonSave");
            // At 105 days after service, live-born piglets are refused with this message.
            Assert.Contains("erst 105 Tage vergangen", Message);
            Assert.EndsWith("keine lebend geborenen Ferkel eingetragen werden.", Message);
            // With 0 live-born and one loss, the save asks whether the litter is an abortion, and
            // "Ja" saves it.
            Do("dialog OK", "type fAbferkeln_AutoCompleteTextViewLebend 0",
                "tap fAbferkeln_ButtonVerluste", "type autoCompleteTextViewAnzahl1 1", "type autoCompleteTextViewGrund1 2", "tap buttonOk", "tap fAbferkeln_ButtonSave");
            Assert.StartsWith("Der Wurf gilt als Abort. Die erfassten Verluste", Message);
            Do("dialog Ja");
            var abort = Saved("221").Single();
            // An abortion is an Abferkeln row with 0 in Para6 and 10 in Para9.
            Assert.Equal(new[] { "Abferkeln", "0", "10" }, new[] { abort[0], abort[5], abort[8] });
            Assert.Empty(App.Rows(App.FarmDb, "select * from valtedor_verl where DSaID = " + Dsa("221")));   // the stored loss goes with the list

            // At 106 days even an empty entry is saved as an abortion once confirmed. At 130 days
            // the save is refused and nothing is pending.
            Animal(Abf, "222");
            Do("tap fAbferkeln_ButtonSave");
            Assert.EndsWith("106 Tage vergangen, der Wurf gilt als Abort. Soll der Wurf als Abort gespeichert werden?", Message);
            Do("dialog Ja");
            abort = Saved("222").Single();
            Assert.Equal(new[] { "Abferkeln", "0", "10" }, new[] { abort[0], abort[5], abort[8] });

            Animal(Abf, "280");
            Do("type fAbferkeln_AutoCompleteTextViewLebend 11", "tap fAbferkeln_ButtonSave");
            Assert.Contains("Seit der Belegung sind 130 Tage vergangen. Die Sau hat vermutlich umgerauscht", Message);
            Assert.Empty(Saved("280"));
        }

        [Fact]
        public void Absetzen_records_the_weaning_and_moves_the_stored_losses_and_anomalies_into_it()
        {
            Demo("tap buttonAbsetzen");
            // The live-born field starts at the litter's live-born count minus her stored loss of
            // 1.
            Animal(Abs, "241");   // her litter has 1 loss (code 3) and 1 anomaly (code 2) stored
            string weaned = (int.Parse(Leb("241")) - 1).ToString();
            Assert.Equal(weaned, Text("autoCompleteTextView_Lebend"));
            Do("type autoCompleteTextView_Tot 6", "type autoCompleteTextView_Kommentar1 1", "tap button_save");
            Assert.Equal("Die Daten wurden gespeichert.", Message);
            var rows = Saved("241");
            Assert.Equal(new[] { "Verluste", "1", "3" }, rows[0][0..1].Concat(rows[0][4..6]));
            Assert.Equal(new[] { "Anomalien", "1", "2" }, rows[1][0..1].Concat(rows[1][4..6]));
            Assert.Equal(new[] { "Absetzen", Today, weaned, "6", "1" }, new[] { rows[2][0], rows[2][4], rows[2][5], rows[2][6], rows[2][7] });
            // The union all checks both tables at once: neither valtedor_verl nor valtedor_anom
            // may keep a row for the sow after the save.
            Assert.Empty(App.Rows(App.FarmDb, "select DSaID from valtedor_verl where DSaID = " + Dsa("241") + " union all select DSaID from valtedor_anom where DSaID = " + Dsa("241")));
        }

        [Fact]
        public void Absetzen_books_a_broken_piglet_balance_as_loss_or_transfer_only_when_asked_yes()
        {
            Demo("tap buttonAbsetzen");
            Animal(Abs, "240");
            // Three piglets fewer than live-born breaks the balance. "Nein" saves nothing, and
            // saving again with "Ja" books the 3 missing piglets as a loss with code 49 before the
            // Absetzen row.
            Do("type autoCompleteTextView_Lebend " + (int.Parse(Leb("240")) - 3), "tap button_save");
            Assert.StartsWith("Die Ferkelbilanz stimmt nicht: Es fehlen 3 Ferkel", Message);
            Do("dialog Nein");
            Assert.Empty(Saved("240"));
            Do("tap button_save", "dialog Ja");
            var rows = Saved("240");
            Assert.Equal(new[] { "Verluste", "3", "49" }, rows[0][0..1].Concat(rows[0][4..6]));
            Assert.Equal(new[] { "Absetzen", (int.Parse(Leb("240")) - 3).ToString() }, new[] { rows[1][0], rows[1][5] });

            Do("dialog OK");
            Animal(Abs, "242");
            // Two piglets more than live-born are booked as a transfer of 2 with no target sow
            // when the question is answered "Ja".
            Do("type autoCompleteTextView_Lebend " + (int.Parse(Leb("242")) + 2), "tap button_save");
            Assert.StartsWith("Die Ferkelbilanz stimmt nicht: Es wurden 2 Ferkel mehr abgesetzt", Message);
            Do("dialog Ja");
            Assert.Equal(new[] { "Versetzen", "2", "" }, Saved("242")[0][0..1].Concat(Saved("242")[0][4..6]));
        }

        [Fact]
        public void The_toolbar_clears_saves_switches_screens_and_exits()
        {
            Demo("tap buttonAbsetzen");
            Animal(Abs, "240");
            // Revert clears the screen, so the sow is entered again before the toolbar save.
            Do("menu toolbarRevert");
            Assert.Equal("", Text("autoCompleteTextView_Lebend"));
            Animal(Abs, "240");
            Do("menu toolbarSave");
            Assert.Equal("Die Daten wurden gespeichert.", Message);
            Assert.Single(Saved("240"));
            // On the Absetzen screen, selecting its own toolbar item returns false.
            Assert.False(Host.SelectMenuItem("toolbarAbsetzen"));

            Do("dialog OK", "menu toolbarBelegen");
            // Moving between screens from the toolbar replaces the current screen, so the stack
            // stays two deep with MainActivity at the bottom.
            Assert.Equal(new[] { "MainActivity", "Belegen" }, Host.Activities.Select(a => a.GetType().Name));
            Do("menu toolbarTierInfo");
            Assert.Equal(new[] { "MainActivity", "TierInfoNeu" }, Host.Activities.Select(a => a.GetType().Name));
            // On TierInfoNeu, selecting toolbarSave returns false.
            Assert.False(Host.SelectMenuItem("toolbarSave"));
            Do("menu toolbarExit");
            Assert.Equal("MainActivity", phone.Current.GetType().Name);
        }

        [Fact]
        public void A_camera_scan_fills_the_sow_field_as_typed_input_would()
        {
            Demo("tap buttonTierinfo", "longtap autoCompleteTextViewTierNrInfoNeu", "popup item1", "scan 150");
            Assert.Equal("150", Text("textBoxTiernrInfoNeu"));
            // A scan with no text leaves the field as it was, 150.
            Do("longtap autoCompleteTextViewTierNrInfoNeu", "popup item1", "scan");
            Assert.Equal("150", Text("autoCompleteTextViewTierNrInfoNeu"));
            // Each screen's long-tap popup names its scan item differently: item1, menu_barcode
            // and action_scan_barcode. A scan on each screen loads the sow as typing would: the
            // title changes and the live-born field is filled.
            Do("menu toolbarAbferkeln", "longtap " + Abf, "popup menu_barcode", "scan 230");
            Assert.Equal("Abferkeln SauNr 230", phone.Current.Title);
            Assert.True(Enabled("fAbferkeln_ButtonSave"));
            Do("menu toolbarAbsetzen", "longtap " + Abs, "popup action_scan_barcode", "scan 240");
            Assert.Equal("Absetzen SauNr 240", phone.Current.Title);
            Assert.Equal(Leb("240"), Text("autoCompleteTextView_Lebend"));
        }
    }
}
