/*
 * Replaces the farm's SQLite file with a generated demo farm and reports progress while it does
 * so. generateDemoDB deletes the file, lets Datenbank_Droid recreate it, then runs
 * DemoBetrieb.Erstellen. Erstellen opens one connection and one transaction and calls its fill
 * steps in a fixed order: codes and boars first, then the herd model in memory, then the rows
 * derived from that model. Every row goes through Einfuegen, which caches one parameterised INSERT
 * per table and column list and counts one step on the shared static progress counter. The herd
 * comes from a Random seeded with the farm number, while every date counts back from the day of
 * the build. When a step throws, nothing is committed and the file is deleted before the exception
 * goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Android.App;
using Android.OS;
using Mono.Data.Sqlite;
using syteVex.Model;

namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// The farm-database connection used by getData, and the demo farm 44333 "Demobetrieb" that
    /// WebLogin builds (Task.Run, progress dialog with Max = DemoSchritte).
    /// </summary>
    partial class Datenbank
    {
        /// <summary>Steps of the demo build; WebLogin sets the progress dialog's Max to this value.</summary>
        public const int DemoSchritte = 1847;
        /// <summary>
        /// Farm number of the demo. It is the Btrnr of the Betrieb row, the seed of the generator,
        /// the GebBetriebNr of the young animals and a parameter of the ElETier transaction.
        /// </summary>
        public const int DemoBtrNr = 44333;
        /// <summary>
        /// Name stored next to DemoBtrNr in valtedor_Betrieb.
        /// </summary>
        public const string DemoBtrName = "Demobetrieb";

        /// <summary>
        /// Optional table of young breeding animals. Its existence switches the Zucht button on, so it
        /// is not in the farm template but created by the demo. WurfDat is 'dd.MM.yyyy' (ModelViewZucht
        /// rebuilds an ISO date from it with SUBSTR); text columns read with Trim() default to ''.
        /// </summary>
        public const string SqlCreateAfETier =
            "CREATE TABLE IF NOT EXISTS valtedor_AfETier (" +
            "ETierIntern INTEGER, Zuchtprogramm TEXT DEFAULT '', ZuchtZusatzId TEXT DEFAULT '', MutterId TEXT DEFAULT '', " +
            "WurfDat TEXT DEFAULT '', IdentNr TEXT DEFAULT '', Irr_IdentNr TEXT DEFAULT '', ManaOhrm INTEGER, " +
            "Transponder TEXT DEFAULT '', GebBetriebNr INTEGER, Sex TEXT DEFAULT '', SexZust INTEGER DEFAULT 0, " +
            "HerkV INTEGER, HerkM INTEGER, SfAnom INTEGER DEFAULT 0, Anom INTEGER DEFAULT 0, " +
            "FlagAnomImWurf TEXT DEFAULT '', AbstUnklar TEXT DEFAULT '', ZVerw TEXT DEFAULT '', Bemerkung_DEt_1 TEXT DEFAULT '', " +
            "GebGewKg TEXT DEFAULT '', GebGewDT TEXT DEFAULT '', LZwGewKg TEXT DEFAULT '', LZwGewDT TEXT DEFAULT '', " +
            "AbsGewKg TEXT DEFAULT '', AbsGewDT TEXT DEFAULT '', EinstGewKg TEXT DEFAULT '', EinstGewDT TEXT DEFAULT '', " +
            "FlEndGewKg TEXT DEFAULT '', FlEndGewDT TEXT DEFAULT '', PrBegGewKg TEXT DEFAULT '', PrBegGewDT TEXT DEFAULT '', " +
            "PrKBGewKg TEXT DEFAULT '', PrKBGewDT TEXT DEFAULT '', PrKEGewKg TEXT DEFAULT '', PfKEGewDT TEXT DEFAULT '', " +
            "VAbgDat TEXT DEFAULT '', VAbgCode TEXT DEFAULT '', VAbnehmer TEXT DEFAULT '', " +
            "ZAbgDat TEXT DEFAULT '', ZAbgCode TEXT DEFAULT '', ZAbnehmer TEXT DEFAULT '', " +
            "RegTestDT TEXT DEFAULT '', VorabTestDT TEXT DEFAULT '', VerkOhrm TEXT DEFAULT '', " +
            "ZiLi TEXT DEFAULT '', ZiRe TEXT DEFAULT '')";

        /// <summary>
        /// Optional table of sow conditions. Its existence switches the Sauenkondition button on.
        /// SauKoDat is 'dd.MM.yyyy' (the format ModelSauKond writes and compares).
        /// </summary>
        public const string SqlCreateSaKond =
            "CREATE TABLE IF NOT EXISTS valtedor_SaKond (" +
            "DSaID INTEGER, SauKoDat TEXT, Gewicht TEXT, BCS INTEGER, Speck1 TEXT, Speck2 TEXT, Speck3 TEXT, " +
            "ZiLi INTEGER, ZiRe INTEGER, KTemperatur1 TEXT, KTemperatur2 TEXT)";

        /// <summary>
        /// A new, closed connection on the farm database; getData's adapter opens and closes it.
        /// </summary>
        public static SqliteConnection GetConnection()
        {
            // Each call builds a separate connection from connectionString. Erstellen holds one
            // such connection in its using block and disposes it at the end.
            return new SqliteConnection(connectionString);
        }

        /// <summary>
        /// Replaces the farm database by the demo farm: the file is made anew from the raw farm
        /// template, the optional tables valtedor_AfETier and valtedor_SaKond are added, and every
        /// table is filled with a herd whose dates count back from today. One progress step per
        /// inserted row; the rest of the DemoSchritte steps follow the commit, so the bar ends full.
        /// </summary>
        public static void generateDemoDB(ProgressDialog progress_dialog, Handler progress_handler)
        {
            // The shared counter starts at zero, so Schritt's cap and the final fill loop count
            // only the steps of this build.
            progress = 0;
            DemoBetrieb demo = new DemoBetrieb(progress_dialog, progress_handler);

            // GetDirectoryName gives null or an empty string when pfad has no folder part; then no
            // folder is created.
            string ordner = Path.GetDirectoryName(pfad);
            if (!string.IsNullOrEmpty(ordner) && !Directory.Exists(ordner))
                Directory.CreateDirectory(ordner);
            // An existing file is removed so the farm is built from the template rather than from
            // the previous file.
            if (File.Exists(pfad))
                File.Delete(pfad);
            // Datenbank_Droid copies the raw farm template when the file is missing.
            IDisposable vorlage = new Datenbank_Droid().GetConnectionDB();
            // The connection is opened only for the file it leaves behind, and is disposed before
            // DemoBetrieb opens its own connection.
            vorlage.Dispose();

            // Erstellen runs the whole fill in one transaction. When it throws, the transaction is
            // disposed without a commit, so none of its rows are written, and the file itself is
            // removed below.
            try
            {
                demo.Erstellen();
            }
            catch
            {
                // A half-built file would pass for a farm; without a file the app asks for data again.
                try { if (File.Exists(pfad)) File.Delete(pfad); } catch { }
                // throw; passes on the original exception with its stack trace unchanged.
                throw;
            }

            // Lists of young animals are cached per process; they belong to the old data.
            syteVex.ModelView.ModelViewZucht._Tiere.Clear();

            // Einfuegen counted one step per row. When fewer rows than DemoSchritte were written,
            // this loop adds the missing steps; surplus rows were already ignored by Schritt's
            // cap.
            while (progress < DemoSchritte)
                demo.Schritt();
        }

        /// <summary>
        /// Builds the demo farm in one transaction. All values go in as parameters.
        /// </summary>
        private sealed class DemoBetrieb
        {
            /// <summary>
            /// May be null, like handler; Schritt then only raises the counter and leaves the UI
            /// alone.
            /// </summary>
            private readonly ProgressDialog dialog;
            /// <summary>
            /// Used by updateProgress, and only together with a non-null dialog.
            /// </summary>
            private readonly Handler handler;
            /// <summary>
            /// Seeded with the farm number, so on the same runtime each build draws the same
            /// sequence and litter sizes, indices and intervals repeat. Each call to Zahl or Next
            /// takes the next number. Adding, removing or reordering any draw therefore changes
            /// every value drawn after it.
            /// </summary>
            private readonly Random zufall = new Random(DemoBtrNr);
            /// <summary>
            /// Read once, so every date of one build refers to the same day, even when the build
            /// runs past midnight.
            /// </summary>
            private readonly DateTime heute = DateTime.Today;
            /// <summary>
            /// Time of the build, written into valtedor_check and into every pending transaction.
            /// </summary>
            private readonly DateTime jetzt = DateTime.Now;
            /// <summary>
            /// Set by Erstellen's using block and used by Ausfuehren and Einfuegen, so those
            /// helpers work only while Erstellen runs.
            /// </summary>
            private SqliteConnection con;
            /// <summary>
            /// Every command is created with this transaction, so all rows stand or fall with the
            /// single commit.
            /// </summary>
            private SqliteTransaction trans;
            /// <summary>
            /// Prepared INSERT commands keyed by table and column list. Each is reused for every
            /// row with the same key and disposed after the commit.
            /// </summary>
            private readonly Dictionary<string, SqliteCommand> befehle = new Dictionary<string, SqliteCommand>();

            /// <summary>
            /// All sows in creation order. NeueSau derives DSaID and transponder from the count at
            /// creation, so the order of the NeueSau calls fixes those numbers.
            /// </summary>
            private readonly List<Sau> sauen = new List<Sau>();
            /// <summary>
            /// Boar pool for EberWahl: the five farm boars followed by eight AI boars from
            /// EberEinfuegen. It must be filled before any cycle is built, because EberWahl divides
            /// by its count.
            /// </summary>
            private readonly List<Eber> eber = new List<Eber>();
            /// <summary>
            /// Localised texts read once by Erstellen. They are stored both in the code table and
            /// in the boar pool, so the two agree.
            /// </summary>
            private string textEigenerEber, textKbUngeprueft, textBesArtKB, textBesArtNS;

            public DemoBetrieb(ProgressDialog dialog, Handler handler)
            {
                this.dialog = dialog;
                this.handler = handler;
            }

            /// <summary>One progress step, never beyond DemoSchritte.</summary>
            public void Schritt()
            {
                // Caps the counter at DemoSchritte, so extra rows neither go beyond the dialog's
                // maximum nor keep the final loop running.
                if (progress >= DemoSchritte)
                    return;
                // Without a dialog or a handler the step is only counted.
                if (dialog != null && handler != null)
                    updateProgress(dialog, handler);
                else
                    progress++;
            }

            /// <summary>
            /// Order matters. Codes and the boar pool come before the herd that picks boars from
            /// the pool, and the herd model comes before any row derived from it.
            /// WurfdatenEinfuegen changes the current litters before it writes their rows. The rows
            /// become visible only with the commit; an exception before it leaves the transaction
            /// uncommitted.
            /// </summary>
            public void Erstellen()
            {
                // Texts come first because CodesEinfuegen and EberEinfuegen write them; Lokal
                // falls back to the German text.
                textEigenerEber = Lokal("Var_BesamStation_eigener_Eber", "eigener Eber");
                textKbUngeprueft = Lokal("Var_BesamStation_KB_Eber_ungeprueft", "KB-Eber ungeprüft");
                textBesArtKB = Lokal("Var_BesArt_KB", "KB");
                textBesArtNS = Lokal("Var_BesArt_NS", "Natursprung");

                // The using statement assigns the field, so the helpers see this connection.
                using (con = GetConnection())
                {
                    con.Open();
                    // Disposing an uncommitted SqliteTransaction rolls it back, so a failure in
                    // any step below leaves no partial rows.
                    using (trans = con.BeginTransaction())
                    {
                        // IF NOT EXISTS lets a template that already holds the table pass. Both
                        // statements run inside the transaction and count no progress step.
                        Ausfuehren(SqlCreateAfETier);
                        Ausfuehren(SqlCreateSaKond);

                        // Farm rows and the data date in valtedor_check.
                        Betrieb();
                        // All code lists. Later rows store their numeric codes, such as the B_08
                        // units and B_07 routes of the medicines.
                        CodesEinfuegen();
                        // Writes both boar tables and fills the pool that HerdeAufbauen draws
                        // from.
                        EberEinfuegen();
                        // Builds sows and cycles in memory only; it writes no row.
                        HerdeAufbauen();
                        // Master rows of each sow, written before WurfdatenEinfuegen sets the
                        // losses and transfers of the current litters.
                        SauenEinfuegen();
                        // Production rows and the current-state tables. They are written after the
                        // current litters got their losses, anomalies and transfers.
                        WurfdatenEinfuegen();
                        ArzneienEinfuegen();
                        EinzeltiereEinfuegen();
                        // Needs sows with at least two litters as mothers.
                        JungtiereEinfuegen();
                        SauenkonditionEinfuegen();
                        // Looks sows up by number, so each number used there must exist in the
                        // herd built above.
                        VorgaengeEinfuegen();

                        trans.Commit();
                    }
                    // The cached commands belong to this connection and are disposed before it is
                    // closed.
                    foreach (SqliteCommand cmd in befehle.Values)
                        cmd.Dispose();
                    befehle.Clear();
                    con.Close();
                }
            }

            #region SQL helpers
            /// <summary>
            /// Runs a statement without parameters in the open transaction; it counts no progress
            /// step.
            /// </summary>
            private void Ausfuehren(string sql)
            {
                using (SqliteCommand cmd = new SqliteCommand(sql, con, trans))
                    cmd.ExecuteNonQuery();
            }

            /// <summary>Inserts one row (column names fixed here, values as parameters) and reports a step.</summary>
            private void Einfuegen(string tabelle, string spalten, params object[] werte)
            {
                // The key joins table and column list. A table written with different column
                // lists, as valtedor_verl with three or five columns, gets a separate command for
                // each list.
                string schluessel = tabelle + "|" + spalten;
                SqliteCommand cmd;
                if (!befehle.TryGetValue(schluessel, out cmd))
                {
                    // The column list goes into the SQL text as given, so only fixed strings may
                    // be passed. The split only counts the placeholders.
                    string[] namen = spalten.Split(',');
                    string[] platz = new string[namen.Length];
                    // Placeholders are positional: @p0 takes the first value, @p1 the second, and
                    // so on.
                    for (int i = 0; i < namen.Length; i++)
                        platz[i] = "@p" + i;
                    cmd = new SqliteCommand("INSERT INTO " + tabelle + " (" + spalten + ") VALUES (" + string.Join(",", platz) + ")", con, trans);
                    for (int i = 0; i < namen.Length; i++)
                        cmd.Parameters.Add(new SqliteParameter("@p" + i));
                    befehle.Add(schluessel, cmd);
                }
                // A wrong value count fails the whole build: the exception leaves Erstellen, the
                // transaction is not committed and the file is deleted.
                if (werte.Length != cmd.Parameters.Count)
                    throw new ArgumentException("Spaltenzahl passt nicht: " + tabelle);
                // null becomes DBNull.Value, so the column gets SQL NULL. The cached parameters
                // keep their last values, and each row overwrites all of them.
                for (int i = 0; i < werte.Length; i++)
                    cmd.Parameters[i].Value = werte[i] ?? DBNull.Value;
                cmd.ExecuteNonQuery();
                // One row, one progress step.
                Schritt();
            }

            /// <summary>
            /// Falls back to the given German text when the lookup throws or returns null or an
            /// empty string.
            /// </summary>
            private static string Lokal(string schluessel, string ersatz)
            {
                try
                {
                    string text = ModelLocalize.GetString(schluessel);
                    if (!string.IsNullOrEmpty(text))
                        return text;
                }
                catch (Exception)
                {
                }
                return ersatz;
            }

            /// <summary>
            /// Invariant culture keeps digits and separators independent of the device culture.
            /// Dates in the production and medicine rows take this form.
            /// </summary>
            private static string Iso(DateTime d) { return d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
            /// <summary>
            /// A missing date gives null, which Einfuegen writes as SQL NULL.
            /// </summary>
            private static object Iso(DateTime? d) { return d.HasValue ? Iso(d.Value) : null; }
            /// <summary>
            /// Dots in a custom format are literal, so day 5 of month 3 gives "05.03." followed by
            /// the four-digit year, whatever the device culture.
            /// </summary>
            private static string De(DateTime d) { return d.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture); }
            /// <summary>
            /// 24-hour time with seconds, used for time stamps.
            /// </summary>
            private static string DeZeit(DateTime d) { return d.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture); }
            /// <summary>Culture short date, the form in which the screens store typed dates.</summary>
            private static string Kurz(DateTime d) { return d.ToString("d"); }
            /// <summary>
            /// Two-digit ISO year and two-digit ISO week: week 7 of an ISO year ending in 25 gives
            /// "2507". Days at the turn of the year take the ISO year, which can differ from the
            /// calendar year.
            /// </summary>
            private static string Gruppe(DateTime d)
            {
                return (ISOWeek.GetYear(d) % 100).ToString("00") + ISOWeek.GetWeekOfYear(d).ToString("00");
            }
            /// <summary>Weights as the German data holds them, e.g. "1,4".</summary>
            private static string Komma(double wert) { return wert.ToString("0.0", CultureInfo.InvariantCulture).Replace('.', ','); }
            /// <summary>
            /// Random.Next excludes its upper bound, hence bis + 1: Zahl(4, 7) gives 4, 5, 6 or 7.
            /// </summary>
            private int Zahl(int von, int bis) { return zufall.Next(von, bis + 1); }
            #endregion

            #region Farm, codes, boars
            /// <summary>
            /// Writes three rows: the farm, a second valtedor_Betrieb row with Btrnr 1 and the name
            /// sFlag, and the data date.
            /// </summary>
            private void Betrieb()
            {
                Einfuegen("valtedor_Betrieb", "Btrnr,Name", DemoBtrNr, DemoBtrName);
                // sFlag on (1): the server checks stay as for a downloaded farm.
                Einfuegen("valtedor_Betrieb", "Btrnr,Name", 1, "sFlag");
                // Data date = now: green "Datenbestand" and no 7/14-day warning.
                Einfuegen("valtedor_check", "ts,a,b,c,d,e", DeZeit(jetzt), 0, 0, 0, 0, 0);
            }

            /// <summary>
            /// Codes are global (DSaID 0) with an empty Kenn. daCode is the short code that other
            /// tables hold in place of the number.
            /// </summary>
            private void Code(string ident, int code, string text, string daCode = "")
            {
                Einfuegen("valtedor_Codes", "DSaID,Ident,Code,Text,DaCode,Kenn", 0, ident, code, text, daCode, "");
            }

            /// <summary>
            /// Numbers the texts from 1 in the order given, so moving a text changes its code.
            /// </summary>
            private void Codes(string ident, params string[] texte)
            {
                for (int i = 0; i < texte.Length; i++)
                    Code(ident, i + 1, texte[i]);
            }

            /// <summary>
            /// Writes every code list. The numbers matter wherever other rows store them, as noted
            /// below.
            /// </summary>
            private void CodesEinfuegen()
            {
                // Comments on service (K_20), farrowing (K_30; code 10 must read "Abort") and weaning (K_40)
                Codes("K_20", "Umrauscher", "schwache Rausche", "Nachbelegung", "Ausfluss", "Sau unruhig");
                // K_30 is written code by code so the list can skip to code 10.
                Code("K_30", 1, "Geburtshilfe");
                Code("K_30", 2, "Oxytocin");
                Code("K_30", 3, "MMA");
                Code("K_30", 4, "Schwergeburt");
                Code("K_30", 5, "eingeleitet");
                Code("K_30", 6, "Milchmangel");
                Code("K_30", 10, "Abort");
                Codes("K_40", "Ferkel schwach", "Sau mager", "Gesäugeentzündung", "früh abgesetzt", "als Amme weiter");
                // Piglet losses (code 49 is the loss Absetzen books to balance the litter)
                Codes("V_01", "erdrückt", "verhungert", "lebensschwach", "Durchfall", "Missbildung", "getötet");
                // Stands apart from codes 1 to 6 just above.
                Code("V_01", 49, "Bilanzausgleich");
                // Anomalies
                Codes("A_01", "Spreizer", "Binneneber", "Nabelbruch", "Hodenbruch", "Zwitter", "Afterlosigkeit", "Stummelschwanz", "Zitzenfehler");
                // Boar stations (B_01): code 1 = own boar (Belegen uses CodeToText("1","B_01")); the entry
                // "KB boar unchecked" must be in the list so Belegen can select it.
                Code("B_01", 1, textEigenerEber, "EIG");
                // The station texts of codes 2 to 4 must match those EberEinfuegen gives its AI
                // boars. The short codes match the BesStation values in valtedor_kbeber.
                Code("B_01", 2, "Besamungsstation Nord", "BSN");
                Code("B_01", 3, "Besamungsstation Süd", "BSS");
                Code("B_01", 4, "Besamungsstation West", "BSW");
                // Code 9 leaves a gap after the stations.
                Code("B_01", 9, textKbUngeprueft, "KBU");
                // Pens, codes 1 to 8.
                Codes("B_02", "Deckzentrum 1", "Deckzentrum 2", "Wartestall A", "Wartestall B", "Abferkelabteil 1", "Abferkelabteil 2", "Abferkelabteil 3", "Jungsauenbucht");
                Codes("B_03", "Hans Müller", "Anna Schmidt", "Peter Weber", "Dr. Meyer (Tierarzt)");
                // Code 1 is insemination and code 2 natural service, the same codes the BesArt
                // column of valtedor_StammEber holds.
                Code("X_BA", 1, textBesArtKB);
                Code("X_BA", 2, textBesArtNS);
                // Origins: DaCodes are what valtedor_kbeber holds; code 0 stays out of the Belegen list
                Code("E_01", 0, "Fremdherkunft", "FH");
                // Codes 1 to 6 and their texts must stay in step with HerkText, which maps the
                // same numbers to the same texts.
                Code("E_01", 1, "Piétrain", "PI");
                Code("E_01", 2, "Duroc", "DU");
                Code("E_01", 3, "Deutsche Landrasse", "DL");
                Code("E_01", 4, "Deutsches Edelschwein", "DE");
                Code("E_01", 5, "DE x DL", "F1");
                Code("E_01", 6, "Piétrain x Duroc", "PD");
                // Body condition scores 1 to 5; SauenkonditionEinfuegen stores 2 to 4.
                Codes("B_CS", "sehr mager", "mager", "ideal", "fett", "sehr fett");
                Codes("S_05", "Alter", "Fruchtbarkeitsstörung", "Fundament/Lahmheit", "Geburtsprobleme", "Gesäuge/MMA",
                    "schlechte Aufzuchtleistung", "verendet", "Notschlachtung", "Verkauf zur Zucht");
                Codes("A__K", "Schlachthof Nord", "Viehhandel Schulze", "Tierkörperbeseitigung", "Zuchtbetrieb Meier");
                // Animal types: 1 Eber, 2 Sau, 3 Saugferkel (the three offered with ident, ModelViewArzneibuch)
                Codes("B_TA", "Eber", "Sau", "Saugferkel", "Aufzuchtferkel", "Jungsau", "Mastschwein");
                Codes("B_ST", "Deckzentrum", "Wartestall", "Abferkelstall", "Ferkelaufzucht", "Jungsauenstall", "Quarantäne");
                // Routes; the medicines below use codes 1 and 3.
                Codes("B_07", "i.m.", "s.c.", "oral", "i.v.", "intrauterin", "äußerlich");
                // Units; the medicines below use codes 1 and 2.
                Codes("B_08", "ml", "g", "Stück", "Tablette", "Dosis");
                // Breeding test (Zucht): failure reasons (T_01 needs "Anomalie"), technicians, exits, linear traits 1-5, comments
                Codes("T_01", "Anomalie", "Fundament", "Gesäuge", "Exterieur", "Kümmerer", "krank", "verendet", "Gewicht zu niedrig");
                Codes("T_03", "Zuchtwart Becker", "Zuchtwart Hoffmann", "Zuchtwart Schulz");
                Codes("T_11", "Zucht", "Mast", "Schlachtung", "verendet");
                Codes("T_KA", "Zuchtverkauf", "Mast", "Abgang sonstig");
                string[] linear = { "sehr schlecht", "schlecht", "mittel", "gut", "sehr gut" };
                // Each of the nine linear traits gets the same five grades, codes 1 to 5.
                foreach (string ident in new[] { "T_SV", "T_FV", "T_SH", "T_FH", "T_KH", "T_LV", "T_LH", "T_BG", "T_RG" })
                    Codes(ident, linear);
                Codes("T_K1", "gute Bemuskelung", "langer Rahmen", "Stellungsfehler vorn", "Stellungsfehler hinten", "unruhig");
                Codes("T_K2", "Nachkontrolle", "Zitzen prüfen", "Rücksprache Zuchtleitung");
            }

            /// <summary>
            /// A boar as the service rows store it: number, station, service type and origin as
            /// texts, plus the origin code for valtedor_skProd.
            /// </summary>
            private sealed class Eber
            {
                public string Nr, Station, BesArt, Herk;   // texts as in valtedor_Codes
                public int HerkCode;
            }

            /// <summary>
            /// Writes both boar tables and fills the pool with five farm boars and the first eight
            /// AI rows. That gives 13 boars, so EberWahl(n) takes eber[n % 13].
            /// </summary>
            private void EberEinfuegen()
            {
                // Farm boars (valtedor_StammEber: E_01 code, X_BA code)
                object[,] eigen = { { "E101", 1, 1 }, { "E102", 1, 2 }, { "E103", 2, 2 }, { "E104", 6, 1 }, { "SE1", 5, 2 } };
                // Each row holds the number, the E_01 origin code and the X_BA service code.
                for (int i = 0; i < eigen.GetLength(0); i++)
                {
                    Einfuegen("valtedor_StammEber", "Eber,Herk,BesArt", eigen[i, 0], eigen[i, 1], eigen[i, 2]);
                    // The array holds boxed ints, so the cast unboxes them; a value of another
                    // numeric type there would make the cast throw.
                    int herk = (int)eigen[i, 1];
                    // E102, with origin 1 and service type 2, becomes Piétrain and natural service
                    // at the own-boar station.
                    eber.Add(new Eber { Nr = (string)eigen[i, 0], Station = textEigenerEber, BesArt = (int)eigen[i, 2] == 1 ? textBesArtKB : textBesArtNS, Herk = HerkText(herk), HerkCode = herk });
                }
                // AI boars (valtedor_kbeber: DaCodes; Scancode_valtedor = first 8 characters of the
                // 16-character tube barcode, as Belegen cuts it with the default settings).
                // 402377 stands at two stations; 402390 has the code-0 origin "Fremdherkunft".
                object[,] kb = {
                    { "402311", "PI", "BSN" }, { "402318", "PI", "BSN" }, { "402325", "PI", "BSS" }, { "402333", "DU", "BSS" },
                    { "402341", "PD", "BSW" }, { "402356", "PI", "BSW" }, { "402362", "DU", "BSN" }, { "402377", "PI", "BSN" },
                    { "402377", "PI", "BSS" }, { "402390", "FH", "BSW" } };
                // Ten AI rows; the last two stay out of the pool.
                for (int i = 0; i < kb.GetLength(0); i++)
                {
                    string nr = (string)kb[i, 0];
                    // Two zeros plus the six-digit number give the eight-character
                    // Scancode_valtedor.
                    string kurz = "00" + nr;
                    // The 16-character barcode is the eight characters, two digits 25 + i, the
                    // fixed "0415", the digit i % 10 and "1". Row 0 gives "0040231125041501".
                    string scan = kurz + (25 + i).ToString("00") + "0415" + (i % 10).ToString() + "1";
                    Einfuegen("valtedor_kbeber", "Eber,Herk,BesStation,Scancode,Scancode_valtedor", nr, kb[i, 1], kb[i, 2], scan, kurz);
                    // Only rows 0 to 7 join the pool, so the second station of 402377 and the
                    // foreign-origin boar 402390 are never chosen for a service.
                    if (i < 8 && (string)kb[i, 1] != "FH")
                    {
                        // Turns the DaCode back into the E_01 number: PI is 1, DU is 2, anything
                        // else (here PD) is 6.
                        int herk = (string)kb[i, 1] == "PI" ? 1 : (string)kb[i, 1] == "DU" ? 2 : 6;
                        // Must give the same texts as B_01 codes 2 to 4.
                        string station = (string)kb[i, 2] == "BSN" ? "Besamungsstation Nord" : (string)kb[i, 2] == "BSS" ? "Besamungsstation Süd" : "Besamungsstation West";
                        eber.Add(new Eber { Nr = nr, Station = station, BesArt = textBesArtKB, Herk = HerkText(herk), HerkCode = herk });
                    }
                }
            }

            /// <summary>
            /// Same numbers and texts as E_01; 0 and any unknown code give Fremdherkunft.
            /// </summary>
            private static string HerkText(int code)
            {
                switch (code)
                {
                    case 1: return "Piétrain";
                    case 2: return "Duroc";
                    case 3: return "Deutsche Landrasse";
                    case 4: return "Deutsches Edelschwein";
                    case 5: return "DE x DL";
                    case 6: return "Piétrain x Duroc";
                    default: return "Fremdherkunft";
                }
            }
            #endregion

            #region Herd
            /// <summary>
            /// One service and what followed it. Wurf and Abs stay null until she has farrowed or
            /// weaned in it.
            /// </summary>
            private sealed class Zyklus
            {
                public int BelNr;
                public DateTime Bel;
                public DateTime? Wurf, Abs;
                /// <summary>
                /// Leb, Tot and Mumien come from Werfen, Verl and Abg from Absetzen. Zuges and
                /// Wegges stay 0 except in the current litters WurfdatenEinfuegen changes.
                /// </summary>
                public int Leb, Tot, Mumien, Verl, Anom, Zuges, Wegges, Abg;
                /// <summary>
                /// Up to three boars per service; a null boar with count 0 is an empty slot.
                /// </summary>
                public Eber Eber1, Eber2, Eber3;
                public int Anz1, Anz2, Anz3;
                /// <summary>
                /// The comment fields hold a code of K_20, K_30 or K_40 as text, or are empty for
                /// none.
                /// </summary>
                public string KbTech = "1", Bucht = "1", BelKom = "", BelBem = "", AbfKom = "", AbfBem = "", AbsKom = "", AbsBem = "";
                public bool Umrauscher;     // service without litter (return to oestrus)
                /// <summary>
                /// Pregnancy check result written to TKErg_Akt when set; otherwise that value is
                /// derived.
                /// </summary>
                public string TKErgebnis = "";
            }

            /// <summary>
            /// A sow with her cycles. Status is written as Status_aktuell, and StatTag counts the
            /// days she has been in that status.
            /// </summary>
            private sealed class Sau
            {
                public int DSaID;
                public string Nr;
                public int Status;          // Status_aktuell 1..5
                /// <summary>
                /// Days since the event behind the present status: service, farrowing, weaning or
                /// exit. Gilts get a set number.
                /// </summary>
                public int StatTag;
                public bool Amme;
                /// <summary>
                /// Planned exit date as dd.MM.yyyy, empty when there is none.
                /// </summary>
                public string Wartedatum = "";
                /// <summary>
                /// Empty for sows without a transponder.
                /// </summary>
                public string Trp = "";
                /// <summary>
                /// Set by Zyklen from the first service, or set directly for gilts.
                /// </summary>
                public DateTime Geb;
                public List<Zyklus> Zyklen = new List<Zyklus>();   // oldest first
                /// <summary>
                /// null for a sow without cycles, as the gilts 501-512.
                /// </summary>
                public Zyklus Aktuell { get { return Zyklen.Count > 0 ? Zyklen[Zyklen.Count - 1] : null; } }
                public int Wuerfe
                {
                    // Counts cycles with a farrowing; returns and a service still in progress add
                    // nothing.
                    get { int n = 0; foreach (Zyklus z in Zyklen) if (z.Wurf.HasValue) n++; return n; }
                }
            }

            /// <summary>
            /// Wraps around the pool: with 13 boars, index 287 gives eber[1], boar E102.
            /// </summary>
            private Eber EberWahl(int i) { return eber[i % eber.Count]; }

            /// <summary>
            /// Builds a sow's cycles backwards from her present state. The present cycle started with the
            /// service 'bel'; 'wurf'/'abs' are set when she has farrowed/weaned in it. 'frueher' earlier
            /// litters come before it, each ending 4-7 days before the next service.
            /// </summary>
            private void Zyklen(Sau s, DateTime bel, DateTime? wurf, DateTime? abs, int frueher, int index)
            {
                // Cycles are collected newest first by inserting at the front, then numbered.
                List<Zyklus> liste = new List<Zyklus>();
                // The present cycle uses the sow's index for its boars. Earlier cycles use index +
                // 1 upwards, and returns use index + 7 upwards.
                Zyklus akt = NeuerZyklus(bel, index);
                if (wurf.HasValue) Werfen(akt, wurf.Value);
                if (abs.HasValue) Absetzen(akt, abs.Value);
                liste.Add(akt);

                // Walks backwards: each earlier cycle ends before the service held in this
                // variable.
                DateTime naechsteBel = bel;
                for (int i = 0; i < frueher; i++)
                {
                    // Now and then the service before a litter was a return to oestrus.
                    if (zufall.Next(100) < 12)
                    {
                        // A return lies 21 to 24 days before the following service and has no
                        // litter.
                        Zyklus umr = NeuerZyklus(naechsteBel.AddDays(-21 - Zahl(0, 3)), index + i + 7);
                        umr.Umrauscher = true;
                        // K_20 code 1 is Umrauscher.
                        umr.BelKom = "1";
                        liste.Insert(0, umr);
                        naechsteBel = umr.Bel;
                    }
                    // Trace: with the next service on day -50 and draws of 5, 25 and 115, weaning
                    // falls on day -55, farrowing on day -80 and the service on day -195.
                    DateTime abgesetzt = naechsteBel.AddDays(-Zahl(4, 7));
                    DateTime geworfen = abgesetzt.AddDays(-Zahl(23, 28));
                    // Gestation of 113 to 117 days.
                    Zyklus z = NeuerZyklus(geworfen.AddDays(-Zahl(113, 117)), index + i + 1);
                    // Werfen and Absetzen draw further numbers, so their order here fixes every
                    // later draw.
                    Werfen(z, geworfen);
                    Absetzen(z, abgesetzt);
                    liste.Insert(0, z);
                    naechsteBel = z.Bel;
                }
                // BelNr counts from 1 at the oldest cycle, so the present cycle has the highest
                // number.
                for (int i = 0; i < liste.Count; i++)
                    liste[i].BelNr = i + 1;
                // Replaces any cycles the sow had before.
                s.Zyklen = liste;
                // First service of a gilt at about 230 days of age.
                s.Geb = liste[0].Bel.AddDays(-Zahl(220, 245));
            }

            /// <summary>
            /// Index 5 gives Eber1 eber[5], boar 402311, Eber2 eber[8], KbTech "3" and Bucht "2":
            /// the second boar sits three places further on, KbTech cycles through 1 to 3 and Bucht
            /// through 1 to 2.
            /// </summary>
            private Zyklus NeuerZyklus(DateTime bel, int index)
            {
                Zyklus z = new Zyklus();
                z.Bel = bel;
                z.Eber1 = EberWahl(index);
                z.Anz1 = 1;
                z.Eber2 = EberWahl(index + 3);
                z.Anz2 = 1;
                z.KbTech = (1 + index % 3).ToString();
                z.Bucht = (1 + index % 2).ToString();
                return z;
            }

            /// <summary>
            /// 10 to 17 born alive and 0 to 2 dead. About one litter in five has a mummy, and about
            /// 15 % get K_30 comment 1.
            /// </summary>
            private void Werfen(Zyklus z, DateTime wurf)
            {
                z.Wurf = wurf;
                z.Leb = Zahl(10, 17);
                z.Tot = Zahl(0, 2);
                z.Mumien = zufall.Next(100) < 20 ? 1 : 0;
                if (zufall.Next(100) < 15) z.AbfKom = "1";
            }

            private void Absetzen(Zyklus z, DateTime abs)
            {
                z.Abs = abs;
                z.Verl = Zahl(0, 3);
                // Zuges and Wegges are still 0 here, so Abg equals Leb - Verl: 14 alive and 2 lost
                // give 12 weaned. Later changes to those counts do not update Abg.
                z.Abg = z.Leb - z.Verl + z.Zuges - z.Wegges;
                // K_40 comment 1 in about 10 % of weanings.
                if (zufall.Next(100) < 10) z.AbsKom = "1";
            }

            /// <summary>
            /// DSaID runs from 20001 in creation order. Sows created at counts 3, 10, 17 and so on
            /// get no transponder; the others get 100 plus the count, as four digits.
            /// </summary>
            private Sau NeueSau(string nr, int status)
            {
                Sau s = new Sau();
                s.DSaID = 20001 + sauen.Count;
                s.Nr = nr;
                s.Status = status;
                // Four-digit transponders with a leading zero (0100, 0101, ...); every seventh sow has none.
                if (sauen.Count % 7 != 3)
                    s.Trp = (100 + sauen.Count).ToString("0000");
                // Added only after DSaID and transponder are taken from the count, so the next sow
                // gets the next numbers.
                sauen.Add(s);
                return s;
            }

            /// <summary>
            /// Builds only the in-memory herd; its rows follow in SauenEinfuegen and
            /// WurfdatenEinfuegen.
            /// </summary>
            private void HerdeAufbauen()
            {
                // 176 sows 101-276 in 22 weekly batches of 8. Batch k (sows 101+8k .. 108+8k) is on cycle
                // day c = 7k + (position % 4) after her last service: c < 115 served (status 3, c days),
                // 115..139 nursing (status 4, farrowed c-115 days ago), from 140 weaned (status 2, c-140 days).
                for (int n = 0; n < 176; n++)
                {
                    // Trace for n = 45: k = 5, j = 5, c = 35 + 1 = 36, so sow 146 was served 36
                    // days ago.
                    int k = n / 8, j = n % 8;
                    int c = 7 * k + (j % 4);
                    // Gives 0 to 5 earlier litters: n = 0 gives 2, n = 1 gives 1, n = 2 gives 0
                    // and n = 3 gives 5.
                    int frueher = (n * 5 + 2) % 6;
                    Sau s;
                    if (c < 115)
                    {
                        s = NeueSau((101 + n).ToString(), 3);
                        // A served sow without earlier litters has only this cycle and gets
                        // Zuchtläufer as her previous status in the rows.
                        Zyklen(s, heute.AddDays(-c), null, null, frueher, n);
                        s.StatTag = c;
                    }
                    else if (c < 140)
                    {
                        s = NeueSau((101 + n).ToString(), 4);
                        // n = 131 gives c = 115, a farrowing today.
                        DateTime wurf = heute.AddDays(-(c - 115));
                        Zyklen(s, wurf.AddDays(-115), wurf, null, frueher, n);
                        s.StatTag = c - 115;
                    }
                    else
                    {
                        s = NeueSau((101 + n).ToString(), 2);
                        // Weaned c - 140 days ago after 25 days of nursing: n = 170 gives c = 149,
                        // so she was weaned 9 days ago.
                        DateTime abs = heute.AddDays(-(c - 140));
                        DateTime wurf = abs.AddDays(-25);
                        Zyklen(s, wurf.AddDays(-115), wurf, abs, frueher, n);
                        s.StatTag = c - 140;
                    }
                }

                // Special cases 280-288
                Sau x;
                x = NeueSau("280", 3);          // 130 days served, not farrowed: Abferkeln says "Umrauschen" (> 125 days)
                // Three earlier litters as well.
                Zyklen(x, heute.AddDays(-130), null, null, 3, 280); x.StatTag = 130;
                x = NeueSau("281", 4);          // nursing for 52 days: report tab "ferkelführend"
                Zyklen(x, heute.AddDays(-52 - 115), heute.AddDays(-52), null, 4, 281); x.StatTag = 52;
                x = NeueSau("282", 4);          // nursing for 57 days, planned exit after weaning
                // Seven earlier litters make eight in all.
                Zyklen(x, heute.AddDays(-57 - 115), heute.AddDays(-57), null, 7, 282); x.StatTag = 57;
                // Planned exit five days ahead, as dd.MM.yyyy.
                x.Wartedatum = De(heute.AddDays(5));
                x = NeueSau("283", 4);          // artificial nurse sow (Kennz_kue_Amme = 1): left out of the reports
                Zyklen(x, heute.AddDays(-60 - 115), heute.AddDays(-60), null, 2, 283); x.StatTag = 60; x.Amme = true;
                x = NeueSau("284", 2);          // weaned 55 / 63 / 81 days ago and not served: report tab "abgesetzt"
                // Weaned 55 days ago after 25 days of nursing, with the service 115 days before
                // the litter.
                Zyklen(x, heute.AddDays(-55 - 25 - 115), heute.AddDays(-55 - 25), heute.AddDays(-55), 1, 284); x.StatTag = 55;
                x = NeueSau("285", 2);
                Zyklen(x, heute.AddDays(-63 - 25 - 115), heute.AddDays(-63 - 25), heute.AddDays(-63), 5, 285); x.StatTag = 63;
                x = NeueSau("286", 2);
                // 26 days of nursing here instead of 25.
                Zyklen(x, heute.AddDays(-81 - 26 - 115), heute.AddDays(-81 - 26), heute.AddDays(-81), 6, 286); x.StatTag = 81;
                x.Wartedatum = De(heute.AddDays(10));
                x = NeueSau("287", 3);          // served 3 days ago after a return (service 24 days ago without litter)
                Zyklen(x, heute.AddDays(-24), null, null, 2, 287); x.StatTag = 3;
                // The service 24 days ago becomes the return, with pregnancy check result 3 in
                // TKErg_Akt.
                x.Aktuell.Umrauscher = true;
                x.Aktuell.TKErgebnis = "3";
                // The new service 3 days ago uses index 287 again, so its boars equal those of the
                // return: eber[1] and eber[4].
                Zyklus neu = NeuerZyklus(heute.AddDays(-3), 287);
                // Appended after the numbering in Zyklen, so its number is set here.
                neu.BelNr = x.Aktuell.BelNr + 1;
                neu.BelKom = "1";
                // Added at the end, so Aktuell now returns it.
                x.Zyklen.Add(neu);
                x = NeueSau("288", 4);          // farrowed today
                // StatTag 0, with the service exactly 115 days before and three earlier litters.
                Zyklen(x, heute.AddDays(-115), heute, null, 3, 288); x.StatTag = 0;

                // Gilts 501-512 (status 1 Zuchtläufer): no litters, no production rows
                for (int i = 0; i < 12; i++)
                {
                    // Gilts get no cycles, so Aktuell is null and they get no production rows.
                    Sau g = NeueSau((501 + i).ToString(), 1);
                    // 200 to 233 days old.
                    g.Geb = heute.AddDays(-(200 + 3 * i));
                    g.StatTag = 30 + 3 * i;
                }

                // Culled sows 901-908 (status 5)
                for (int i = 0; i < 8; i++)
                {
                    // Exit 12 days ago for the first culled sow and 187 days ago for the last, in
                    // steps of 25.
                    Sau a = NeueSau((901 + i).ToString(), 5);
                    DateTime abgang = heute.AddDays(-(12 + 25 * i));
                    // Weaned three days before the exit, with 3 to 7 earlier litters.
                    Zyklen(a, abgang.AddDays(-3 - 25 - 115), abgang.AddDays(-3 - 25), abgang.AddDays(-3), 3 + i % 5, 900 + i);
                    a.StatTag = 12 + 25 * i;
                }

                // Sows that are to go after weaning (planned exit date shown in SauAbgang)
                foreach (Sau s in sauen)
                    if (s.Status == 4 && s.Wuerfe >= 8 && s.Wartedatum.Length == 0)
                        s.Wartedatum = De(heute.AddDays(30 - s.StatTag));

                // Services in progress: the newest sows have 1, 2 or 3 boars in the current round.
                foreach (Sau s in sauen)
                {
                    // Only served sows; the others keep their two boars.
                    if (s.Status != 3) continue;
                    Zyklus z = s.Aktuell;
                    // StatTag is 0 only for sows 101 and 105, where c = 0.
                    if (s.StatTag == 0) { z.Eber2 = null; z.Anz2 = 0; }   // first insemination today
                    // EberWahl(5) is the first AI boar, 402311.
                    if (s.Nr == "102" || s.Nr == "106") { z.Eber3 = EberWahl(5); z.Anz3 = 1; }   // three boars: Belegen refuses a fourth
                    // Sow 103 gets a single boar with a dose count of 2.
                    if (s.Nr == "103") { z.Anz1 = 2; z.Eber2 = null; z.Anz2 = 0; }           // one boar, two doses
                }
            }

            /// <summary>
            /// Text form of the status for skSauen; 5 and any other value give abgegangen.
            /// </summary>
            private static string StatusText(int status)
            {
                switch (status)
                {
                    case 1: return "Zuchtläufer";
                    case 2: return "abgesetzt";
                    case 3: return "belegt";
                    case 4: return "ferkelführend";
                    default: return "abgegangen";
                }
            }
            #endregion

            #region Sows and production data
            /// <summary>
            /// Writes two master rows per sow, valtedor_StammSau and valtedor_skSauen, before the
            /// current litters get their losses.
            /// </summary>
            private void SauenEinfuegen()
            {
                for (int i = 0; i < sauen.Count; i++)
                {
                    Sau s = sauen[i];
                    Zyklus akt = s.Aktuell;
                    int wuerfe = s.Wuerfe;
                    // umr counts returns. The sums run over all cycles, and cycles without a
                    // litter add 0.
                    int umr = 0, lebSumme = 0, abgSumme = 0;
                    foreach (Zyklus z in s.Zyklen)
                    {
                        if (z.Umrauscher) umr++;
                        lebSumme += z.Leb;
                        abgSumme += z.Abg;
                    }
                    // Mean born alive per litter to one decimal: 12, 14 and 15 give 41 / 3 = 13.7.
                    // A sow without litters gets 0.
                    double lebW = wuerfe > 0 ? Math.Round((double)lebSumme / wuerfe, 1) : 0;
                    // Weaned per weaned litter. Math.Max avoids a division by zero for a sow whose
                    // only litter is still nursing; she gets 0.
                    double abgW = wuerfe > 0 ? Math.Round((double)abgSumme / Math.Max(1, CountAbgesetzt(s)), 1) : 0;
                    // Index in [90, 125), one decimal.
                    double index = Math.Round(90 + zufall.NextDouble() * 35, 1);
                    // Band by index: 118 and up gives 1, 113.4 gives 2, 99.9 gives 5 and anything
                    // below 92 gives 7.
                    int ampel = index >= 118 ? 1 : index >= 112 ? 2 : index >= 106 ? 3 : index >= 100 ? 4 : index >= 95 ? 5 : index >= 92 ? 6 : 7;
                    // Five digits from 3000 + position: position 0 gives DE094433303000.
                    string ident = "DE0944333" + (3000 + i).ToString("00000");
                    // Every sow has origin 5, DE x DL: as text here and as the code in StammSau.
                    string herkText = HerkText(5);
                    // Status before the present one: gilt 0, weaned 4, served 2 with earlier
                    // litters and 1 without, nursing 3, culled 2.
                    int statusDavor = s.Status == 1 ? 0 : s.Status == 2 ? 4 : s.Status == 3 ? (wuerfe > 0 ? 2 : 1) : s.Status == 4 ? 3 : 2;
                    object prodDavor = null;
                    if (akt != null)
                    {
                        // Date of that previous status. Weaned sows get the farrowing and nursing
                        // sows the service. Served sows get the previous cycle's weaning, or its
                        // service for a return, and culled sows the weaning. Gilts and
                        // first-served sows get null.
                        if (s.Status == 2) prodDavor = Iso(akt.Wurf);
                        else if (s.Status == 4) prodDavor = Iso(akt.Bel);
                        else if (s.Status == 3 && s.Zyklen.Count > 1) prodDavor = Iso(s.Zyklen[s.Zyklen.Count - 2].Abs ?? s.Zyklen[s.Zyklen.Count - 2].Bel);
                        else if (s.Status == 5) prodDavor = Iso(akt.Abs);
                    }

                    // BelNr is 0 for sows without cycles.
                    Einfuegen("valtedor_StammSau",
                        "DSaID,Sau,Trp,Identnr,Herk,WurfNr,Status,BelNr,Status_aktuell,Status_davor,Wartedatum,ProdDat_davor,Kennz_kue_Amme",
                        s.DSaID, s.Nr, s.Trp, ident, 5, wuerfe, s.Status, akt != null ? akt.BelNr : 0, s.Status, statusDavor,
                        s.Wartedatum, prodDavor, s.Amme ? 1 : 0);

                    // C# evaluates arguments left to right, so the draws in this list happen in a
                    // fixed order; moving an argument changes the values.
                    Einfuegen("valtedor_skSauen",
                        "DSaID,Sau,Trp,IdentNr,Herk,Ohrm,WurfNr,Ampelwert,IndexSK,UmrAnz,PRT_W,leb_W,leb_J,Eurex,abg_J,Status,StatTag,GebDat,LieferOhrm,ZitzenLinks,ZitzenRechts,ZWAktuell",
                        s.DSaID, s.Nr, s.Trp, ident, herkText, (7000 + i).ToString(), wuerfe, ampel, index, umr,
                        abgW, lebW, Math.Round(lebW * 2.35, 1), (int)Math.Round(index - 5 + zufall.Next(10)), Math.Round(abgW * 2.35, 1),
                        StatusText(s.Status), s.StatTag, De(s.Geb), "DE0912345" + (6100 + i).ToString("00000"),
                        Zahl(6, 8), Zahl(6, 8), ((int)Math.Round(index + zufall.Next(-6, 7))).ToString());
                }
            }

            /// <summary>
            /// Cycles with a weaning date, used as the divisor of the weaned mean.
            /// </summary>
            private static int CountAbgesetzt(Sau s)
            {
                int n = 0;
                foreach (Zyklus z in s.Zyklen) if (z.Abs.HasValue) n++;
                return n;
            }

            /// <summary>
            /// Adjusts the current litters, then writes one production row per cycle and one
            /// current-state row per sow, then the loss, transfer and anomaly rows.
            /// </summary>
            private void WurfdatenEinfuegen()
            {
                // Current litters of the nursing sows (not the nurse sow): every third has losses, every fifth
                // an anomaly, and the second gave two piglets to the third.
                List<Sau> saeugend = sauen.FindAll(s => s.Status == 4 && !s.Amme && s.StatTag < 30);
                // Sows whose litter got losses, in the order that sets the loss codes below.
                List<Sau> mitVerlusten = new List<Sau>();
                // saeugend keeps herd order: every regular nursing sow (StatTag 0 to 24), then
                // 288. The 30-day limit or the nurse-sow flag leaves out 281 to 283.
                for (int i = 0; i < saeugend.Count; i++)
                {
                    Zyklus z = saeugend[i].Aktuell;
                    // Positions 0, 3, 6, ... lose piglets: position 0 loses 1, position 3 loses 2.
                    if (i % 3 == 0) { z.Verl = 1 + i % 2; mitVerlusten.Add(saeugend[i]); }
                    // Positions 1, 6, 11, ... get one anomaly.
                    if (i % 5 == 1) z.Anom = 1;
                }
                // A transfer needs at least three nursing sows; with fewer, both stay null and no
                // transfer rows follow.
                Sau geber = saeugend.Count > 2 ? saeugend[1] : null, nehmer = saeugend.Count > 2 ? saeugend[2] : null;
                // The counts reach only the production rows and valtedor_vers; Abg is not
                // recomputed.
                if (geber != null) { geber.Aktuell.Wegges = 2; nehmer.Aktuell.Zuges = 2; }

                foreach (Sau s in sauen)
                {
                    // Production rows, newest cycle first: the code takes the first row for "current" values
                    // (TierInfoNeu's Gruppe, the piglet count in Arzneibuch).
                    for (int i = s.Zyklen.Count - 1; i >= 0; i--)
                    {
                        Zyklus z = s.Zyklen[i];
                        // Without a farrowing every litter value goes in as NULL; abg needs a
                        // weaning.
                        bool geworfen = z.Wurf.HasValue;
                        // TKErg_Akt is 3 for a return and the stored result when there is one.
                        // Otherwise it is 1 once she has farrowed or 28 days have passed since the
                        // service, and empty before that. A service 20 days ago without a litter
                        // gives empty.
                        Einfuegen("valtedor_skProd",
                            "DSaID,BelNr,BelDat,Eber1Nr,Eber1Herk,Eber2Nr,Eber2Herk,Eber3Nr,Eber3Herk,Gruppe,KbTech,TKErg_Akt,WurfDat,leb,tot,Verl,Anom,zuges,wegges,AbsDat,abg,ABT_URT,TRT_ABO,ST_Amm,Belkom1,Belkom2,BelBem,Abfkom1,Abfkom2,AbfBem,Abskom1,Abskom2,AbsBem",
                            s.DSaID, z.BelNr, Iso(z.Bel),
                            z.Eber1 != null ? z.Eber1.Nr : "", z.Eber1 != null ? z.Eber1.HerkCode.ToString() : "",
                            z.Eber2 != null ? z.Eber2.Nr : "", z.Eber2 != null ? z.Eber2.HerkCode.ToString() : "",
                            z.Eber3 != null ? z.Eber3.Nr : "", z.Eber3 != null ? z.Eber3.HerkCode.ToString() : "",
                            Gruppe(z.Bel), z.KbTech,
                            z.Umrauscher ? "3" : z.TKErgebnis.Length > 0 ? z.TKErgebnis : (geworfen || (heute - z.Bel).TotalDays >= 28) ? "1" : "",
                            Iso(z.Wurf), geworfen ? (object)z.Leb : null, geworfen ? (object)z.Tot : null,
                            geworfen ? (object)z.Verl : null, geworfen ? (object)z.Anom : null,
                            geworfen ? (object)z.Zuges : null, geworfen ? (object)z.Wegges : null,
                            Iso(z.Abs), z.Abs.HasValue ? (object)z.Abg : null,
                            z.Umrauscher ? "URT" : "", "", s.Amme && z == s.Aktuell ? "AMM" : "",
                            z.BelKom, "", z.BelBem, z.AbfKom, "", z.AbfBem, z.AbsKom, "", z.AbsBem);
                    }

                    Zyklus akt = s.Aktuell;
                    // Gilts have no current cycle and get no current-state row.
                    if (akt == null) continue;
                    // Served sows get valtedor_bel, nursing sows valtedor_abf and weaned sows
                    // valtedor_abs; culled sows get none.
                    if (s.Status == 3)
                    {
                        // Current service (valtedor_bel): texts for station/type/origin, codes for the rest.
                        double tage = (heute - akt.Bel).TotalDays;
                        // The first check is dated 25 days after the service, with result 1, once
                        // 28 days have passed; the second, 35 days after, once 40 days have
                        // passed. A sow served 30 days ago has only the first. NeuerZyklus always
                        // sets Eber1; empty slots give empty texts and a NULL count.
                        Einfuegen("valtedor_bel",
                            "DSaID,BelDat,Eber1Nr,Eber1BesSt,Eber1BesArt,Eber1Herk,Eber1Anz,Eber2Nr,Eber2BesSt,Eber2BesArt,Eber2Herk,Eber2Anz,Eber3Nr,Eber3BesSt,Eber3BesArt,Eber3Herk,Eber3Anz,Gruppe,KbTech,Bucht,TK1Dat,TK1Erg,TK2Dat,TK2Erg,TrpRDat,BKom1,BKom2,BBem,DatDavor,StatDavor",
                            s.DSaID, Iso(akt.Bel),
                            akt.Eber1.Nr, akt.Eber1.Station, akt.Eber1.BesArt, akt.Eber1.Herk, akt.Anz1,
                            akt.Eber2 != null ? akt.Eber2.Nr : "", akt.Eber2 != null ? akt.Eber2.Station : "", akt.Eber2 != null ? akt.Eber2.BesArt : "", akt.Eber2 != null ? akt.Eber2.Herk : "", akt.Eber2 != null ? (object)akt.Anz2 : null,
                            akt.Eber3 != null ? akt.Eber3.Nr : "", akt.Eber3 != null ? akt.Eber3.Station : "", akt.Eber3 != null ? akt.Eber3.BesArt : "", akt.Eber3 != null ? akt.Eber3.Herk : "", akt.Eber3 != null ? (object)akt.Anz3 : null,
                            Gruppe(akt.Bel), akt.KbTech, akt.Bucht,
                            tage >= 28 ? Iso(akt.Bel.AddDays(25)) : null, tage >= 28 ? (object)1 : null,
                            tage >= 40 ? Iso(akt.Bel.AddDays(35)) : null, tage >= 40 ? "1" : "",
                            null, akt.BelKom, "", s.Nr == "104" ? "nach Behandlung belegt" : "",
                            s.Zyklen.Count > 1 ? Iso(s.Zyklen[s.Zyklen.Count - 2].Abs ?? s.Zyklen[s.Zyklen.Count - 2].Bel) : null,
                            s.Zyklen.Count > 1 ? "abgesetzt" : "Zuchtläufer");
                    }
                    else if (s.Status == 4)
                    {
                        // DatDavor is the service date of the current cycle; WBem marks the nurse
                        // sow.
                        Einfuegen("valtedor_abf", "DSaID,WurfDat,leb,tot,Mumien,WKom1,WKom2,WBem,DatDavor,Startdavor",
                            s.DSaID, Iso(akt.Wurf), akt.Leb, akt.Tot, akt.Mumien, akt.AbfKom, "", s.Amme ? "Amme" : "",
                            Iso(akt.Bel), "belegt");
                    }
                    else if (s.Status == 2)
                    {
                        // absw is Abg / 2 in integer division, so 13 gives 6. AKom1 holds K_40
                        // code 1 as a number, or NULL.
                        Einfuegen("valtedor_abs", "DSaID,AbsDat,abs,absw,AKom1,AKom2,ABem,DatDavor,StartDavor",
                            s.DSaID, Iso(akt.Abs), akt.Abg, akt.Abg / 2, akt.AbsKom.Length > 0 ? (object)int.Parse(akt.AbsKom) : null, null, "",
                            Iso(akt.Wurf), 4);
                    }
                }

                // Losses, movements and anomalies of the current litters (pairs: count, code / other sow)
                int v = 0;
                // One row per sow with losses; v moves the single-loss code through 1 to 4.
                foreach (Sau s in mitVerlusten)
                {
                    Zyklus z = s.Aktuell;
                    // Two losses split into one of code 1 and the rest of code 3; a single loss
                    // takes code 1 + v % 4.
                    if (z.Verl > 1)
                        Einfuegen("valtedor_verl", "DSaID,Verl1Anz,Verl1Code,Verl2Anz,Verl2Code", s.DSaID, 1, 1, z.Verl - 1, 3);
                    else
                        Einfuegen("valtedor_verl", "DSaID,Verl1Anz,Verl1Code", s.DSaID, z.Verl, 1 + v % 4);
                    v++;
                }
                if (geber != null)
                {
                    // Minus two on the giver and plus two on the taker, each row naming the other
                    // sow's DSaID.
                    Einfuegen("valtedor_vers", "DSaID,Vers1Anz,Vers1SauIntern", geber.DSaID, -2, nehmer.DSaID);
                    Einfuegen("valtedor_vers", "DSaID,Vers1Anz,Vers1SauIntern", nehmer.DSaID, 2, geber.DSaID);
                }
                // 1 + DSaID % 4 picks among A_01 codes 1 to 4: DSaID 20066 gives code 3.
                foreach (Sau s in saeugend)
                    if (s.Aktuell.Anom > 0)
                        Einfuegen("valtedor_anom", "DSaID,Anom1Anz,Anom1Code", s.DSaID, s.Aktuell.Anom, 1 + s.DSaID % 4);
            }
            #endregion

            #region Medicines
            /// <summary>
            /// Writes the medicines, the treatments built from them and the receipts.
            /// </summary>
            private void ArzneienEinfuegen()
            {
                // valtedor_arz1: Kuerzel, Text, Wartezeit, MengenEinh (B_08), VerabrArt (B_07)
                object[,] arz1 = {
                    { "AMX", "Amoxicillin 15 %", 14, 1, 1 }, { "OXY", "Oxytocin", 0, 1, 1 }, { "MEL", "Meloxicam 20 mg/ml", 5, 1, 1 },
                    { "PEN", "Penicillin-Streptomycin", 21, 1, 1 }, { "TUL", "Tulathromycin", 13, 1, 1 }, { "FE", "Eisendextran", 0, 1, 1 },
                    { "CLO", "Cloprostenol", 1, 1, 1 }, { "ALT", "Altrenogest", 9, 1, 3 }, { "TOL", "Toltrazuril", 77, 1, 3 }, { "ZNO", "Zinkoxid", 0, 2, 3 } };
                // MengenEinh and VerabrArt are B_08 and B_07 codes: unit 1 is ml and 2 is g, route
                // 1 is i.m. and 3 is oral.
                for (int i = 0; i < arz1.GetLength(0); i++)
                    Einfuegen("valtedor_arz1", "Kuerzel,Text,Wartezeit,MengenEinh,VerabrArt", arz1[i, 0], arz1[i, 1], arz1[i, 2], arz1[i, 3], arz1[i, 4]);

                // valtedor_arz2: treatments with up to three medicines and the amount per animal
                object[,] arz2 = {
                    { "MMA", "MMA-Behandlung", 14, "AMX", 15.0, "OXY", 2.0, "MEL", 2.5 },
                    { "GEB", "Geburtshilfe", 0, "OXY", 2.0, "", null, "", null },
                    { "LAH", "Lahmheit", 5, "MEL", 2.5, "", null, "", null },
                    { "ATE", "Atemwegsinfektion", 13, "TUL", 1.0, "MEL", 2.0, "", null },
                    { "EIS", "Eisenversorgung Saugferkel", 0, "FE", 1.0, "", null, "", null },
                    { "KOK", "Kokzidiose-Prophylaxe", 77, "TOL", 1.0, "", null, "", null },
                    { "ZYK", "Zyklussteuerung", 9, "ALT", 5.0, "", null, "", null },
                    { "EIN", "Geburtseinleitung", 1, "CLO", 0.7, "OXY", 1.0, "", null } };
                // Empty slots give empty short names and NULL amounts, so their unit and route are
                // NULL too; filled slots get unit 1 and route 1.
                for (int i = 0; i < arz2.GetLength(0); i++)
                    Einfuegen("valtedor_arz2",
                        "Kuerzel,Text,Wartezeit,Arz1_Kuerzel,Arz1_MengeT,Arz1_MengenEinh,Arz1_VerabrArt,Arz2_Kuerzel,Arz2_MengeT,Arz2_MengenEinh,Arz2_VerabrArt,Arz3_Kuerzel,Arz3_MengeT,Arz3_MengenEinh,Arz3_VerabrArt",
                        arz2[i, 0], arz2[i, 1], arz2[i, 2],
                        arz2[i, 3], arz2[i, 4], 1, 1,
                        arz2[i, 5], arz2[i, 6], arz2[i, 6] != null ? (object)1 : null, arz2[i, 6] != null ? (object)1 : null,
                        arz2[i, 7], arz2[i, 8], arz2[i, 8] != null ? (object)1 : null, arz2[i, 8] != null ? (object)1 : null);

                // valtedor_arz3: receipts (Menge delivered, Verbrauch used so far)
                int lfd = 0;
                // lfd counts across all medicines, so receipt numbers run from 1 to 24: four
                // medicines have three receipts and six have two.
                for (int i = 0; i < arz1.GetLength(0); i++)
                {
                    string kuerzel = (string)arz1[i, 0];
                    int belege = i < 4 ? 3 : 2;
                    for (int b = 0; b < belege; b++)
                    {
                        lfd++;
                        // Receipt date: i = 2 and b = 1 give 7 + 45 + 6 = 58 days ago.
                        DateTime datum = heute.AddDays(-(7 + 45 * b + 3 * i));
                        // 1000 for TOL and ZNO, otherwise 250.
                        double menge = kuerzel == "TOL" || kuerzel == "ZNO" ? 1000 : 250;
                        // The first receipt is 35 % used (250 gives 87.5), the second all but 12.5
                        // (237.5), the third fully used.
                        double verbrauch = b == 0 ? Math.Round(menge * 0.35, 1) : menge - (b == 1 ? 12.5 : 0);
                        // BelegNr is AB-, the receipt's two-digit year and month, a dash and lfd
                        // as three digits, as AB-yyMM-007.
                        Einfuegen("valtedor_arz3", "BelegNr,BelegDat,LfdNr,ArzKuerzel,MengenEinh,Menge,Verbrauch",
                            "AB-" + datum.ToString("yyMM", CultureInfo.InvariantCulture) + "-" + lfd.ToString("000"), Iso(datum), lfd, kuerzel,
                            arz1[i, 3], menge, verbrauch);
                    }
                }
            }
            #endregion

            #region Single piglets, young breeding animals, sow condition
            private void EinzeltiereEinfuegen()
            {
                // Ear-tagged piglets (valtedor_SfETier) DE094433380001-0110 of the first nursing sows (232-244),
                // up to 12 per litter. DE094433380012 also exists in a second litter (Einzeltier narrows by mother).
                List<Sau> muetter = sauen.FindAll(s => s.Status == 4 && !s.Amme && s.StatTag < 30);
                // lfd counts piglets across all litters and stops at 110.
                int lfd = 0;
                foreach (Sau m in muetter)
                {
                    if (lfd >= 110) break;
                    Zyklus z = m.Aktuell;
                    // At most 12 per litter, fewer when fewer were born alive.
                    int anzahl = Math.Min(z.Leb, 12);
                    for (int p = 0; p < anzahl && lfd < 110; p++)
                    {
                        lfd++;
                        // Trace: lfd 7 gives DE094433380007, and lfd 105 takes number 12 again.
                        string ident = "DE09443338" + (lfd == 105 ? 12 : lfd).ToString("0000");
                        string sex = p % 2 == 0 ? "W" : "M";
                        // Only the first piglet of a litter gets a transponder, 4000 + lfd.
                        string trp = p == 0 ? (4000 + lfd).ToString("0000") : "";
                        // The last piglet of a litter with losses is marked lost, dated two days
                        // after the farrowing.
                        int verl = (p == anzahl - 1 && z.Verl > 0) ? 1 : 0;
                        // Birth weight is 1.1 plus 0.1 per p % 6, so p = 3 gives "1,4". The
                        // anomaly flag goes to the fourth piglet of a litter with an anomaly.
                        // VorVerw is Z for females and M for males.
                        Einfuegen("valtedor_SfETier",
                            "ETierIntern,SauIntern,WurfDat,Sex,TotGeb,SexZust,IdentNr,TwinOhrm,Transponder,SfVerl,SfVerlDT,SfAnom,AmmeIntern,Bemerkung_DEt_1,GebGewKg,GebGewDT,LZwGewKg,LZwGewDT,AbsGewKg,AbsGewDT,VorVerw,StammIDMutter,SauName",
                            900000 + lfd, m.DSaID, Iso(z.Wurf.Value), sex, 0, sex == "M" && p % 4 == 1 ? "K" : "", ident,
                            "", trp, verl, verl > 0 ? De(z.Wurf.Value.AddDays(2)) : "", (p == 3 && z.Anom > 0) ? 1 : 0, "", "",
                            Komma(1.1 + (p % 6) * 0.1), De(z.Wurf.Value),
                            "", null, "", null, sex == "W" ? "Z" : "M", m.DSaID.ToString(), m.Nr);   // no weighing yet: the dates are NULL
                    }
                }
            }

            private void JungtiereEinfuegen()
            {
                // Young animals (valtedor_AfETier) for the El-Test. Age window AlterStart..AlterEnde
                // (defaults 140..170 days, both exclusive): ETierIntern 800001-800036 are 145-165 days old,
                // 800037-800042 too young, 800043-800048 too old. 800001-800024 are female and clean;
                // 800025-800036 each trigger one tierTesten notice (see the switch).
                List<Sau> muetter = sauen.FindAll(s => s.Status >= 2 && s.Status <= 4 && s.Wuerfe >= 2);
                // 48 animals: 36 in the age window, 6 too young and 6 too old.
                for (int i = 0; i < 48; i++)
                {
                    int alter;
                    // 7i mod 21 is 0, 7 or 14, so ages in the window are 145, 152 or 159 days.
                    if (i < 36) alter = 145 + (i * 7) % 21;          // in the window
                    else if (i < 42) alter = 110 + 5 * (i - 36);      // too young
                    else alter = 180 + 6 * (i - 42);                  // too old
                    // The birth date is also the date of the birth weight.
                    DateTime geboren = heute.AddDays(-alter);
                    // Four animals per mother: i = 9 gives (2 * 7) % count. Needs at least one sow
                    // with two litters, since the count divides.
                    Sau mutter = muetter[(i / 4 * 7) % muetter.Count];
                    string sex = "W", vAbgDat = "", vAbgCode = "", vAbnehmer = "", zAbgDat = "", zAbgCode = "", zAbnehmer = "";
                    string zverw = "", flag = "", unklar = "", regTest = "", vorabTest = "", verkOhrm = "";
                    int sfAnom = 0, anom = 0;
                    // Each case changes one value, so each of these animals differs from the clean
                    // ones in a single point.
                    switch (i)
                    {
                        case 24: sex = "M"; break;                                            // wrong sex
                        case 25: vAbgDat = De(heute.AddDays(7)); vAbgCode = "2"; vAbnehmer = "2"; break;   // planned exit
                        case 26: zAbgDat = De(heute.AddDays(3)); zAbgCode = "3"; zAbnehmer = "1"; break;   // breeding-office exit
                        case 27: zverw = "S"; break;                                          // to be slaughtered
                        case 28: sfAnom = 3; break;                                           // piglet anomaly
                        case 29: anom = 1; break;                                             // anomaly
                        case 30: flag = "AW"; break;                                          // anomaly in litter
                        case 31: unklar = "?"; break;                                         // descent unclear
                        case 32: vorabTest = De(heute.AddDays(-14)); break;                   // has a preliminary test
                        case 33: regTest = De(heute.AddDays(-10)); break;                     // has a regular test
                        case 34: verkOhrm = "37"; break;                                      // has a sales ear tag
                        // A second male.
                        case 35: sex = "M"; break;
                    }
                    // IdentNr DE094433390001.. ; 800005 and 800040 share one IdentNr (several stock records).
                    string ident = "DE09443339" + (i == 39 ? 5 : i + 1).ToString("0000");
                    // Every third animal, i = 0, 3, 6, ..., gets transponder 6000 + i.
                    string trp = i % 3 == 0 ? (6000 + i).ToString("0000") : "";
                    // Birth weight is 1.2 plus 0.1 per i % 5. Weaning weight is 7.0 plus 0.4 per i
                    // % 6, taken at 25 days. HerkV 3 and HerkM 4 are E_01 codes, and each side has
                    // 6 to 8 teats.
                    Einfuegen("valtedor_AfETier",
                        "ETierIntern,Zuchtprogramm,ZuchtZusatzId,MutterId,WurfDat,IdentNr,Irr_IdentNr,ManaOhrm,Transponder,GebBetriebNr,Sex,SexZust,HerkV,HerkM,SfAnom,Anom,FlagAnomImWurf,AbstUnklar,ZVerw,Bemerkung_DEt_1,GebGewKg,GebGewDT,AbsGewKg,AbsGewDT,VAbgDat,VAbgCode,VAbnehmer,ZAbgDat,ZAbgCode,ZAbnehmer,RegTestDT,VorabTestDT,VerkOhrm,ZiLi,ZiRe",
                        800001 + i, "db.Viktoria", "", mutter.Nr, De(geboren), ident, "", 301 + i, trp, DemoBtrNr, sex, 0,
                        3, 4, sfAnom, anom, flag, unklar, zverw, "",
                        Komma(1.2 + (i % 5) * 0.1), De(geboren),
                        Komma(7.0 + (i % 6) * 0.4), De(geboren.AddDays(25)),
                        vAbgDat, vAbgCode, vAbnehmer, zAbgDat, zAbgCode, zAbnehmer, regTest, vorabTest, verkOhrm,
                        (6 + i % 3).ToString(), (6 + (i + 1) % 3).ToString());
                }
            }

            private void SauenkonditionEinfuegen()
            {
                // Condition records (valtedor_SaKond) of 16 sows, 3 dates each (served, before farrowing, at weaning)
                int n = 0;
                foreach (Sau s in sauen)
                {
                    // Weaned, served or nursing sows with a litter whose DSaID is 20001, 20009,
                    // 20017 and so on.
                    if (s.Status < 2 || s.Status > 4 || s.Wuerfe == 0 || s.DSaID % 8 != 1) continue;
                    // At most 16 sows, so at most 48 rows.
                    if (n >= 16) break;
                    n++;
                    for (int t = 0; t < 3; t++)
                    {
                        // n = 1 gives 9, 44 and 79 days ago.
                        DateTime datum = heute.AddDays(-(8 + 35 * t + n % 5));
                        // BCS 2 to 4, as B_CS codes.
                        int bcs = 2 + (n + t) % 3;
                        // The second temperature is filled only for the middle record.
                        Einfuegen("valtedor_SaKond", "DSaID,SauKoDat,Gewicht,BCS,Speck1,Speck2,Speck3,ZiLi,ZiRe,KTemperatur1,KTemperatur2",
                            s.DSaID, De(datum), (215 + (n * 7 + t * 11) % 70).ToString(), bcs,
                            (14 + (n + t) % 7).ToString(), (15 + (n + 2 * t) % 6).ToString(), (13 + (n + t) % 5).ToString(),
                            7, 7, "38," + ((n + t) % 9).ToString(), t == 1 ? "38," + ((n + 3) % 9).ToString() : "");
                    }
                }
            }
            #endregion

            #region Pending transactions
            /// <summary>
            /// Returns null when no sow has that number; each number used below exists in the herd.
            /// </summary>
            private Sau SauNr(string nr) { return sauen.Find(s => s.Nr == nr); }

            /// <summary>
            /// Columns are Para1 to ParaN by position, so the order of the values is the layout
            /// each transaction type uses.
            /// </summary>
            private void Vorgang(params string[] werte)
            {
                string[] spalten = new string[werte.Length];
                for (int i = 0; i < werte.Length; i++)
                    spalten[i] = "Para" + (i + 1);
                object[] w = new object[werte.Length];
                Array.Copy(werte, w, werte.Length);
                // A different value count means another column list, and so another cached
                // command.
                Einfuegen("valtedor_vorgaenge", string.Join(",", spalten), w);
            }

            private void VorgaengeEinfuegen()
            {
                // A few transactions recorded on the device and not yet uploaded, as the screens write them.
                string zeit = DeZeit(jetzt);
                Sau s;

                // Farrowing recorded today for sow 229 (served 112 days ago): Absetzen accepts her.
                s = SauNr("229");
                // Sow 229 is n = 128 of the herd, with c = 112. Kurz gives the culture short date.
                Vorgang("Abferkeln", zeit, "0", s.DSaID.ToString(), Kurz(heute), "14", "1", "0", "", "", "");

                // Weaning recorded today for sow 259 (nursing 20 days): Belegen and SauAbgang accept her.
                s = SauNr("259");
                // Weaned count Leb - Verl and half of it in integer division. Verl includes any
                // loss WurfdatenEinfuegen added.
                Vorgang("Absetzen", zeit, "0", s.DSaID.ToString(), Kurz(heute), (s.Aktuell.Leb - s.Aktuell.Verl).ToString(),
                    ((s.Aktuell.Leb - s.Aktuell.Verl) / 2).ToString(), "", "", "", zeit);

                // Pregnancy check positive today for sow 133 (served 28 days ago)
                s = SauNr("133");
                // Sow 133 is n = 32, with c = 28.
                Vorgang("TK_Kontrolle", zeit, "0", s.DSaID.ToString(), Kurz(heute), "1");

                // First insemination today for sow 269 (weaned 7 days ago) with farm boar E101
                s = SauNr("269");
                // The date is dd.MM.yyyy here, not the culture short date; the group is the Gruppe
                // of today.
                Vorgang("Belegen", zeit, "0", s.DSaID.ToString(), De(heute), "E101", "1", "1", "1", "1",
                    "", "", "", "", "", "", "", "", "", "", Gruppe(heute), "2", "1", "", "", "", "", "", "", "", "", zeit, "", "", "", "0", "0", "0");

                // Condition of sow 221 measured today
                s = SauNr("221");
                // Sow 221 is n = 120, with c = 105: a served sow.
                Vorgang("SaKond", zeit, "0", s.DSaID.ToString(), De(heute), "248", "3", "17", "18", "16", "7", "7", "38,6", "");

                // Heat check of gilt 503: standing heat
                s = SauNr("503");
                // Today at the current full hour, so minutes and seconds are 00.
                Vorgang("brunst", zeit, "0", s.DSaID.ToString(), DeZeit(heute.AddHours(jetzt.Hour)), "4");

                // Regular El-Test of young animal 800001 with sales ear tag 41
                Vorgang("ElETier", zeit, "800001", "1", Kurz(heute), "1", DemoBtrNr.ToString(), "41", "", "", "", "3", "104",
                    "11", "12", "10", "", "55", "", "7", "7", "0", "0", "", "0",
                    "4", "3", "4", "4", "3", "4", "", "", "", "", "4", "", "", "4", "", "", "", "", "", "", "");

                // Medicine given to sow 250 (with ident), MMA treatment, 15 ml amoxicillin
                s = SauNr("250");
                // Sow 250 is n = 149, nursing for 12 days.
                Vorgang("Arznei", zeit, "1", De(heute), "2", s.Nr, "1", "3", "Abferkelstall", "MMA", "14", "", "1",
                    "AMX", "15", "1", "1", "", "OXY", "2", "1", "1", "", "MEL", "2", "1", "1", "");
            }
            #endregion
        }
    }
}
