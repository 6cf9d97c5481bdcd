/*
 * Reads and records single-animal data kept in valtedor_SfETier. Lookups by IdentNr, optionally
 * narrowed by SauName and WurfDat, return the matching rows or null when none match. getVorgang
 * searches valtedor_vorgaenge by record type and a column chosen by the caller. saveTransponder
 * writes one 'SfETier' row with the animal's fields and a new transponder value into
 * valtedor_vorgaenge, first in the main database and then in the settings database.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using syteVex.Klassen;
using syteVex.Model;
using syteVex.Interface;
using Xamarin.Forms;
using syteVex.DatenModel;

namespace syteVex.ModelView {
    public class ModelViewEinzeltier {
        //Anzeige für Transpondernummer
        public static List<String> getItemsTierIdent() {
            // There is no where or order clause, so every IdentNr is listed in the order the
            // database returns, with no blank entry.
            string SQL = "select * from valtedor_SfETier";
            List<String> Items = new List<String>();
            var datas = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_SfETier>(SQL);

            foreach (var item in datas) {
                Items.Add(item.IdentNr);
            }
            return Items;
        }
        // Daten Einzeltier holen
        public static IEnumerable<valtedor_SfETier> getTierData(string TierIdent) {
            // Returns null rather than an empty sequence when nothing matches, so callers must
            // test for null. A null TierIdent is searched as "".
            string SQL = "select * from valtedor_SfETier where IdentNr = ?";

            IEnumerable<valtedor_SfETier> datas = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_SfETier>(SQL, TierIdent ?? "");

            if (datas.Count() > 0) {

                return datas;
            }
            return null;
        } 
        // Daten Einzeltier holen Sauen
        public static IEnumerable<valtedor_SfETier> getTierData(string TierIdent, string MutterID = null) {
            string SQL = "select * from valtedor_SfETier where IdentNr = ? and SauName = ?";

            IEnumerable<valtedor_SfETier> datas = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_SfETier>(SQL, TierIdent ?? "", MutterID ?? "");

            if (datas.Count() > 0) {

                return datas;
            }
            return null;
        } 
        // Daten Einzeltier holen Ferkel
        public static IEnumerable<valtedor_SfETier> getTierData(string TierIdent, string MutterID = null, string WurfDt = null) {
            string SQL = "select * from valtedor_SfETier where IdentNr = ? and SauName = ? and WurfDat = ?";

            IEnumerable<valtedor_SfETier> datas = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_SfETier>(SQL, TierIdent ?? "", MutterID ?? "", WurfDt ?? "");

            if (datas.Count() > 0) {

                return datas;
            }
            return null;
        }
        public static IEnumerable<valtedor_vorgaenge> getVorgang(string Satzart, string Parameter, string TierIdent) {
            var db = ServiceLocator.Datenbank.GetConnectionDB();

            // Parameter is a column name written into the SQL text, while Satzart and TierIdent
            // are bound values. Example: Satzart "SfETier" with Parameter "Para10" finds the rows
            // saveTransponder wrote for that IdentNr.
            string SQL = "select * from valtedor_vorgaenge where Para1 = ? and " + Parameter + " = ?";

            IEnumerable<valtedor_vorgaenge> datas = db.Query<valtedor_vorgaenge>(SQL, Satzart ?? "", TierIdent ?? "");

            if (datas.Count() > 0) {

                return datas;
            }
            return null;
        }
        /// <summary>
        /// Inserts a valtedor_vorgaenge row with Para1 'SfETier' and Para3 '0' as literals, plus 22
        /// bound values for Para2 and Para4 to Para24. The same insert then runs on the main
        /// database and on the settings database.
        /// </summary>
        public static void saveTransponder(valtedor_SfETier SfETier, string transponder, string DSaId) {
            var db = ServiceLocator.Datenbank.GetConnectionDB();
            var dbSet = ServiceLocator.Datenbank.GetConnectionSettingsDB();

            string SQL = "insert into valtedor_vorgaenge (" +
                "Para1," +
                "Para2," +
                "Para3," +
                "Para4," +
                "Para5," +
                "Para6," +
                "Para7," +
                "Para8," +
                "Para9," +
                "Para10," +
                "Para11," +
                "Para12," +
                "Para13," +
                "Para14," +
                "Para15," +
                "Para16," +
                "Para17," +
                "Para18," +
                "Para19," +
                "Para20," +
                "Para21," +
                "Para22," +
                "Para23," +
                "Para24" +
                ")" +
                "VALUES (" +
                "'SfETier'," +
                "?," +
                "'0'," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?," +
                "?" +

                ")";
            // The order of these values must match the column list. Para2 gets the save time,
            // Para4 SauIntern, Para5 WurfDat and Para10 IdentNr, the new transponder lands in
            // Para12, and so on up to Para24 AbsGewDT. Dates are written as dd.MM.yyyy text, and a
            // null weighing date becomes "".
            object[] werte = new object[] {
                String.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now),
                SfETier.SauIntern.ToString(),
                String.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(SfETier.WurfDat)),
                SfETier.ETierIntern.ToString(),
                alsText(SfETier.Sex),
                SfETier.TotGeb.ToString(),
                alsText(SfETier.SexZust),
                alsText(SfETier.IdentNr),
                alsText(SfETier.TwinOhrm),
                alsText(transponder),
                SfETier.SfVerl.ToString(),
                alsText(SfETier.SfVerlDT),
                SfETier.SfAnom.ToString(),
                alsText(SfETier.VorVerw),
                alsText(SfETier.AmmeIntern),
                alsText(SfETier.Bemerkung_DEt_1),
                alsText(SfETier.GebGewKg),
                ((SfETier.GebGewDT != null) ? String.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(SfETier.GebGewDT)) : ""),
                alsText(SfETier.LZwGewKg),
                ((SfETier.LZwGewDT != null) ? String.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(SfETier.LZwGewDT)) : ""),
                alsText(SfETier.AbsGewKg),
                ((SfETier.AbsGewDT != null) ? String.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(SfETier.AbsGewDT)) : "")
            };
            // The insert is run through Query, first on the main database and then on the settings
            // database. If the first call throws, the second is not attempted.
            db.Query<valtedor_vorgaenge>(SQL, werte);
            dbSet.Query<valtedor_vorgaenge>(SQL, werte);

        }
        /// <summary>
        /// Turns null into "" so that missing fields are stored as empty text instead of null, and
        /// calls ToString on everything else.
        /// </summary>
        private static string alsText(object wert) {
            return (wert == null) ? "" : wert.ToString();
        }
    }
}
