/*
 * Keeps the app's settings as static fields with built-in defaults and syncs them with
 * T_Einstellungen in the settings database, a table whose rows pair a Bezeichnung key with a text
 * Wert. initSettings reads every row into the fields, setSettings writes one pair back, and
 * getSettings reads a single value without touching the fields. setBtrData and datenStand read
 * farm data and a timestamp from the main database instead. Paths are built in static initializers
 * that call ServiceLocator, so it has to be available before the class is first used.
 */
using syteVex.DatenModel;
using syteVex.Interface;
using syteVex.Model;
using SQLite.Net;
using System.Linq;

namespace syteVex.Klassen
{
    public class Settings
    {
        // SchluesselDefinitionen Datenbank
        public const string DB_Benutzername = "Benutzername";
        public const string DB_Sort_Tierinformation = "Sort_Tierinformation";
        public const string DB_Sort_Belegen = "Sort_Belegen";
        public const string DB_Sort_Absetzen = "Sort_Absetzen";
        public const string DB_Sort_Abferkeln = "Sort_Abferkeln";
        public const string DB_Sort_TK_Kontrolle = "Sort_TK_Kontrolle";
        public const string DB_Sort_Arzneibuch = "Sort_Arzneibuch";
        public const string DB_Sort_Rauschekontrolle = "Sort_Rauschekontrolle";
        public const string DB_BarcodeEberBeginn = "BarcodeEberBeginn";
        public const string DB_BarcodeEberStelligkeit = "BarcodeEberStelligkeit";
        public const string DB_BarcodeEberTiernrLaenge = "BarcodeEberTiernrLaenge";
        public const string DB_RFIDBeginn = "RFIDBeginn";
        public const string DB_RFIDStelligkeit = "RFIDStelligkeit";
        public const string DB_RFIDTiernrLaenge = "RFIDTiernrLaenge";
        public const string DB_AnzahlTage = "AnzahlTage";
        public const string DB_AnzahlTageTK = "AnzahlTageTK";
        public const string DB_AnzahlTageTKBis = "AnzahlTageTKBis";
        public const string DB_BelegenGruppe = "BelegenGruppe";
        public const string DB_ErsterWochenTag = "ErsterWochenTag";
        public const string DB_AnsichtZucht = "AnsichtZucht";
        public const string DB_language = "language";
        public const string DB_email = "email";
        public const string DB_vornullen = "vornullen";
        public const string DB_vornullenbarcode = "vornullenbarcode";
        public const string DB_SelectBoxTierArt = "SelectBoxTierArt";
        public const string DB_SelectBoxTierArtZucht = "SelectBoxTierArtZucht";
        public const string DB_btDevice = "btDevice";
        public const string DB_ExterneTastatur = "ExterneTastatur";
        public const string DB_feldZucht = "feldZucht";
        public const string DB_letzteVKOhrm = "letzteVKOhrm";
        public const string DB_VKLaenge = "VKLaenge";
        public const string DB_VKAuto = "VKAuto";
        public const string DB_AlterStart = "AlterStart";
        public const string DB_AlterEnde = "AlterEnde";
        public const string DB_Sex = "Sex";
        public const string DB_StorageUri = "StorageUri";
        /// <summary>
        /// The key string is spelled differently from the constant name, and rows are stored and
        /// read under the string exactly as written here.
        /// </summary>
        public const string DB_AusrichtungZucht = "AurichtungZucht";

        //Plattform
        public const int ANDROID = 1;
        public const int IOS = 2;

        //Belegvorbereitung
        public const string JahrVollWoche = "1";
        public const string JahrWoche = "2";
        public const string Woche = "3";


        /// <summary>
        /// The two database files and the CSV file below all sit under this folder, so changing it
        /// moves them together.
        /// </summary>
        public static string libaryDirectory = ServiceLocator.Settings.getLibaryDirectory() + "/../Library/DRATENOR/";
        public static string pfad = libaryDirectory + "/valtedor_btr.sdf";
        /// <summary>
        /// Both connection strings carry the same SQLite options and differ only in the file they
        /// open.
        /// </summary>
        public static string connectionString = "Data Source=" + pfad + ";Version=3;UTF16Encoding=True;";

        public static string pfadSettings = libaryDirectory + "/valtedor.sdf";
        public static string connectionStringSettings = "Data Source=" + pfadSettings + ";Version=3;UTF16Encoding=True;";

        public static string pfadVorgaengeCSV = libaryDirectory + "/valtedor_vorgaenge.csv";

        // Legitimationscheck der Betroebe
        public static bool Btr_Legitim_Check_Flag = true;

