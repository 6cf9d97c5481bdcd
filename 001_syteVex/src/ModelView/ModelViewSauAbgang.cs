/*
 * Records a sow's departure as a 'Sau' row in valtedor_vorgaenge, applying the same delete and
 * insert to both the main and the settings database so they hold matching rows.
 */
using SQLite.Net;
using syteVex.DatenModel;
using syteVex.Interface;
using System;

namespace syteVex.ModelView
{
    public class ModelViewSauAbgang
    {
        #region "Daten speichern"
        public static void datenSpeichern(String DSaID, String AbgDatum, String AbgGrund, String AbgAbnehmer)
        {
            var conn_settings = ServiceLocator.Datenbank.GetConnectionDB();
            var conn_settingsDB = ServiceLocator.Datenbank.GetConnectionSettingsDB();

            // Deleting the sow's 'Sau' rows with empty Para7 first means repeated calls replace
            // that row rather than add another. Query is used here to run statements that return
            // no rows.
            conn_settings.Query<valtedor_vorgaenge>("delete from valtedor_vorgaenge where Para1='Sau' and Para7='' and Para4=?", DSaID);
            conn_settingsDB.Query<valtedor_vorgaenge>("delete from valtedor_vorgaenge where Para1='Sau' and Para7='' and Para4=?", DSaID);

            // Para2 gets the current time as literal text and Para3 gets '0'. AbgDatum is already
            // a string, so the format pattern has no effect and the date is stored as passed.
            String insert = "insert into valtedor_vorgaenge (Para1, Para2, Para3, Para4, Para14, Para15, Para20)" + 
                            "values ('Sau', '"+string.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now)+"','0'," + 
                            "?, ?, ?, ?)";

            conn_settings.Query<valtedor_vorgaenge>(insert, DSaID, string.Format("{0:dd.MM.yyyy HH:mm:ss}", AbgDatum), AbgGrund, AbgAbnehmer);
            conn_settingsDB.Query<valtedor_vorgaenge>(insert, DSaID, string.Format("{0:dd.MM.yyyy HH:mm:ss}", AbgDatum), AbgGrund, AbgAbnehmer);
        }
        #endregion
    }
}
