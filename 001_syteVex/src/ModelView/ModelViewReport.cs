/*
 * Read-only queries that list sows from valtedor_StammSau by current status. They return either
 * whole rows or Report rows that add StatusTage, the days since a date in the sow's newest
 * matching valtedor_skProd record. Each method builds its SQL, runs it on
 * ServiceLocator.Datenbank.GetConnectionDB() and returns the result unchanged. The three Report
 * queries differ only in the date column behind StatusTage and in sort order. The status list is
 * pasted into the SQL text, while day limits are bound as parameters.
 */
using SQLite.Net;
using System.Collections.Generic;
using syteVex.DatenModel;
using syteVex.Interface;
using System;

namespace syteVex.ModelView
{
    public class ModelViewReport
    {
        /// <summary>
        /// Status codes as text. A StatusAktuell argument is pasted verbatim into an IN (...) list,
        /// so it takes one of these or several joined by commas, e.g. "3" or "1,2".
        /// </summary>
        public const string STATUSABGEGANGEN = "5";
        public const string STATUSFERKELFUEREND = "4";
        public const string STATUSBELEGT = "3";
        public const string STATUSABGESETZT = "2";
        public const string STATUSABGEFERKELT = "1";

        public static IEnumerable<valtedor_StammSau> getSauDaten(String StatusAktuell)
        {
            // Returns every column of each sow whose Status_aktuell is in the list, ordered by
            // Sau, with no join and no day filter.
            String sql = "select * " +
                         "from valtedor_StammSau " +
                         "where Status_aktuell in ("+StatusAktuell+") " +
                         "order by Sau";

            var dtSau = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_StammSau>
                              (sql);

            return dtSau;
        }
        public static IEnumerable<Report> getSauDatenBelegt(String StatusAktuell, String AnzahlTage)
        {
            // StatusTage is the whole number of days from BelDat to now: JULIANDAY gives
            // fractional days and the int cast truncates, so 12.8 days yields 12. If SQLite cannot
            // read BelDat as a date, StatusTage is NULL and the row fails the day filter. The
            // subquery keeps only the skProd row with the highest BelNr that has a BelDat. Sows
            // with no such row drop out because their BelNr is NULL. The where clause reuses the
            // select alias StatusTage, which SQLite allows.
            String sql = "select valtedor_StammSau.DSaID,  " +
                         "Sau, Status_aktuell," +
                         "cast((JULIANDAY(DATETIME('now')) - JULIANDAY(DATETIME(BelDat))) as int) StatusTage, " +
                         "Gruppe " +
                         "from valtedor_StammSau " +
                         "left join valtedor_skProd on valtedor_StammSau.DSaID = valtedor_skProd.DSaID " +
                         "where Status_aktuell in (" + StatusAktuell + ") " +
                         "and Kennz_kue_Amme == '0' " +
                         "and valtedor_skProd.BelNr = (select max(valtedor_skProd.BelNr) from valtedor_skProd " +
                                                    "where valtedor_skProd.DSaID = valtedor_StammSau.DSaID " +
                                                    "and BelDat is not null ) " +
                         "and StatusTage >= cast(? as integer) " +
                         "order by StatusTage desc, Sau";

            // AnzahlTage is bound as text and cast in SQL, so "21" becomes 21. Non-numeric text
            // casts to 0, leaving only StatusTage >= 0. Sows with the most days come first.
            var dtSau = ServiceLocator.Datenbank.GetConnectionDB().Query<Report>
                              (sql, AnzahlTage);

            return dtSau;
        }
        public static IEnumerable<Report> getSauDatenBelegt(String StatusAktuell, String AnzahlTageVon, String AnzahlTageBis)
        {
            // Empty bounds become 0 and 9999, so one blank side gives an open range: "" and "30"
            // means 0 to 30 days. A null bound is not replaced and then matches no row.
            if (AnzahlTageVon == "")
            {
                AnzahlTageVon = "0";
            }
            if (AnzahlTageBis == "")
            {
                AnzahlTageBis = "9999";
            }

            // Same query as the single-limit overload plus an inclusive upper bound; results run
            // from the fewest days upward.
            String sql = "select valtedor_StammSau.DSaID,  " +
                         "Sau, Status_aktuell," +
                         "cast((JULIANDAY(DATETIME('now')) - JULIANDAY(DATETIME(BelDat))) as int) StatusTage, " +
                         "Gruppe " +
                         "from valtedor_StammSau " +
                         "left join valtedor_skProd on valtedor_StammSau.DSaID = valtedor_skProd.DSaID " +
                         "where Status_aktuell in (" + StatusAktuell + ") " +
                         "and Kennz_kue_Amme == '0' " +
                         "and valtedor_skProd.BelNr = (select max(valtedor_skProd.BelNr) from valtedor_skProd " +
                                                    "where valtedor_skProd.DSaID = valtedor_StammSau.DSaID " +
                                                    "and BelDat is not null ) " +
                         "and StatusTage >= cast(? as integer) "+
                         "and StatusTage <= cast(? as integer) " +
                         "order by StatusTage asc, Sau";

            var dtSau = ServiceLocator.Datenbank.GetConnectionDB().Query<Report>
                              (sql, AnzahlTageVon, AnzahlTageBis);

            return dtSau;
        }
        public static IEnumerable<Report> getSauDatenFerkel(String StatusAktuell, String AnzahlTage)
        {
            // Same shape as getSauDatenBelegt, but StatusTage counts days since WurfDat. The
            // subquery picks the highest BelNr that has a WurfDat, which need not be the newest
            // BelNr overall.
            String sql = "select valtedor_StammSau.DSaID,  " +
                         "Sau, Status_aktuell," +
                         "cast((JULIANDAY(DATETIME('now')) - JULIANDAY(DATETIME(WurfDat))) as int) StatusTage, " +
                         "Gruppe " +
                         "from valtedor_StammSau " +
                         "left join valtedor_skProd on valtedor_StammSau.DSaID = valtedor_skProd.DSaID " +
                         "where Status_aktuell in (" + StatusAktuell + ") " +
                         "and Kennz_kue_Amme == '0' " +
                         "and valtedor_skProd.BelNr = (select max(valtedor_skProd.BelNr) from valtedor_skProd " +
                                                    "where valtedor_skProd.DSaID = valtedor_StammSau.DSaID " +
                                                    "and WurfDat is not null ) " +
                         "and StatusTage >= cast(? as integer) " +
                         "order by StatusTage desc, Sau";

            var dtSau = ServiceLocator.Datenbank.GetConnectionDB().Query<Report>
                              (sql, AnzahlTage);

            return dtSau;
        }
        public static IEnumerable<Report> getSauDatenAbgesetzt(String StatusAktuell, String AnzahlTage)
        {
            // Same shape again, counting days since AbsDat and choosing the highest BelNr that has
            // an AbsDat.
            String sql = "select valtedor_StammSau.DSaID,  " +
                         "Sau, Status_aktuell," +
                         "cast((JULIANDAY(DATETIME('now')) - JULIANDAY(DATETIME(AbsDat))) as int) StatusTage, " +
                         "Gruppe " +
                         "from valtedor_StammSau " +
                         "left join valtedor_skProd on valtedor_StammSau.DSaID = valtedor_skProd.DSaID " +
                         "where Status_aktuell in (" + StatusAktuell + ") " +
                         "and Kennz_kue_Amme == '0' " +
                         "and valtedor_skProd.BelNr = (select max(valtedor_skProd.BelNr) from valtedor_skProd " +
                                                       "where valtedor_skProd.DSaID = valtedor_StammSau.DSaID " +
                                                       "and AbsDat is not null ) " +
                         "and StatusTage >= cast(? as integer) " +
                         "order by StatusTage desc, Sau";

            var dtSau = ServiceLocator.Datenbank.GetConnectionDB().Query<Report>
                              (sql, AnzahlTage);

            return dtSau;
        }
    }
}
