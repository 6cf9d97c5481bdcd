/*
 * Checks whether an animal may take an El-Test and records its test data as an 'ElETier' row in
 * valtedor_vorgaenge. The static Tier, Linear and Kommentar properties hand out dictionaries with
 * every expected key set to empty text. The caller fills them and passes them to
 * vorgaengeEintragen, which validates them, removes earlier 'ElETier' rows for the animal on the
 * main database and inserts the new row on both the main and the settings database. vorAbTest,
 * regulaerTest and tierTesten read the animal's valtedor_AfETier record and report problems
 * through ErrorMessage, while pruefeGrenzwerte enforces the ranges by throwing. Testdatum and
 * Zuchttechniker must be set on the instance before vorgaengeEintragen, because they go into the
 * row and an empty Testdatum is rejected.
 */
using syteVex.DatenModel;
using syteVex.Interface;
using syteVex.Klassen;
using SQLite.Net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace syteVex.Model
{
    public class ModelZucht
    {
        // Grenzwerte
        // ==========
        public const string GRENZWERT_TYP_GEWICHT = "Gewicht";
        /// <summary>
        /// Of these type names only GRENZWERT_TYP_GEWICHT is a case in pruefeGrenzwerte; the Speck,
        /// Muskel, LB and linear ranges are chosen there by the Linear dictionary keys instead.
        /// </summary>
        public const string GRENZWERT_TYP_SPECK   = "Speck";
        public const string GRENZWERT_TYP_MUSKEL  = "Muskel";
        public const string GRENZWERT_TYP_LB      = "LB";
        public const string GRENZWERT_TYP_LINEAR  = "Linaer";

        /// <summary>
        /// Bounds are inclusive in pruefeGrenzwerte: a weight of 60 or 200 passes, while 59 or 201
        /// throws.
        /// </summary>
        public const int GRENZWERT_GEWICHT_MIN = 60;  public const int GRENZWERT_GEWICHT_MAX = 200;
        public const int GRENZWERT_SPECK_MIN   = 4;   public const int GRENZWERT_SPECK_MAX   = 50;
        public const int GRENZWERT_MUSKEL_MIN  = 40;  public const int GRENZWERT_MUSKEL_MAX  = 99;
        public const int GRENZWERT_LB_MIN      = 3;   public const int GRENZWERT_LB_MAX      = 5;
        public const int GRENZWERT_LINEAR_MIN  = 1;   public const int GRENZWERT_LINEAR_MAX  = 5;

        // Zuchtstandart
        // =============
        public const string MINIMAL = "0";
        public const string STANDART = "1";
        public const string MAXIMAL = "2";
        public const string LPA = "3";
        /// <summary>
        /// These are the TestArt values that tierTesten compares with the constructor's argument to
        /// reject an animal that already has a test of the other kind.
        /// </summary>
        public const string VORABTEST = "vorab";
        public const string REGULAERTEST = "regulär";
        /// <summary>
        /// Backing fields for the static properties below; each property read replaces the field
        /// with a new dictionary, so earlier returned dictionaries stay with their callers.
        /// </summary>
        private static Dictionary<string,string> _Kommentar = new Dictionary<string,string>();
        private static Dictionary<string,string> _Linear = new Dictionary<string,string>();
        private static Dictionary<string,string> _Tier = new Dictionary<string,string>();

        /// <summary>
        /// Only failing paths write this and nothing clears it, so after a true result it may still
        /// hold text from an earlier call.
        /// </summary>
        private string _TestArt = "";
        private string _ErrorMessage = "";
        private string _Zuchttechniker = "";
        private string _Testdatum = "";

        public string TestArt { get { return _TestArt; } }
        public string ErrorMessage { get { return _ErrorMessage; } }
        public string Zuchttechniker { get { return _Zuchttechniker;} set{_Zuchttechniker = value;} }
        public string Testdatum { get { return _Testdatum; } set { _Testdatum = value; } }

        /// <summary>
        /// Every read builds a new dictionary with all comment keys mapped to empty text, so one
        /// form's entries never leak into the next; vorgaengeEintragen reads each of these keys.
        /// </summary>
        public static Dictionary<string,string> Kommentar
        {
            get {
                _Kommentar = new Dictionary<string,string>();
                _Kommentar.Add("Ausfall1","");
                _Kommentar.Add("Ausfall2","");
                _Kommentar.Add("AusfallKom","");
                _Kommentar.Add("Anomalie","");
                _Kommentar.Add("Kommentar","");
                _Kommentar.Add("Bemerkung","");
                return _Kommentar;
            }
        }

        /// <summary>
        /// Fresh dictionary on every read with all linear keys empty; vorgaengeEintragen validates
        /// the entries it finds here under the selected TestStandart.
        /// </summary>
        public static Dictionary<string,string> Linear {
            get {
                _Linear = new Dictionary<string,string>();
                _Linear.Add("SP1","");
                _Linear.Add("SP2","");
                _Linear.Add("SP3","");
                _Linear.Add("SP4","");
                _Linear.Add("GD2","");
                _Linear.Add("GD4","");
                _Linear.Add("VHS","");
                _Linear.Add("LBV","");
                _Linear.Add("VFe","");
                _Linear.Add("HHS","");
                _Linear.Add("LBH","");
                _Linear.Add("HFe","");
                _Linear.Add("HKl","");
                _Linear.Add("HKh","");
                _Linear.Add("Bem","");
                _Linear.Add("BemS","");
                _Linear.Add("BemR","");
                _Linear.Add("Rah","");
                _Linear.Add("RahH","");
                _Linear.Add("RahL", "");
                return _Linear;
            }
        }

        /// <summary>
        /// Fresh dictionary on every read; the weight is stored under GRENZWERT_TYP_GEWICHT, the
        /// same key vorgaengeEintragen reads as "Gewicht".
        /// </summary>
        public static Dictionary<string,string> Tier {
            get {
                _Tier = new Dictionary<string,string>();
                _Tier.Add("Vater","");
                _Tier.Add("Mutter", "");
                _Tier.Add("Wurf", "");
                _Tier.Add("VKOhrm", "");
                _Tier.Add("AbgDt", "");
                _Tier.Add("AbgCode", "");
                _Tier.Add("Bucht", "");
                _Tier.Add(GRENZWERT_TYP_GEWICHT, "");
                _Tier.Add("ZitzenL", "");
                _Tier.Add("ZitzenR", "");
                _Tier.Add("ZitzenVdN", "");
                _Tier.Add("Stülp", "");
                _Tier.Add("Abgesch", "");
                _Tier.Add("ManaOhrm", "");
                _Tier.Add("IdentNr", "");
                return _Tier;
            }
        }

        /// <summary>
        /// TestArt is fixed for the instance and decides in tierTesten which earlier test date
        /// blocks the animal.
        /// </summary>
        public ModelZucht(string TestArt)
        {
            this._TestArt = TestArt;
        }

        /// <summary>
        /// Returns true when the animal already has a Vorab test date, and then also sets
        /// ErrorMessage; a missing record or a blank date gives false. Only the first matching row
        /// is inspected.
        /// </summary>
        public bool vorAbTest(string TierID)
        {
            string d_sql                        = "select * from valtedor_AfETier where ETierIntern = ?";
            IEnumerable<valtedor_AfETier> d_query = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_AfETier> (d_sql, TierID);
            if (d_query.Count() > 0)
            {
                valtedor_AfETier a = d_query.First();
                // Whitespace alone counts as no date.
                if (a.VorabTestDT.Trim().Length == 0)
                {
                    return false;
                }
                else
                {
                    this._ErrorMessage = "Das Tier hat bereits einen Vorab-El-Test: " +a.VorabTestDT;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same lookup as vorAbTest but on RegTestDT: true with an ErrorMessage when a regular test
        /// date is present, false when no record exists or the date is blank.
        /// </summary>
        public bool regulaerTest(string TierID)
        {
            String d_sql = "select * from valtedor_AfETier where ETierIntern = ?";
            IEnumerable<valtedor_AfETier> d_query = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_AfETier>(d_sql, TierID);
            if (d_query.Count() > 0)
            {
                valtedor_AfETier  a = d_query.First();
                if (a.RegTestDT.Trim().Length == 0)
                {
                    return false;
                }
                else
                {
                    this._ErrorMessage = "Das Tier hat bereits einen El-Test: " + a.RegTestDT;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Runs a chain of checks on the animal's record and returns false at the first failure
        /// with its reason in ErrorMessage; true means no check failed.
        /// </summary>
        public bool tierTesten(string TierID)
        {
            string d_sql = "select * from valtedor_AfETier where ETierIntern = ?";
            IEnumerable<valtedor_AfETier> d_query = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_AfETier>(d_sql, TierID);
            // With no matching record all checks are skipped and the method ends with true.
            if (d_query.Count() > 0)
            {
                valtedor_AfETier a = d_query.First();
                // The record's sex must equal the configured Settings.Sex; the message treats any
                // value other than "W" as male.
                if (a.Sex != Settings.Sex)
                {
                    this._ErrorMessage = "Falsches Geschlecht! Das Tier ist " + (a.Sex == "W" ? "weiblich" : "männlich");
                    return false;
                }
                // A planned exit counts as entered when any of date, code or buyer is non-blank
                // after trimming, not only when all three are.
                if (
                        a.VAbgDat.Trim().Length     != 0
                     || a.VAbgCode.Trim().Length    != 0
                     || a.VAbnehmer.Trim().Length   != 0
                   )
                {
                    this._ErrorMessage = "Vorgesehener Abgang ist eingetragen: " + a.VAbgDat + " " + a.VAbgCode + "' '" + a.VAbnehmer;
                    return false;
                }
                if (
                       a.ZAbgDat.Trim().Length      != 0
                    || a.ZAbgCode.Trim().Length     != 0
                    || a.ZAbnehmer.Trim().Length    != 0
                   )
                {
                    this._ErrorMessage = "Zuchtvorgabe Abgang ist eingetragen: " + a.ZAbgDat + " " + a.ZAbgCode + "' '" + a.ZAbnehmer;
                    return false;
                }

                if (a.ZVerw.Trim().Length > 0 && a.ZVerw.Trim().ToUpper() == "S")
                {
                    this._ErrorMessage = "Zuchtvorgabe Verwendung 'Schlachten' ist eingetragen.";
                    return false;
                }

                // Any non-zero anomaly code, piglet or general, rules the animal out.
                if (a.SfAnom != 0)
                {
                    this._ErrorMessage = "Saugferkelanomalie ist eingetragen: " + a.SfAnom.ToString();
                    return false;
                }
                if(a.Anom != 0)
                {
                    this._ErrorMessage = "Anomalie ist eingetragen: " + a.Anom.ToString();
                    return false;
                }
                if(a.FlagAnomImWurf.ToUpper() == "AW")
                {
                    this._ErrorMessage = "Das Flag 'Anomalie im Wurf' ist gesetzt.";
                    return false;
                }
                if (a.AbstUnklar == "?")
                {
                    this._ErrorMessage = "Das Flag 'Abstammung unklar' ist gesetzt";
                    return false;
                }
                if (a.ZVerw.ToUpper() == "S")
                {
                    this._ErrorMessage = "Zuchtvorgabe Verwendung 'Schlachten' ist eingetragen.";
                    return false;
                }

                // Cross-check by test kind: a regular test is refused after a Vorab test, and a
                // Vorab test after a regular one.
                if (this._TestArt == ModelZucht.REGULAERTEST && a.VorabTestDT.Trim().Length > 0)
                {
                    this._ErrorMessage = "Das Tier hat bereits einen Vorab-El-Test: " + a.VorabTestDT;
                    return false;
                }
                if (this._TestArt == ModelZucht.VORABTEST    && a.RegTestDT.Trim().Length > 0)
                {
                    this._ErrorMessage = "Das Tier hat bereits einen Regulär-El-Test: " + a.RegTestDT;
                    return false;
                }
                // An animal that already has a sale ear tag is refused.
                if (a.VerkOhrm.Trim().Length > 0)
                {
                    this._ErrorMessage = "Das Tier hat bereits eine Verkaufsohrmarke: " + a.VerkOhrm;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Validates the filled dictionaries, then replaces the animal's 'ElETier' row. Steps:
        /// range checks by TestStandart, required-field checks, duplicate sale ear tag check,
        /// delete of earlier rows for DsaId, insert on both databases, and storing the last ear tag
        /// and pen in settings. On any failure it returns false with ErrorMessage set and writes
        /// nothing.
        /// </summary>
        public bool vorgaengeEintragen(string DsaId, Dictionary<string,string> Tier, Dictionary<string,string> Linear, Dictionary<string,string> Kommentar, string TestArt, string TestStandart)
        {
            SQLiteConnection con2   = ServiceLocator.Datenbank.GetConnectionDB();
            SQLiteConnection conSett = ServiceLocator.Datenbank.GetConnectionSettingsDB();

            // The indexers throw KeyNotFoundException for a missing key, so callers must pass
            // dictionaries holding every key, as the static properties provide.
            String v_Vater     = Tier["Vater"];
            String v_Mutter    = Tier["Mutter"];
            String v_Wurf      = Tier["Wurf"];
            String v_VKOhrm    = Tier["VKOhrm"];
            String v_AbgDt     = Tier["AbgDt"];
            String v_AbgCode   = Tier["AbgCode"];
            String v_Bucht     = Tier["Bucht"];
            String v_Gewicht   = Tier["Gewicht"];
            String v_SP1       = Linear["SP1"];
            String v_SP2       = Linear["SP2"];
            String v_SP3       = Linear["SP3"];
            String v_SP4       = Linear["SP4"];
            String v_GD2       = Linear["GD2"];
            String v_GD4       = Linear["GD4"];
            String v_ZitzenL   = Tier["ZitzenL"];
            String v_ZitzenR   = Tier["ZitzenR"];
            String v_ZitzenVdN = Tier["ZitzenVdN"];
            String v_Stuelp    = Tier["Stülp"];
            String v_Abgesch   = Tier["Abgesch"];
            String v_VHS       = Linear["VHS"];
            String v_LBV       = Linear["LBV"];
            String v_VFe       = Linear["VFe"];
            String v_HHS       = Linear["HHS"];
            String v_LBH       = Linear["LBH"];
            String v_HFe       = Linear["HFe"];
            String v_HKl       = Linear["HKl"];
            String v_HKh       = Linear["HKh"];
            String v_BemS      = Linear["BemS"];
            String v_BemR      = Linear["BemR"];
            String v_Bem       = Linear["Bem"];
            String v_RahH      = Linear["RahH"];
            String v_RahL      = Linear["RahL"];
            String v_Rah       = Linear["Rah"];
            String v_Ausfall1  = Kommentar["Ausfall1"];
            String v_Ausfall2  = Kommentar["Ausfall2"];
            String v_AusfallKom = Kommentar["AusfallKom"];
            String v_Anomalie  = Kommentar["Anomalie"];
            String v_Kommentar = Kommentar["Kommentar"];
            String v_Bemerkung = Kommentar["Bemerkung"];

            // Prüfung linear
            if(TestStandart == "LPA")
            {
                // For "LPA" the weight and every Linear entry except Bem and Rah must be filled
                // and within range; the first failure becomes ErrorMessage. TestStandart values
                // other than "LPA" and "Basis" skip range checks entirely.
                try
                {
                    // int.Parse throws FormatException on empty or non-numeric text, which the
                    // catch turns into ErrorMessage as well.
                    this.pruefeGrenzwerte(GRENZWERT_TYP_GEWICHT, int.Parse(Tier[GRENZWERT_TYP_GEWICHT]));
                    foreach(KeyValuePair<string,string> entry in Linear)
                    {
                        if(entry.Value != null && entry.Value.Length > 0)
                        {
                            this.pruefeGrenzwerte(entry.Key, int.Parse(entry.Value));
                        }
                        else
                        {
                            // Bem and Rah may stay empty; when filled they still pass through
                            // pruefeGrenzwerte, which has no case for them and accepts any
                            // integer.
                            if (entry.Key != "Bem" && entry.Key != "Rah")
                            {
                                throw new Exception("Lineare Beurteilung unvollständig");
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    this._ErrorMessage = ex.Message;
                    return false;
                }
            }else if(TestStandart == "Basis")
            {
                // "Basis" runs the same checks but also lets SP4 and GD4 stay empty.
                try
                {
                    this.pruefeGrenzwerte(GRENZWERT_TYP_GEWICHT, int.Parse(Tier[GRENZWERT_TYP_GEWICHT]));
                    foreach (KeyValuePair<string, string> entry in Linear)
                    {
                        if (entry.Value != null && entry.Value.Length > 0)
                        {
                            this.pruefeGrenzwerte(entry.Key, int.Parse(entry.Value));
                        }
                        else
                        {
                            if (entry.Key != "Bem" && entry.Key != "Rah" && entry.Key != "GD4" && entry.Key != "SP4")
                            {
                                throw new Exception("Lineare Beurteilung unvollständig");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this._ErrorMessage = ex.Message;
                    return false;
                }
            }

            // A trimmed length of at least two characters is required, so "7" is refused as no
            // animal.
            if (DsaId.Trim().Length <= 1)
            {
                this._ErrorMessage = "Kein Tier eingetragen!";
                return false;
            }
            if (this._Testdatum.Trim().Length <= 1)
            {
                this._ErrorMessage = "Kein Testdatum eingetragen!";
                return false;
            }
            // At least one of sale ear tag, first failure reason or second failure reason must be
            // given.
            if (v_VKOhrm.Trim().Length < 1 && v_Ausfall1.Trim().Length < 1 && v_Ausfall2.Trim().Length < 1)
            {
                this._ErrorMessage = "Bitte eine VK-Ohrm oder Ausfallgrund eintragen!";
                return false;
            }
            // Needs two or more characters, so a weight of "9" is refused here even when
            // TestStandart skipped the range check.
            if (v_Gewicht.Trim().Length <= 1)
            {
                this._ErrorMessage = "Kein Gewicht eingetragen!";
                return false;
            }
            // Runs before the delete below, so a refused ear tag leaves the animal's existing row
            // untouched.
            if (doppelteVKOhrm(DsaId, v_VKOhrm.Trim()))
            {
                this._ErrorMessage = "VK-Ohrmarke bereits vorhanden!";
                return false;
            }
            // Vorgänge löschen für diesen Eber, wenn der El-Test (Reg oder Vorab) auswählen
            con2.Query<valtedor_vorgaenge>("delete from valtedor_vorgaenge where Para1 = 'ElETier' and Para3 = ?", DsaId);
            // Any anomaly text overrides the first failure reason with the code that
            // Codes.TextToCode returns for "Anomalie" in "T_01".
            if (v_Anomalie.Trim().Length > 0)
            {
                v_Ausfall1 = Codes.TextToCode("Anomalie", "T_01");
            }
            // Positional insert: 46 columns, of which Para1 is the literal 'ElETier' and Para9,
            // Para11, Para24, Para44 and Para46 are empty literals; the remaining 40 placeholders
            // take v_werte in order, so Para2 is the timestamp, Para3 DsaId and Para8 the sale ear
            // tag.
            String v_text = "insert into valtedor_vorgaenge (" +
                "Para1,           Para2,                           Para3,           Para4,       Para5,             Para6,            Para7, " + // a1
                "Para8,           Para9,            Para10,        Para11,      Para12,            Para13,           Para14, " + // a2
                "Para15,          Para16,           Para17,        Para18,      Para19,            Para20,           Para21, " + // a3
                "Para22,          Para23,           Para24,        Para25,      Para26,            Para27,           Para28, " + // a4
                "Para29,          Para30,           Para31,        Para32,      Para33,            Para34,           Para35, " + // a5
                "Para36,          Para37,           Para38,        Para39,      Para40,            Para41,           Para42, " + // a6
                "Para43,          Para44,           Para45,        Para46" +
                ")VALUES (" +
                "'ElETier', ?, ?, ?, ?, ?, ?, " +                                                    // a1
                "?, '', ?, '', ?, " +                                                                // a2
                "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, '', " +                                            // a3
                "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +                                    // a4
                "?, ?, ?, ?, '', ?, ''" +
                ")";
            // The order must match the placeholders exactly; the delete above and doppelteVKOhrm
            // depend on DsaId landing in Para3 and the ear tag in Para8. Note that VFe comes
            // before LBV here. The timestamp has the form dd.MM.yyyy HH:mm:ss.
            object[] v_werte = new object[] {
                string.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now),
                DsaId,
                TestArt,
                this._Testdatum,
                this._Zuchttechniker,
                Settings.Btr_Nr,
                v_VKOhrm,
                v_Anomalie,
                v_Bucht,
                v_Gewicht,
                v_SP1,
                v_SP2,
                v_SP3,
                v_SP4,
                v_GD2,
                v_GD4,
                v_ZitzenL,
                v_ZitzenR,
                v_Stuelp,
                v_Abgesch,
                v_ZitzenVdN,
                v_VHS,
                v_VFe,
                v_LBV,
                v_HHS,
                v_HFe,
                v_LBH,
                v_HKl,
                v_HKh,
                v_BemR,
                v_BemS,
                v_Bem,
                v_RahH,
                v_RahL,
                v_Rah,
                v_Ausfall1,
                v_Ausfall2,
                v_AusfallKom,
                v_Kommentar,
                v_Bemerkung
            };
            // Replaces null values with empty text so that every bound parameter is a string.
            for (int i = 0; i < v_werte.Length; i++)
            {
                if (v_werte[i] == null)
                {
                    v_werte[i] = "";
                }
            }
            // The same row goes into the main and the settings database, but only the main
            // database had the earlier rows deleted.
            con2.Query<valtedor_vorgaenge>(v_text, v_werte);
            conSett.Query<valtedor_vorgaenge>(v_text, v_werte);
            // A non-blank ear tag is saved both in the settings store and in
            // Settings.letzteVKOhrm; the pen is saved only in the settings store.
            if (v_VKOhrm.Trim().Length > 0)
            {
              Settings.setSettings("letzteVKOhrm",v_VKOhrm);
              Settings.letzteVKOhrm = v_VKOhrm;
            }
            if (v_Bucht.Trim().Length > 0)
            {
                Settings.setSettings("letzteTestBucht", v_Bucht);
            }
            return true;
        }
        /// <summary>
        /// Returns true when another animal already has an 'ElETier' row with this sale ear tag.
        /// Rows of the same DsaId are ignored, so saving the same animal again is allowed, and an
        /// empty tag is never a duplicate.
        /// </summary>
        private bool doppelteVKOhrm(string DsaId, string VKOhrm)
        {
            bool retVal = false;
            if (VKOhrm.Trim().Length > 0)
            {
                SQLiteConnection con2 = ServiceLocator.Datenbank.GetConnectionDB();
                String text = "select * from valtedor_vorgaenge where Para1 = 'ElETier' and Para8 = ?;";
                IEnumerable<valtedor_vorgaenge> contact = con2.Query<valtedor_vorgaenge>(text, VKOhrm);
                if (contact.Count() > 0)
                {
                    foreach (valtedor_vorgaenge temp in contact)
                    {
                        // One row of a different animal is enough to report a duplicate.
                        if (temp.Para3 != DsaId)
                            retVal = true;
                    }

                }
            }
            return retVal;
        }
        /// <summary>
        /// Counts every 'ElETier' row, one per animal after the replace in vorgaengeEintragen; all
        /// rows are loaded and then counted in memory.
        /// </summary>
        public int getAnzahlTiere()
        {
            SQLiteConnection con2           = ServiceLocator.Datenbank.GetConnectionDB();
            return con2.Query<valtedor_vorgaenge>("select * from valtedor_vorgaenge where Para1 = 'ElETier';").Count();
        }
        /// <summary>
        /// Throws with a readable message when the value lies outside the inclusive range for its
        /// type. Types without a case, such as Bem or Rah, are accepted unchecked. Callers rely on
        /// the exception, since a completed call always returns true.
        /// </summary>
        public bool pruefeGrenzwerte(string GrenzwertTyp, int Wert)
        {
            switch (GrenzwertTyp)
            {
                case ModelZucht.GRENZWERT_TYP_GEWICHT:
                    if (Wert < ModelZucht.GRENZWERT_GEWICHT_MIN || Wert > ModelZucht.GRENZWERT_GEWICHT_MAX)
                    {
                        throw new Exception("Grenzwert Gewicht nicht eingehalten");
                    }
                    break;
                case "SP1":
                case "SP2":
                case "SP3":
                case "SP4":
                    if (Wert < ModelZucht.GRENZWERT_SPECK_MIN || Wert > ModelZucht.GRENZWERT_SPECK_MAX)
                    {
                        throw new Exception("Grenzwert Speckmaß nicht eingehalten");
                    }
                    break;
                case "GD2":
                case "GD4":
                    if (Wert < ModelZucht.GRENZWERT_MUSKEL_MIN || Wert > ModelZucht.GRENZWERT_MUSKEL_MAX)
                    {
                        throw new Exception("Grenzwert Muskeldicke nicht eingehalten");
                    }
                    break;

                case "LBV":
                case "LBH":
                    if (Wert < ModelZucht.GRENZWERT_LB_MIN || Wert > ModelZucht.GRENZWERT_LB_MAX)
                    {
                        throw new Exception("Grenzwert Liegebeulen nicht eingehalten");
                    }
                    break;
                case "VHS":
                case "HHS":
                case "VFe":
                case "HFe":
                case "HKl":
                case "HKh":
                case "BemS":
                case "BemR":
                case "RahH":
                case "RahL":
                    if (Wert < ModelZucht.GRENZWERT_LINEAR_MIN || Wert > ModelZucht.GRENZWERT_LINEAR_MAX)
                    {
                        throw new Exception("Grenzwert Lineare Beurteilung nicht eingehalten");
                    }
                    break;
                
            }
            // Reached for in-range values and for unknown types alike.
            return true;
        }
    }
}
