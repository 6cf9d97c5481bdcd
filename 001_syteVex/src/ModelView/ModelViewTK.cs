/*
 * Stores, removes and reads 'TK_Kontrolle' records in valtedor_vorgaenge, keyed by sow id in Para4
 * and date text in Para5, with the value in Para6. Inserts go to both the main and the settings
 * database, while deletes and reads use only the main one.
 */
using System;
using System.Collections.Generic;
using SQLite.Net;
using syteVex.DatenModel;
using syteVex.Interface;

namespace syteVex.ModelView
{
    public class ModelViewTK
    {
        public static void vorgaengeLoeschen(String DsaId, String Datum)
        {
            String sql = "DELETE from valtedor_vorgaenge "+
                         "WHERE Para4=? "+
                         "AND Para1='TK_Kontrolle' "+
                         "AND Para5=?";
            ServiceLocator.Datenbank.GetConnectionDB().Execute(sql, DsaId, Datum);
        }

        public static void vorgaengeEintragen(String DsaId, String Datum, String tkWert)
        {
            // Datum is a string, so the dd.MM.yyyy pattern does not reformat it. Para5 keeps the
            // text exactly as passed, so vorgaengeLoeschen and vorgaenge only match when given the
            // same text.
            String sql = "INSERT into valtedor_vorgaenge(Para1,Para2,Para3,Para4,Para5,Para6)"                                                  +
                         "VALUES ('TK_Kontrolle','"+string.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now)+"','0',?,?,?)";

            var conn = ServiceLocator.Datenbank.GetConnectionDB();
            var conn_settings = ServiceLocator.Datenbank.GetConnectionSettingsDB();
            conn.Execute(sql, DsaId, string.Format("{0:dd.MM.yyyy}", Datum), tkWert);
            conn_settings.Query<valtedor_vorgaenge>(sql, DsaId, string.Format("{0:dd.MM.yyyy}", Datum), tkWert);
        }

        public static IEnumerable<valtedor_vorgaenge> vorgaenge(String DsaId, String Datum)
        {
            String sql = "SELECT * from valtedor_vorgaenge "+
                         "WHERE Para4=? "+
                         "AND Para1='TK_Kontrolle' "+
                         "AND Para5=? order by Para2";
            return ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_vorgaenge>(sql, DsaId, Datum);
        }
    }
}
