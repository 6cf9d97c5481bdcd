using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// Android side of the settings: SQL access to the settings database valtedor.sdf (the farm
    /// database is reached through Datenbank), the chosen storage folder, and creating and updating
    /// the settings database from the template delivered as raw resource valtedor.
    /// </summary>
    public class Settings : syteVex.Klassen.Settings
    {
        // Vorlage der Einstellungsdatenbank
        private const int VorlageSettingsDb = Resource.Raw.valtedor;

        /// <summary>
        /// Ordner, der über das Storage Access Framework für die Sicherungsdateien gewählt wurde;
        /// null, solange keiner gewählt ist (MainActivity speichert ihn unter dem Schlüssel StorageUri).
        /// </summary>
        public static System.Uri StorageUri { get; set; }

        public static DataTable getData(string sqlString)
        {
            DataTable d = new DataTable("valtedor");
            try
            {
                using (SqliteConnection dbc = new SqliteConnection(connectionStringSettings))
                {
                    dbc.Open();
                    SqliteDataAdapter sda = new SqliteDataAdapter();
                    sda.SelectCommand = new SqliteCommand(sqlString, dbc);
                    sda.Fill(d);
                }
            }
            catch (Exception ex)
            {
                System.String s = ex.Message;
            }
            return (d);
        }

        public static void setData(string sqlString)
        {
            try
            {
                using (SqliteConnection dbc = new SqliteConnection(connectionStringSettings))
                {
                    dbc.Open();
                    SqliteCommand dbcmd = new SqliteCommand(sqlString, dbc);
                    dbcmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                System.String s = ex.Message;
            }
        }

        /// <summary>
        /// Alle Einstellungen; Spalten in der Reihenfolge ID, Bezeichnung, Wert.
        /// </summary>
        public static DataTable getSettings()
        {
            return getData("SELECT ID, Bezeichnung, Wert FROM T_Einstellungen");
        }

        /// <summary>
        /// Legt die Einstellungsdatenbank als Kopie der Vorlage an.
        /// </summary>
        public static void generateSettingsDb()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(pfadSettings));
            vorlageKopieren(pfadSettings);
        }

        /// <summary>
        /// Bringt eine vorhandene Einstellungsdatenbank auf den Stand der Vorlage: fehlende Tabellen
        /// werden mit dem CREATE-Text der Vorlage angelegt, fehlende Spalten mit ALTER TABLE ADD
        /// COLUMN ergänzt. Vorhandene Tabellen, Spalten und Daten bleiben unverändert.
        /// </summary>
        public static void updateSettingsDb()
        {
            string pfadVorlage = libaryDirectory + "/valtedor_vorlage.sdf";
            try
            {
                vorlageKopieren(pfadVorlage);
                using (SqliteConnection vorlage = new SqliteConnection("Data Source=" + pfadVorlage + ";Version=3;"))
                using (SqliteConnection einstellungen = new SqliteConnection(connectionStringSettings))
                {
                    vorlage.Open();
                    einstellungen.Open();

                    DataTable tabellen = new DataTable();
                    new SqliteDataAdapter("SELECT name, sql FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'", vorlage).Fill(tabellen);
                    foreach (DataRow tabelle in tabellen.Rows)
                    {
                        string name = tabelle["name"].ToString();
                        List<string> vorhandeneSpalten = spaltenLesen(einstellungen, name);
                        if (vorhandeneSpalten.Count == 0)
                        {
                            new SqliteCommand(tabelle["sql"].ToString(), einstellungen).ExecuteNonQuery();
                            continue;
                        }

                        SqliteCommand spaltenVorlage = new SqliteCommand("SELECT name, type, dflt_value FROM pragma_table_info(@tabelle)", vorlage);
                        spaltenVorlage.Parameters.Add(new SqliteParameter("@tabelle", name));
                        DataTable spalten = new DataTable();
                        new SqliteDataAdapter(spaltenVorlage).Fill(spalten);
                        foreach (DataRow spalte in spalten.Rows)
                        {
                            if (vorhandeneSpalten.Contains(spalte["name"].ToString().ToLower()))
                                continue;
                            string sql = "ALTER TABLE " + bezeichner(name) + " ADD COLUMN " + bezeichner(spalte["name"].ToString()) + " " + spalte["type"];
                            if (spalte["dflt_value"] != DBNull.Value)
                                sql += " DEFAULT " + spalte["dflt_value"];
                            new SqliteCommand(sql, einstellungen).ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.String s = ex.Message;
            }
            finally
            {
                if (File.Exists(pfadVorlage))
                    File.Delete(pfadVorlage);
            }
        }

        // Spaltennamen (klein geschrieben) einer Tabelle der Einstellungsdatenbank; leer, wenn es
        // die Tabelle nicht gibt.
        private static List<string> spaltenLesen(SqliteConnection dbc, string tabelle)
        {
            List<string> spalten = new List<string>();
            SqliteCommand dbcmd = new SqliteCommand("SELECT name FROM pragma_table_info(@tabelle)", dbc);
            dbcmd.Parameters.Add(new SqliteParameter("@tabelle", tabelle));
            using (SqliteDataReader reader = dbcmd.ExecuteReader())
            {
                while (reader.Read())
                    spalten.Add(reader.GetString(0).ToLower());
            }
            return spalten;
        }

        private static string bezeichner(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private static void vorlageKopieren(string ziel)
        {
            using (Stream vorlage = Xamarin.Forms.Forms.Context.Resources.OpenRawResource(VorlageSettingsDb))
            using (FileStream datei = new FileStream(ziel, FileMode.Create, FileAccess.Write))
            {
                vorlage.CopyTo(datei);
            }
        }
    }
}
