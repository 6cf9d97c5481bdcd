/*
 * Local SQLite access for the Android app. getData reads SQL results into a DataTable; setData
 * writes to the main database and repeats any statement naming valtedor_vorgaenge on the settings
 * database, so both hold the same event rows. The *_SQL_Generieren methods only build INSERT text
 * for valtedor_vorgaenge: Para1 event type, Para2 current time, Para3 '0', Para4 DSaID, values
 * from Para5 on. The Versetzen checks look up and null earlier transfer entries. Datenbank_Droid
 * hands out SQLite.Net connections and first copies a bundled database into place when the file is
 * missing.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using System.Data;
using Mono.Data.Sqlite;
using System.Data.SqlClient;
using SQLite.Net;
using SQLite.Net.Platform.XamarinAndroid;
using Xamarin.Forms;
using Android.OS;
using syteVex.Klassen;

namespace syteVex.Droid.Klassen
{
    partial class Datenbank
    {
        /// <summary>
        /// These values are copied once when the class is initialised; later changes to the
        /// Settings values are not seen here.
        /// </summary>
        public static string pfad = syteVex.Klassen.Settings.pfad;
        public static string connectionString = syteVex.Klassen.Settings.connectionString;
        public static string connectionStringSettings = syteVex.Klassen.Settings.connectionStringSettings;

        /// <summary>
        /// Shared step counter for updateProgress; because it is static, it keeps counting across
        /// calls until some code sets it back.
        /// </summary>
        public static int progress = 0;

        /// <summary>
        /// Advances the dialog by exactly one step per call, e.g. after 25 calls since progress was
        /// 0 the dialog shows 25 of its Max.
        /// </summary>
        public static void updateProgress(ProgressDialog progress_dialog, Handler progress_handler)
        {
            progress++;
            progress_dialog.Progress = progress;
            progress_handler.SendEmptyMessage(0);
        }

        public static void demoDBerstellen()
        {
            if (!File.Exists(pfad))
            {
            }
        }

        /// <summary>
        /// Runs a query and returns all rows in a table named "valtedor"; the connection comes from
        /// GetConnection().
        /// </summary>
        public static DataTable getData(string sqlString)
        {
            SqliteConnection dbc = GetConnection();
            DataTable d = new DataTable("valtedor");
            SqliteCommand dbcmd = new SqliteCommand(sqlString, dbc);
            SqliteDataAdapter sda = new SqliteDataAdapter();
            sda.SelectCommand = dbcmd;

            try
            {
                // If the connection is closed, Fill opens it and closes it again afterwards; any
                // error is rethrown unchanged to the caller.
                sda.Fill(d);
            }
            catch (Exception ex)
            {
                System.String s = ex.Message;
                throw;
            }

            return (d);
        }
        /// <summary>
        /// Executes a statement without results; each call opens its own connection to
        /// connectionString.
        /// </summary>
        public static void setData(string sqlString)
        {
            try
            {
                SqliteConnection dbc1 = new SqliteConnection(connectionString);
                dbc1.Open();
                SqliteCommand dbcmd = new SqliteCommand(sqlString, dbc1);
                dbcmd.ExecuteNonQuery();
                dbc1.Close();

                // The test is a case-insensitive substring match on the whole SQL text, so a
                // statement is mirrored even when valtedor_vorgaenge appears only inside a value.
                // The main database is written first; if the settings write fails, the main change
                // already stands and the exception reaches the caller.
                if (sqlString.ToLower().Contains("valtedor_vorgaenge"))
                {
                    SqliteConnection dbc = new SqliteConnection(connectionStringSettings);
                    dbc.Open();
                    dbcmd = new SqliteCommand(sqlString, dbc);
                    dbcmd.ExecuteNonQuery();
                    dbc.Close();
                }
            }
            catch (Exception ex)
            {
                System.String s = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside '...' in SQL, e.g. O'Neil becomes
        /// O''Neil. null stays null and concatenates as nothing, giving an empty '' value, not SQL
        /// NULL.
        /// </summary>
        private static string SqlText(string wert)
        {
            return wert == null ? null : wert.Replace("'", "''");
        }

        /// <summary>
        /// Builds the 'Abferkeln' row: Para5 Wurfdatum, Para6 lebend, Para7 tot, Para8 Mumien,
        /// Para9 Kom1, Para10 kom2, Para11 Bem. The string is returned, not executed.
        /// </summary>
        public static string Abferkeln_SQL_Generieren(string DSaID, string Wurfdatum, string lebend, string tot, string Mumien, string Kom1, string kom2, string Bem)
        {

            // Empty counts are stored as "0"; tot and Mumien must not be null, or Length throws
            // NullReferenceException.
            if (Mumien.Length < 1)
                Mumien = "0";

            if (tot.Length < 1)
                tot = "0";

            // Wurfdatum is a string, so the {0:dd.MM.yyyy} format has no effect and the text is
            // stored as passed; Para2 takes the device's current local time.
            return "INSERT into valtedor_vorgaenge(Para1,Para2,Para3,Para4,Para5,Para6,Para7,Para8,Para9,Para10,Para11) VALUES ('Abferkeln','" + string.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now) + "','0','" + SqlText(DSaID) + "','" + SqlText(string.Format("{0:dd.MM.yyyy}", Wurfdatum)) + "','" + SqlText(lebend) + "','" + SqlText(tot) + "','" + SqlText(Mumien) + "','" + SqlText(Kom1) + "','" + SqlText(kom2) + "','" + SqlText(Bem) + "')";
        }

        /// <summary>
        /// 'Absetzen' layout: Para5 Absetzdatum, Para6 Abgesetzt_gesamt, Para7 weiblich (empty
        /// becomes "0", null throws), Para8 Kom1, Para9 kom2, Para10 Bem, and Para11 repeats the
        /// current time from Para2.
        /// </summary>
        public static string Absetzen_SQL_Generieren(string DSaID, string Absetzdatum, string Abgesetzt_gesamt, string weiblich, string Kom1, string kom2, string Bem)
        {

            if (weiblich.Length < 1)
                weiblich = "0";

            return "INSERT into valtedor_vorgaenge(Para1,Para2,Para3,Para4,Para5,Para6,Para7,Para8,Para9,Para10,Para11) VALUES ('Absetzen','" + string.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now) + "','0','" + SqlText(DSaID) + "','" + SqlText(string.Format("{0:dd.MM.yyyy}", Absetzdatum)) + "','" + SqlText(Abgesetzt_gesamt) + "','" + SqlText(weiblich) + "','" + SqlText(Kom1) + "','" + SqlText(kom2) + "','" + SqlText(Bem) + "','" + string.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now) + "')";
        }

        /// <summary>
        /// 'Verluste' with up to nine count/reason pairs: pair n goes to Para(3+2n) and Para(4+2n),
        /// so pair 1 fills Para5/Para6 and pair 9 fills Para21/Para22. Unused pairs are stored as
        /// '' values.
        /// </summary>
        public static string Verluste_SQL_Generieren(string DsaId, string Anzahl1, string Grund1, string Anzahl2, string Grund2, string Anzahl3, string Grund3, string Anzahl4, string Grund4, string Anzahl5, string Grund5, string Anzahl6, string Grund6, string Anzahl7, string Grund7, string Anzahl8, string Grund8, string Anzahl9, string Grund9)
        {

            return "INSERT into valtedor_vorgaenge(Para1,Para2,Para3,Para4,Para5,Para6,Para7,Para8,Para9,Para10,Para11,Para12,Para13,Para14, Para15, Para16, Para17, Para18, Para19, Para20, Para21, Para22) VALUES ('Verluste','" + string.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now) + "','0','" + SqlText(DsaId) + "','" + SqlText(Anzahl1) + "','" + SqlText(Grund1) + "','" + SqlText(Anzahl2) + "','" + SqlText(Grund2) + "','" + SqlText(Anzahl3) + "','" + SqlText(Grund3) + "','" + SqlText(Anzahl4) + "','" + SqlText(Grund4) + "','" + SqlText(Anzahl5) + "','" + SqlText(Grund5) + "','" + SqlText(Anzahl6) + "','" + SqlText(Grund6) + "','" + SqlText(Anzahl7) + "','" + SqlText(Grund7) + "','" + SqlText(Anzahl8) + "','" + SqlText(Grund8) + "','" + SqlText(Anzahl9) + "','" + SqlText(Grund9) + "')";
        }

        /// <summary>
        /// Clears counts in valtedor_vers for one pair of a transfer. Grund is used as the DSaID of
        /// the row to change, and DsaID as the value looked for in Vers1SauIntern to
        /// Vers10SauIntern; in every slot where it matches, that slot's VersNAnz is set to null.
        /// Example: Grund "17", DsaID "42", and a row of 17 with Vers3SauIntern = 42 gets Vers3Anz
        /// = null.
        /// </summary>
        public static void Pruef_Versetzen_Vorhanden_valtedor_ver(string Anzahl, string Grund, string DsaID)
        {
            if (Anzahl == null && Grund == null)
                return;

            // Returns when both Anzahl and Grund are null or empty.
            if (string.IsNullOrEmpty(Anzahl) && string.IsNullOrEmpty(Grund))
                return;

            long zahl;
            // Both ids must parse as long because they are inserted into the SQL unquoted as
            // numbers; otherwise the method does nothing. Anzahl itself is not parsed here.
            if (!long.TryParse(Grund, out zahl) || !long.TryParse(DsaID, out zahl))
                return;


            DataTable dt = Datenbank.getData("select * from valtedor_vers" +
                            "    where DSaID = " + Grund +
                            "    and(" +
                            "        Vers1SauIntern = " + DsaID + " or" +
                            "        Vers2SauIntern = " + DsaID + " or" +
                            "        Vers3SauIntern = " + DsaID + " or" +
                            "        Vers4SauIntern = " + DsaID + " or" +
                            "        Vers5SauIntern = " + DsaID + " or" +
                            "        Vers6SauIntern = " + DsaID + " or" +
                            "        Vers7SauIntern = " + DsaID + " or" +
                            "        Vers8SauIntern = " + DsaID + " or" +
                            "        Vers9SauIntern = " + DsaID + " or" +
                            "        Vers10SauIntern = " + DsaID + "" +
                            "    ); ");

            // Ten separate updates, each on its own connection through setData; the text names
            // valtedor_vers, not valtedor_vorgaenge, so nothing is mirrored to the settings
            // database.
            if (dt.Rows.Count > 0)
            {
                Datenbank.setData("update valtedor_vers set Vers1Anz = null where DSaID = " + Grund + " and Vers1SauIntern = " + DsaID);
                Datenbank.setData("update valtedor_vers set Vers2Anz = null where DSaID = " + Grund + " and Vers2SauIntern = " + DsaID);
                Datenbank.setData("update valtedor_vers set Vers3Anz = null where DSaID = " + Grund + " and Vers3SauIntern = " + DsaID);
                Datenbank.setData("update valtedor_vers set Vers4Anz = null where DSaID = " + Grund + " and Vers4SauIntern = " + DsaID);
                Datenbank.setData("update valtedor_vers set Vers5Anz = null where DSaID = " + Grund + " and Vers5SauIntern = " + DsaID);
                Datenbank.setData("update valtedor_vers set Vers6Anz = null where DSaID = " + Grund + " and Vers6SauIntern = " + DsaID);
                Datenbank.setData("update valtedor_vers set Vers7Anz = null where DSaID = " + Grund + " and Vers7SauIntern = " + DsaID);
                Datenbank.setData("update valtedor_vers set Vers8Anz = null where DSaID = " + Grund + " and Vers8SauIntern = " + DsaID);
                Datenbank.setData("update valtedor_vers set Vers9Anz = null where DSaID = " + Grund + " and Vers9SauIntern = " + DsaID);
                Datenbank.setData("update valtedor_vers set Vers10Anz = null where DSaID = " + Grund + " and Vers10SauIntern = " + DsaID);

            }

        }

        /// <summary>
        /// Tells whether a stored 'Versetzen' row for Grund (in Para4) already holds DsaID in any
        /// of the even columns Para6 to Para22. Returns true also when both Anzahl and Grund are
        /// null or empty, so an empty pair counts as present.
        /// </summary>
        public static bool Pruef_Versetzen_Schon_Vorhanden(string Anzahl, string Grund, string DsaID)
        {
            if (Anzahl == null && Grund == null)
                return true;

            if (string.IsNullOrEmpty(Anzahl) && string.IsNullOrEmpty(Grund))
                return true;

            // A non-empty Anzahl must be an integer string, otherwise Convert.ToInt32 throws
            // FormatException before any query runs.
            int a = string.IsNullOrEmpty(Anzahl) ? 0 : Convert.ToInt32(Anzahl) * -1;

            Grund = SqlText(Grund);
            DsaID = SqlText(DsaID);

            // Ids are compared as quoted text, so "42" and "042" do not match.
            DataTable dt = Datenbank.getData("SELECT * FROM valtedor_vorgaenge where Para1='Versetzen' AND Para4='" + Grund + "' AND ((Para6='" + DsaID + "') OR (Para8='" + DsaID + "') OR (Para10='" + DsaID + "') OR (Para12='" + DsaID + "') OR (Para14='" + DsaID + "') OR (Para16='" + DsaID + "') OR (Para18='" + DsaID + "') OR (Para20='" + DsaID + "') OR (Para22='" + DsaID + "')) ");

            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Removes DsaID from earlier 'Versetzen' rows of Grund: for each slot pair Para5/Para6 up
        /// to Para21/Para22 whose id column equals DsaID, both count and id are set to null. Empty
        /// input returns early, and a non-integer Anzahl throws as in
        /// Pruef_Versetzen_Schon_Vorhanden.
        /// </summary>
        public static void Pruef_Versetzen_Schon_Vorhanden_AufNullSetzen(string Anzahl, string Grund, string DsaID)
        {
            if (Anzahl == null && Grund == null)
                return;

            if (string.IsNullOrEmpty(Anzahl) && string.IsNullOrEmpty(Grund))
                return;

            int a = string.IsNullOrEmpty(Anzahl) ? 0 : Convert.ToInt32(Anzahl) * -1;

            Grund = SqlText(Grund);
            DsaID = SqlText(DsaID);

            // Each slot is read and updated separately; because these statements name
            // valtedor_vorgaenge, every update also runs against the settings database through
            // setData.
            DataTable dt = Datenbank.getData("SELECT * FROM valtedor_vorgaenge where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para6 ='" + DsaID + "'");
            if (dt.Rows.Count > 0)
                Datenbank.setData("Update valtedor_vorgaenge set Para5=null, Para6=null where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para6 ='" + DsaID + "'");

            dt = Datenbank.getData("SELECT * FROM valtedor_vorgaenge where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para8 ='" + DsaID + "'");
            if (dt.Rows.Count > 0)
                Datenbank.setData("Update valtedor_vorgaenge set Para7=null, Para8=null where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para8 ='" + DsaID + "'");

            dt = Datenbank.getData("SELECT * FROM valtedor_vorgaenge where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para10 ='" + DsaID + "'");
            if (dt.Rows.Count > 0)
                Datenbank.setData("Update valtedor_vorgaenge set Para9=null, Para10=null where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para10 ='" + DsaID + "'");

            dt = Datenbank.getData("SELECT * FROM valtedor_vorgaenge where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para12 ='" + DsaID + "'");
            if (dt.Rows.Count > 0)
                Datenbank.setData("Update valtedor_vorgaenge set Para11=null, Para12=null where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para12 ='" + DsaID + "'");

            dt = Datenbank.getData("SELECT * FROM valtedor_vorgaenge where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para14 ='" + DsaID + "'");
            if (dt.Rows.Count > 0)
                Datenbank.setData("Update valtedor_vorgaenge set Para13=null, Para14=null where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para14 ='" + DsaID + "'");

            dt = Datenbank.getData("SELECT * FROM valtedor_vorgaenge where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para16 ='" + DsaID + "'");
            if (dt.Rows.Count > 0)
                Datenbank.setData("Update valtedor_vorgaenge set Para15=null, Para16=null where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para16 ='" + DsaID + "'");

            dt = Datenbank.getData("SELECT * FROM valtedor_vorgaenge where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para18 ='" + DsaID + "'");
            if (dt.Rows.Count > 0)
                Datenbank.setData("Update valtedor_vorgaenge set Para17=null, Para18=null where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para18 ='" + DsaID + "'");

            dt = Datenbank.getData("SELECT * FROM valtedor_vorgaenge where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para20 ='" + DsaID + "'");
            if (dt.Rows.Count > 0)
                Datenbank.setData("Update valtedor_vorgaenge set Para19=null, Para20=null where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para20 ='" + DsaID + "'");

            dt = Datenbank.getData("SELECT * FROM valtedor_vorgaenge where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para22 ='" + DsaID + "'");
            if (dt.Rows.Count > 0)
                Datenbank.setData("Update valtedor_vorgaenge set Para21=null, Para22=null where Para1='Versetzen' AND Para4 ='" + Grund + "' and Para22 ='" + DsaID + "'");

        }

        /// <summary>
        /// Before the INSERT is built, each of the nine pairs runs
        /// Pruef_Versetzen_Vorhanden_valtedor_ver, which changes valtedor_vers right away, even if
        /// the returned INSERT is never executed. Pairs map to Para5/Para6 up to Para21/Para22 as
        /// in Verluste.
        /// </summary>
        public static string Versetzen_SQL_Generieren(string DsaId, string Anzahl1, string Grund1, string Anzahl2, string Grund2, string Anzahl3, string Grund3, string Anzahl4, string Grund4, string Anzahl5, string Grund5, string Anzahl6, string Grund6, string Anzahl7, string Grund7, string Anzahl8, string Grund8, string Anzahl9, string Grund9)
        {
            Pruef_Versetzen_Vorhanden_valtedor_ver(Anzahl1, Grund1, DsaId);
            Pruef_Versetzen_Vorhanden_valtedor_ver(Anzahl2, Grund2, DsaId);
            Pruef_Versetzen_Vorhanden_valtedor_ver(Anzahl3, Grund3, DsaId);
            Pruef_Versetzen_Vorhanden_valtedor_ver(Anzahl4, Grund4, DsaId);
            Pruef_Versetzen_Vorhanden_valtedor_ver(Anzahl5, Grund5, DsaId);
            Pruef_Versetzen_Vorhanden_valtedor_ver(Anzahl6, Grund6, DsaId);
            Pruef_Versetzen_Vorhanden_valtedor_ver(Anzahl7, Grund7, DsaId);
            Pruef_Versetzen_Vorhanden_valtedor_ver(Anzahl8, Grund8, DsaId);
            Pruef_Versetzen_Vorhanden_valtedor_ver(Anzahl9, Grund9, DsaId);

            return "INSERT into valtedor_vorgaenge(Para1,Para2,Para3,Para4,Para5,Para6,Para7,Para8,Para9,Para10,Para11,Para12,Para13,Para14, Para15, Para16, Para17, Para18, Para19, Para20, Para21, Para22) VALUES ('Versetzen','" + string.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now) + "','0','" + SqlText(DsaId) + "','" + SqlText(Anzahl1) + "','" + SqlText(Grund1) + "','" + SqlText(Anzahl2) + "','" + SqlText(Grund2) + "','" + SqlText(Anzahl3) + "','" + SqlText(Grund3) + "','" + SqlText(Anzahl4) + "','" + SqlText(Grund4) + "','" + SqlText(Anzahl5) + "','" + SqlText(Grund5) + "','" + SqlText(Anzahl6) + "','" + SqlText(Grund6) + "','" + SqlText(Anzahl7) + "','" + SqlText(Grund7) + "','" + SqlText(Anzahl8) + "','" + SqlText(Grund8) + "','" + SqlText(Anzahl9) + "','" + SqlText(Grund9) + "')";
        }

        /// <summary>
        /// Same column layout as Verluste with Para1 'Anomalien'; builds the text only and touches
        /// no table.
        /// </summary>
        public static string Anomalien_SQL_Generieren(string DsaId, string Anzahl1, string Grund1, string Anzahl2, string Grund2, string Anzahl3, string Grund3, string Anzahl4, string Grund4, string Anzahl5, string Grund5, string Anzahl6, string Grund6, string Anzahl7, string Grund7, string Anzahl8, string Grund8, string Anzahl9, string Grund9)
        {
            return "INSERT into valtedor_vorgaenge(Para1,Para2,Para3,Para4,Para5,Para6,Para7,Para8,Para9,Para10,Para11,Para12,Para13,Para14,Para15, Para16, Para17, Para18, Para19, Para20, Para21, Para22) VALUES ('Anomalien','" + string.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now) + "','0','" + SqlText(DsaId) + "','" + SqlText(Anzahl1) + "','" + SqlText(Grund1) + "','" + SqlText(Anzahl2) + "','" + SqlText(Grund2) + "','" + SqlText(Anzahl3) + "','" + SqlText(Grund3) + "','" + SqlText(Anzahl4) + "','" + SqlText(Grund4) + "','" + SqlText(Anzahl5) + "','" + SqlText(Grund5) + "','" + SqlText(Anzahl6) + "','" + SqlText(Grund6) + "','" + SqlText(Anzahl7) + "','" + SqlText(Grund7) + "','" + SqlText(Anzahl8) + "','" + SqlText(Grund8) + "','" + SqlText(Anzahl9) + "','" + SqlText(Grund9) + "')";
        }

    }

    /// <summary>
    /// IDatenbank for Android: connections to the main and settings database files, each created
    /// from a bundled raw resource on first access.
    /// </summary>
    public class Datenbank_Droid : syteVex.Interface.IDatenbank
    {
        private static Object locker = new Object();
        
        /// <summary>
        /// Copies Resource.Raw.valtedor_btr to Settings.pfad when the file is missing, then opens
        /// it; an existing file is opened as it is and not overwritten. Each call returns a new
        /// connection owned by the caller.
        /// </summary>
        public SQLiteConnection GetConnectionDB()
        {
            string dbFile = syteVex.Klassen.Settings.pfad; 
            if (!File.Exists(dbFile))
            {
                var s = Xamarin.Forms.Forms.Context.Resources.OpenRawResource(Resource.Raw.valtedor_btr);
                // OpenOrCreate on a missing file creates it; the copy finishes and closes the
                // stream before the connection is opened.
                FileStream writeStream = new FileStream(dbFile, FileMode.OpenOrCreate, FileAccess.Write);
                ReadWriteStream(s, writeStream);
            }
            return new SQLiteConnection(new SQLitePlatformAndroidN(), dbFile);
        }
        public SQLiteConnection GetConnectionSettingsDB()
        {
            // Same pattern for the settings database, seeded from Resource.Raw.valtedor at
            // Settings.pfadSettings.
            string dbFile = syteVex.Klassen.Settings.pfadSettings;
            if (!File.Exists(dbFile))
            {
                var s = Xamarin.Forms.Forms.Context.Resources.OpenRawResource(Resource.Raw.valtedor);
                FileStream writeStream = new FileStream(dbFile, FileMode.OpenOrCreate, FileAccess.Write);
                ReadWriteStream(s, writeStream);
            }
            return new SQLiteConnection(new SQLitePlatformAndroidN(), dbFile);
        }

        /// <summary>
        /// Copies in 256-byte chunks until Read returns 0, then closes both streams, so callers
        /// must not use either stream afterwards.
        /// </summary>
        void ReadWriteStream(Stream readStream, Stream writeStream)
        {
            int Length = 256;
            Byte[] buffer = new Byte[Length];
            int bytesRead = readStream.Read(buffer, 0, Length);
            // write the required bytes
            while (bytesRead > 0)
            {
                writeStream.Write(buffer, 0, bytesRead);
                bytesRead = readStream.Read(buffer, 0, Length);
            }
            readStream.Close();
            writeStream.Close();
        }
    }
}
