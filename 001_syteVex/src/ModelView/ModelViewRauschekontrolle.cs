/*
 * Records an event as a 'brunst' row in valtedor_vorgaenge, writing the same values to the main
 * database and the settings database.
 */
using System;

using syteVex.Klassen;
using syteVex.Model;
using syteVex.Interface;
using Xamarin.Forms;
using syteVex.DatenModel;

namespace syteVex.ModelView {
    public class ModelViewRauschekontrolle {
        public static void datenSpeichern(string DSaID, string Datum, string SpeicherCode) {
            var db = ServiceLocator.Datenbank.GetConnectionDB();
            var dbSet = ServiceLocator.Datenbank.GetConnectionSettingsDB();

            string SQL = "INSERT into valtedor_vorgaenge(Para1,Para2,Para3,Para4,Para5,Para6)VALUES ('brunst',?,'0',?,?,?)";
            // Para5 is Datum plus the current hour, so a date without a time, saved during the 14
            // o'clock hour, is stored at 14:00:00. Para2 holds the save time, and a null DSaID or
            // SpeicherCode becomes "".
            object[] werte = new object[] { String.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now), DSaID ?? "", String.Format("{0:dd.MM.yyyy HH:mm:ss}", Convert.ToDateTime(Datum).AddHours(DateTime.Now.Hour)), SpeicherCode ?? "" };
            db.Query<valtedor_vorgaenge>(SQL, werte);

            dbSet.Query<valtedor_vorgaenge>(SQL, werte);
        }
    }
}