        // Betriebsdaten
        public static string Btr_Name = "";
        public static string Btr_Nr = "";
        /// <summary>
        /// setBtrData sets this from the row named sFlag, and it stays true until then.
        /// </summary>
        public static bool SFlag = true;

        public static bool BetaFlag = true;

        // Auswahlvariablen der Settingsseite
        public static int BarcodeEberStelligkeit = 16;
        public static int BarcodeEberBeginn = 1;
        public static int BarcodeEberTiernrLaenge = 8;

        /// <summary>
        /// RFIDStellen is filled from the key RFIDStelligkeit and RFIDLaenge from RFIDTiernrLaenge,
        /// so field names and keys do not match one to one.
        /// </summary>
        public static int RFIDStellen = 31;
        public static int RFIDBeginn = 21;
        public static int RFIDLaenge = 4;

        /// <summary>
        /// Each sort choice is a five-character string of 0 and 1. initSettings replaces a stored
        /// value of length four with the default shown here and writes that default back.
        /// </summary>
        public static string Sort_Auswahl_Tierinformation = "11111";
        public static string Sort_Auswahl_Belegen = "11100";
        /// <summary>
        /// initSettings loads only Sort_Auswahl_Belegen and never assigns the _Alle, _Zucht and
        /// _Alt variants.
        /// </summary>
        public static string Sort_Auswahl_Belegen_Alle = "11100";
        public static string Sort_Auswahl_Belegen_Zucht = "10000";
        public static string Sort_Auswahl_Belegen_Alt = "01000";
        public static string Sort_Auswahl_Absetzen = "00011";
        public static string Sort_Auswahl_Abferkeln = "00100";
        public static string Sort_Auswahl_TK_Kontrolle = "00100";
        public static string Sort_Auswahl_Arzneibuch = "11110";
        public static string Sort_Auswahl_Rauschekontrolle = "00100";

        public static string Sprache = "de-DE";
        public static string dbVersion = "";

        public static string eMailBestaetigung = "";

        public static string btDevice = "";
        public static bool vorNullen = true;
        public static bool vorNullenBarcode = true;
        public static string DeviceID = "";

        public static int MaxAnzahl_Auswahl_Ferkel = 35;
        public static int StandartLebendFerkel = 14;
        public static int StandartFerkelWeiblich = 5;

        // Page Erfassung Belegung, auf welche Daten soll überprüft werden Rausche (50 Tage ab Belegung)
        public static string AnzahlTage = "50";
        /// <summary>
        /// Like AnzahlTage, these day counts stay strings. initSettings copies the stored text
        /// without checking that it is numeric.
        /// </summary>
        public static string AnzahlTageTK = "20";
        public static string AnzahlTageTKBis = "50";

        public static string BelegenGruppe = "1";
        public static string ErsterWochenTag = "Montag";
        public static string AnsichtZucht = "1";

        /// <summary>
        /// Both defaults are looked up through ModelLocalize during class initialisation, which
        /// runs before initSettings can load Sprache.
        /// </summary>
        public static string SelectBoxTierArt = ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_Saunummer");
        public static string SelectBoxTierArtZucht = ModelLocalize.GetString("Managment Ohrm.");

        /// <summary>
        /// These flags and numbers are kept as text, such as ExterneTastatur "false" and VKAuto
        /// "true". This differs from vorNullen and vorNullenBarcode, which initSettings parses into
        /// bool.
        /// </summary>
        public static string ExterneTastatur = "false";
        public static string feldZucht = "0";
        public static string letzteVKOhrm = "1";
        public static string VKLaenge = "3";
        public static string VKAuto = "true";
        public static string AlterStart = "140";
        public static string AlterEnde = "170";
        public static string Sex = "W";
        public static string Benutzername = "";
        public static string AusrichtungZucht = "";


        /// <summary>
        /// Queried anew from valtedor_check on every access. It returns the first row's ts, or an
        /// empty string when the table has no rows.
        /// </summary>
        public static string datenStand
        {
            get
            {
                string letzterStand = "";
                var stand = syteVex.Interface.ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_check>("select * from valtedor_check");
                if (stand.Count() > 0)
                    letzterStand = stand.First().ts;
                return letzterStand;
            }
        }

