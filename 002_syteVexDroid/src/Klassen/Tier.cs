using System;
using System.Data;
using Mono.Data.Sqlite;
using syteVex.Model;

namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// Android side of the animal lookups: the mating group of a date and the litters of a sow
    /// from valtedor_skProd as DataTables for the animal-info and litter screens.
    /// </summary>
    public class Tier : syteVex.Klassen.Tier
    {
        // Wochentage in der Reihenfolge der Einstellungsseite; der Name ist zugleich das Ende des
        // Ressourcenschlüssels F_Settings_...
        private static readonly string[] wochenTage = { "Montag", "Dienstag", "Mittwoch", "Donnerstag", "Freitag", "Samstag", "Sonntag" };

        /// <summary>
        /// Belegegruppe (Belegwoche) eines Datums. Eine Woche beginnt am eingestellten
        /// ErsterWochenTag und gehört zu dem Jahr, in dem ihr vierter Tag liegt (Woche 1 ist also
        /// die erste Woche mit mindestens vier Tagen im Jahr). Format nach Settings.BelegenGruppe:
        /// "1" JahrVollWoche = yyyyWW (z.B. 202415), "2" JahrWoche = yyWW (2415), "3" Woche = WW (15).
        /// </summary>
        public static string SauGruppeErmitteln(DateTime datum)
        {
            DayOfWeek ersterTag = wochenTagErmitteln(Settings.ErsterWochenTag);
            DateTime wochenBeginn = datum.Date.AddDays(-(((int)datum.DayOfWeek - (int)ersterTag + 7) % 7));
            DateTime vierterTag = wochenBeginn.AddDays(3);
            int woche = (vierterTag.DayOfYear - 1) / 7 + 1;
            int jahr = vierterTag.Year;

            switch (Settings.BelegenGruppe)
            {
                case Settings.JahrWoche:
                    return (jahr % 100).ToString("00") + woche.ToString("00");
                case Settings.Woche:
                    return woche.ToString("00");
                default:
                    return jahr.ToString("0000") + woche.ToString("00");
            }
        }

        // Der Wochentag wird als angezeigter Text gespeichert (deutsch, in der Sprache der
        // Oberfläche oder englisch); unbekannte Texte gelten als Montag.
        private static DayOfWeek wochenTagErmitteln(string name)
        {
            for (int i = 0; i < wochenTage.Length; i++)
            {
                DayOfWeek tag = (DayOfWeek)((i + 1) % 7);
                if (name == wochenTage[i] || name == tag.ToString() || name == ModelLocalize.GetString("F_Settings_" + wochenTage[i]))
                    return tag;
            }
            return DayOfWeek.Monday;
        }

        /// <summary>
        /// Alle Würfe der Sau, eine Zeile je Belegung (nach BelNr): Nr (BelNr), Beleg (Belegdatum),
        /// Wurf (Wurfdatum), leb (lebend geboren), Abs (Absetzdatum), Ab (abgesetzt), AU
        /// (ABT_URT, Abort/Umrauscher). Daten als yyyy-MM-dd, leer wenn nicht vorhanden.
        /// </summary>
        public static DataTable getWurf(string tierNr, string tierCodeArt)
        {
            string dsaId = getDsaId(tierNr, tierCodeArt);
            return getDataParameter("SELECT BelNr AS Nr, date(BelDat) AS Beleg, date(WurfDat) AS Wurf, leb, date(AbsDat) AS Abs, abg AS Ab, ABT_URT AS AU " +
                                    "FROM valtedor_skProd WHERE DSaID = @DSaID ORDER BY BelNr", dsaId, null);
        }

        /// <summary>
        /// Ein Wurf (DSaID und BelNr) mit 14 Spalten in fester Reihenfolge: 0 Belegdatum, 1 Eber 1,
        /// 2 Herkunft Eber 1, 3 Eber 2, 4 Herkunft Eber 2, 5 Wurfdatum, 6 lebend, 7 tot, 8 Verluste,
        /// 9 Absetzdatum, 10 abgesetzt, 11 zugesetzt, 12 weggesetzt, 13 Säugetage (Tage vom Wurf- bis
        /// zum Absetzdatum, leer solange nicht abgesetzt). Daten als yyyy-MM-dd.
        /// </summary>
        public static DataTable getWurfData(string dsaId, string wurfNr)
        {
            return getDataParameter("SELECT date(BelDat), Eber1Nr, Eber1Herk, Eber2Nr, Eber2Herk, date(WurfDat), leb, tot, Verl, " +
                                    "date(AbsDat), abg, zuges, wegges, CAST(julianday(date(AbsDat)) - julianday(date(WurfDat)) AS INTEGER) " +
                                    "FROM valtedor_skProd WHERE DSaID = @DSaID AND BelNr = @BelNr", dsaId, wurfNr);
        }

        // Abfrage auf die Betriebsdatenbank mit DSaID und (falls angegeben) BelNr als Parameter.
        // Fehler ergeben wie bei Datenbank.getData eine leere Tabelle.
        private static DataTable getDataParameter(string sqlString, string dsaId, string belNr)
        {
            DataTable d = new DataTable("valtedor");
            try
            {
                using (SqliteConnection dbc = new SqliteConnection(Settings.connectionString))
                {
                    dbc.Open();
                    SqliteCommand dbcmd = new SqliteCommand(sqlString, dbc);
                    dbcmd.Parameters.Add(new SqliteParameter("@DSaID", dsaId));
                    if (belNr != null)
                        dbcmd.Parameters.Add(new SqliteParameter("@BelNr", belNr));
                    new SqliteDataAdapter(dbcmd).Fill(d);
                }
            }
            catch (Exception ex)
            {
                System.String s = ex.Message;
            }
            return (d);
        }
    }
}