        /// <summary>
        /// Writes one key/value pair to T_Einstellungen: an existing key is updated in place and a
        /// new key is inserted. If several rows share the key, the update changes all of them. Any
        /// exception from the write is caught and dropped, so a failed save keeps the old value and
        /// gives the caller no sign of it. Only the table changes, so the matching static field
        /// must be set by the caller, as initSettings does for the sort values.
        /// </summary>
        public static void setSettings(string sKey, string sValue)
        {
            SQLiteConnection connectionSettings = ServiceLocator.Datenbank.GetConnectionSettingsDB();
            T_Einstellungen einstellungen = new T_Einstellungen();

            var settingsquery = connectionSettings.Query<syteVex.DatenModel.T_Einstellungen>("select * from T_Einstellungen where Bezeichnung = ?", sKey);
            if (settingsquery.Count() > 0)
            {
                einstellungen = settingsquery.First();
                einstellungen.Wert = sValue;
                einstellungen.Bezeichnung = sKey;
            }
            else
            {
                einstellungen.Wert = sValue;
                einstellungen.Bezeichnung = sKey;
            }
            try
            {
                if (settingsquery.Count() > 0)
                    connectionSettings.Query<syteVex.DatenModel.T_Einstellungen>("Update T_Einstellungen set Wert = ? where Bezeichnung = ?;", sValue, sKey);
                else
                    connectionSettings.Query<syteVex.DatenModel.T_Einstellungen>("insert into T_Einstellungen (Wert, Bezeichnung) values (?, ?);", sValue, sKey);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Copies each stored row into its static field by key. Fields whose key has no row keep
        /// their defaults, and keys not listed in the switch are ignored. Rows are applied in the
        /// order returned, so a later duplicate key wins. A Wert that Convert.ToInt16 or bool.Parse
        /// rejects throws out of the method and leaves the remaining rows unapplied.
        /// </summary>
        public static void initSettings()
        {
            var settings = syteVex.Interface.ServiceLocator.Datenbank.GetConnectionSettingsDB().Query<syteVex.DatenModel.T_Einstellungen>("select * from T_Einstellungen");
            foreach (var setting in settings)
            {
                switch (setting.Bezeichnung)
                {
                    case DB_Benutzername:
                        Benutzername = setting.Wert;
                        break;
                    case DB_Sort_Tierinformation:
                        // A four-character value is replaced, both in the table and in memory, by
                        // the five-character default, so a stored "1111" becomes "11111". Any
                        // other length is taken as stored, and a null Wert throws here.
                        if (setting.Wert.Length == 4)
                        {
                            setSettings(DB_Sort_Tierinformation, "11111");
                            Sort_Auswahl_Tierinformation = "11111";
                        }
                        else
                            Sort_Auswahl_Tierinformation = setting.Wert;
                        break;
                    case DB_Sort_Belegen:
                        if (setting.Wert.ToString().Length == 4)
                        {
                            setSettings(DB_Sort_Belegen, "11100");
                            Sort_Auswahl_Belegen = "11100";
                        }
                        else
                            Sort_Auswahl_Belegen = setting.Wert;
                        break;
                    case DB_Sort_Absetzen:
                        if (setting.Wert.ToString().Length == 4)
                        {
                            setSettings(DB_Sort_Absetzen, "00011");
                            Sort_Auswahl_Absetzen = "00011";
                        }
                        else
                            Sort_Auswahl_Absetzen = setting.Wert;
                        break;
                    case DB_Sort_Abferkeln:
                        if (setting.Wert.Length == 4)
                        {
                            setSettings(DB_Sort_Abferkeln, "00100");
                            Sort_Auswahl_Abferkeln = "00100";
                        }
                        else
                            Sort_Auswahl_Abferkeln = setting.Wert;
                        break;
                    case DB_Sort_TK_Kontrolle:
                        if (setting.Wert.Length == 4)
                        {
                            setSettings(DB_Sort_TK_Kontrolle, "00100");
                            Sort_Auswahl_TK_Kontrolle = "00100";
                        }
                        else
                            Sort_Auswahl_TK_Kontrolle = setting.Wert;
                        break;
                    case DB_Sort_Arzneibuch:
                        if (setting.Wert.Length == 4)
                        {
                            setSettings(DB_Sort_Arzneibuch, "11110");
                            Sort_Auswahl_Arzneibuch = "11110";
                        }
                        else
                            Sort_Auswahl_Arzneibuch = setting.Wert;
                        break;
                    case DB_Sort_Rauschekontrolle:
                        if (setting.Wert.Length == 4)
                        {
                            setSettings(DB_Sort_Rauschekontrolle, "00100");
                            Sort_Auswahl_Rauschekontrolle = "00100";
                        }
                        else
                            Sort_Auswahl_Rauschekontrolle = setting.Wert;
                        break;
                    case DB_BarcodeEberBeginn:
                        // Convert.ToInt16 turns a null Wert into 0. It throws for text that is not
                        // a number or lies outside the Int16 range.
                        BarcodeEberBeginn = System.Convert.ToInt16(setting.Wert);
                        break;
                    case DB_BarcodeEberStelligkeit:
                        BarcodeEberStelligkeit = System.Convert.ToInt16(setting.Wert);
                        break;
                    case DB_BarcodeEberTiernrLaenge:
                        BarcodeEberTiernrLaenge = System.Convert.ToInt16(setting.Wert);
                        break;
                    case DB_RFIDBeginn:
                        RFIDBeginn = System.Convert.ToInt16(setting.Wert);
                        break;
                    case DB_RFIDStelligkeit:
                        RFIDStellen = System.Convert.ToInt16(setting.Wert);
                        break;
                    case DB_RFIDTiernrLaenge:
                        RFIDLaenge = System.Convert.ToInt16(setting.Wert);
                        break;
                    case DB_AnzahlTage:
                        AnzahlTage = setting.Wert;
                        break;
                    case DB_AnzahlTageTK:
                        AnzahlTageTK = setting.Wert;
                        break;
                    case DB_AnzahlTageTKBis:
                        AnzahlTageTKBis = setting.Wert;
                        break;
                    case DB_BelegenGruppe:
                        BelegenGruppe = setting.Wert;
                        break;
                    case DB_ErsterWochenTag:
                        ErsterWochenTag = setting.Wert;
                        break;
                    case DB_AnsichtZucht:
                        AnsichtZucht = setting.Wert;
                        break;
                    case DB_language:
                        Sprache = setting.Wert;
                        break;
                    case DB_email:
                        eMailBestaetigung = setting.Wert;
                        break;
                    case DB_vornullen:
                        // bool.Parse accepts only "true" or "false" in any case, and anything
                        // else, including null, throws.
                        vorNullen = bool.Parse(setting.Wert);
                        break;
                    case DB_vornullenbarcode:
                        vorNullenBarcode = bool.Parse(setting.Wert);
                        break;
                    case DB_SelectBoxTierArt:
                        SelectBoxTierArt = setting.Wert;
                        break;
                    case DB_SelectBoxTierArtZucht:
                        SelectBoxTierArtZucht = setting.Wert;
                        break;
                    case DB_btDevice:
                        btDevice = setting.Wert;
                        break;
                    case DB_ExterneTastatur:
                        ExterneTastatur = setting.Wert;
                        break;
                    case DB_feldZucht:
                        feldZucht = setting.Wert;
                        break;
                    case DB_letzteVKOhrm:
                        letzteVKOhrm = setting.Wert;
                        break;
                    case DB_VKLaenge:
                        VKLaenge = setting.Wert;
                        break;
                    case DB_VKAuto:
                        VKAuto = setting.Wert;
                        break;
                    case DB_AlterStart:
                        AlterStart = setting.Wert;
                        break;
                    case DB_AlterEnde:
                        AlterEnde = setting.Wert;
                        break;
                    case DB_Sex:
                        Sex = setting.Wert;
                        break;
                    case DB_AusrichtungZucht:
                        AusrichtungZucht = setting.Wert;
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the whole table and filters by key in memory. It returns the first matching Wert,
        /// or an empty string when the key is absent, so an absent key and a stored empty value
        /// look the same. Unlike initSettings it leaves the static fields alone.
        /// </summary>
        public static string getSettings(string sKey)
        {
            var wert = syteVex.Interface.ServiceLocator.Datenbank.GetConnectionSettingsDB()
                .Query<T_Einstellungen>("select * from T_Einstellungen")
                .Where(x => x.Bezeichnung == sKey);
            if (wert.Count() > 0)
                return wert.First().Wert;
            else
                return "";
        }

        /// <summary>
        /// Loads farm data from valtedor_Betrieb in the main database. A row named sFlag carries
        /// SFlag in its Btrnr, where 0 means false and anything else true. Every other row
        /// overwrites Btr_Nr and Btr_Name, so the last such row wins. For example, rows (sFlag, 0)
        /// and (A, 123) give SFlag false, Btr_Nr "123" and Btr_Name "A". With no rows, all three
        /// fields keep their previous values.
        /// </summary>
        public static void setBtrData()
        {
            var betriebe = syteVex.Interface.ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_Betrieb>("select * from valtedor_Betrieb");
            if (betriebe.Count() > 0)
            {
                foreach (var Btr in betriebe)
                {
                    if (Btr.Name == "sFlag")
                    {
                        SFlag = Btr.Btrnr == 0 ? false : true;
                    }
                    else
                    {
                        Btr_Nr = Btr.Btrnr.ToString();
                        Btr_Name = Btr.Name;
                    }
                }
            }
        }
    }
}
