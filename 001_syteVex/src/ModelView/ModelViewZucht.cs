/*
 * Static helpers that turn an identifier into the internal animal id, build and cache lists of
 * selectable identifiers, and load an animal's latest recorded values into shared dictionaries.
 * They also turn valtedor_codes catalogue entries into lists or lookups. Master data comes from
 * valtedor_AfETier, while recorded entries are 'ElETier' rows in valtedor_vorgaenge with their
 * values spread over Para columns. Sex, ear-tag defaults and the age window come from Settings.
 * The window AlterStart to AlterEnde excludes both ends and applies in getDsaId and getTierItem
 * alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite.Net;
using Xamarin.Forms.Internals;
using syteVex.DatenModel;
using syteVex.Interface;
using syteVex.Resx;
using syteVex.Model;
using syteVex.Klassen;


namespace syteVex.ModelView
{
    public class ModelViewZucht
    {
        public static String FehlerText = "";
        /// <summary>
        /// Cache from identifier-type label to identifier list, filled by getTierItem. Once a label
        /// is present, later calls return the stored list whatever testArt or sFilter they pass,
        /// and nothing in this class clears it.
        /// </summary>
        public static Dictionary<String, List<String>> _Tiere = new Dictionary<string,List<string>>();

        /// <summary>
        /// Ident keys of the valtedor_codes catalogue, used with getText, getCode and getCodes.
        /// </summary>
        public const String Zuchttech = "T_03";    // Zuchttechnik
        public const String AbgCode = "T_11";        // Abgangscode
        public const String AbgCodeTRecDET = "T_KA"; // Abgangscode TRecDET

        public const String VHSt = "T_SV";  // VZ Striche
        public const String VHFe = "T_FV";  // VZ Fettaugen

        public const String HHSt = "T_SH";  // HZ Striche
        public const String HHFe = "T_FH";  // HZ Fettaugen
        public const String HHKl = "T_KH";  // HZ Klumpen

        public const String LiegebeulenV = "T_LV";
        public const String LiegebeulenH = "T_LH";

        public const String Bem = "T_BG"; // Bemuskelung
        public const String Rah = "T_RG"; // Rahmen

        public const String AusfallCode = "T_01"; // Ausfall/Tierarzt 4.2

        public const String Anomalie = "A_01";    // Anomalie 3.1

        public const String Kommentar1 = "T_K1";  // Kommentar
        public const String Kommentar2 = "T_K2";  // Kommentar weitere

        public const String Bucht = "B_02";       // Bucht

        #region "Functions"
        #region "getDsaId"
        public static String getDsaId(String tierId, String typId, ref Boolean doppelteIdent)
        {
            // Result is "" when nothing matches or the age check fails. doppelteIdent is reset
            // here and becomes true only when several master rows share the identifier.
            doppelteIdent = false;
            String DsaID = "";

            var conn = ServiceLocator.Datenbank.GetConnectionDB();

            // Maps the picker label to a column name, and any unlisted label falls back to
            // IdentNr. sTyp is pasted into the SQL as a column name, so it only ever takes these
            // fixed values.
            String sTyp = "IdentNr";
            switch (typId)
            {
                case ("Transpond."):
                    sTyp = "Transponder";
                    break;
                case ("Managment Ohrm."):
                    sTyp = "ManaOhrm";
                    break;
                case ("VK-Ohrmarke"):
                    sTyp = "VerkOhrm";
                    break;
                case ("IdentNr."):
                    sTyp = "IdentNr";
                    break;
            }

            if (sTyp == "VerkOhrm")
            {
                // Sales ear tags are looked up in recorded 'ElETier' rows, not the master table.
                // The first match's Para3 is returned with no age check, and doppelteIdent stays
                // false even with several matches. SQLite reads the double-quoted ElETier as a
                // string as long as no column has that name.
                String sql2 = "select * from valtedor_vorgaenge where Para1 = \"ElETier\" and Para8 = ?;";
                var dtDSaID2 = conn.Query<valtedor_vorgaenge>(sql2, tierId);
                if (dtDSaID2.Count() > 0)
                {
                    DsaID = dtDSaID2.First().Para3.ToString();
                }
            }
            else
            {

                String sql = "select * from valtedor_AfETier where "+sTyp+" = ?";
                
                var dtDSaID = conn.Query<valtedor_AfETier>(sql, tierId);
                // With several rows, each one inside the age window overwrites DsaID, so the last
                // qualifying row in query order wins; if none qualifies the result stays "".
                if (dtDSaID.Count() > 1)
                {
                    doppelteIdent = true;
                    #region "ForEach"
                    dtDSaID.ForEach(x =>
                        {
                            if (x.WurfDat != null && x.WurfDat.Trim().Length > 0)
                            {
                                // DateTime.Parse uses the current culture and throws
                                // FormatException on unreadable text. Int16.Parse throws if a
                                // setting is not a number up to 32767. Example: with AlterStart
                                // "150" and AlterEnde "250", an animal born 200 days ago
                                // qualifies, but one born exactly 150 or 250 days ago does not.
                                DateTime Wurfdatum = DateTime.Parse(x.WurfDat);
                                double days = (DateTime.Now - Wurfdatum).TotalDays;
                                if ((days > Int16.Parse(Settings.AlterStart)) && (days < Int16.Parse(Settings.AlterEnde)))
                                {
                                    DsaID = x.ETierIntern.ToString();
                                }
                            }
                        });
                    #endregion
                }
                else
                {
                    if (dtDSaID.Count() == 1)
                    {
                        // A single row gets the same age check but leaves doppelteIdent false.
                        var _tier = dtDSaID.First();

                        if (_tier.WurfDat != null && _tier.WurfDat.Trim().Length > 0)
                        {
                            DateTime Wurfdatum = DateTime.Parse(_tier.WurfDat);
                            double days = (DateTime.Now - Wurfdatum).TotalDays;
                            if ((days > Int16.Parse(Settings.AlterStart)) && (days < Int16.Parse(Settings.AlterEnde)))
                            {
                                DsaID = _tier.ETierIntern.ToString();
                            }
                        }
                    }
                    else
                    {
                        DsaID = "";
                    }
                }
            }
            return DsaID;
        }
        #endregion
        #region "getTierItem"
        public static List<String> getTierItem(String testArt, String TierCodeArt, String sFilter="")
        {
            var conn = ServiceLocator.Datenbank.GetConnectionDB();

            // Sales ear tags bypass the cache. Every call queries 'ElETier' rows with a non-empty
            // Para8 and sorts them as integers, so a non-numeric Para8 casts to 0 and sorts first.
            if (TierCodeArt == "VK-Ohrmarke")
            {
                List<String> lstTransponder = new List<string>();
                String sql2 = "select * from valtedor_vorgaenge where Para1 = \"ElETier\" and Para8 != \"\" order by cast(Para8 as integer);";
                var Tierdaten = conn.Query<valtedor_vorgaenge>(sql2);

                foreach (var x in Tierdaten)
                {
                    lstTransponder.Add(x.Para8);
                }
                return lstTransponder;
            }


            // The cache is rebuilt only when the requested label is missing. One query fills all
            // three lists together, so they share that call's testArt, filter and age conditions.
            if (!_Tiere.ContainsKey(TierCodeArt))
            {
                List<String> lstIdentnummern = new List<string>();
                List<String> lstTransponder = new List<string>();
                List<String> lstManagement = new List<string>();
                List<String> lstVKOhrmarke = new List<string>();
                List<object> args = new List<object>();

                // WurfDat is stored as dd.MM.yyyy text; the substr calls rearrange it to
                // yyyy-MM-dd so julianday can read it, and Tage is the day count from birth to
                // today. Text in another layout yields NULL, and that row fails the Tage filter.
                String sql = "select *, " +
                                   "cast(julianday(date('now')) - "+
                                     "julianday(SUBSTR(WurfDat, 7,4)||\"-\"||substr(WurfDat, 4,2)||\"-\"||substr(WurfDat, 1,2)) as INTEGER) as 'Tage'" +
                             " from valtedor_AfETier";
                // testArt must be "regulär" or "vorab", because every later condition starts with
                // and and needs this where clause before it. Each branch keeps only animals whose
                // column for that test is empty text.
                switch (testArt)
                {
                    case "regulär":
                        sql = sql + " where RegTestDT = \"\"";
                        break;
                    case "vorab":
                        sql = sql + " where VorabTestDT = \"\"";
                        break;
                }
                if (sFilter.Length > 0)
                {
                    // Matches any ETierIntern that contains the filter, e.g. "12" finds 4123.
                    sql = sql + " and ETierIntern like ?";
                    args.Add("%" + sFilter + "%");
                }

                sql = sql + " and Sex = ?";
                args.Add(Settings.Sex);
                // Settings values are bound as text and cast; Tage must lie strictly between them,
                // as in getDsaId.
                sql = sql + " and Tage > cast(? as integer) and Tage < cast(? as integer)";
                args.Add(Settings.AlterStart);
                args.Add(Settings.AlterEnde);
                
                var Tierdaten = conn.Query<valtedor_AfETier>(sql, args.ToArray());

                if (Tierdaten.Count() > 0)
                {
                    foreach (var xT in Tierdaten)
                    {
                        // Blank identifiers are skipped, so the lists can differ in length and an
                        // animal may appear in one list but not another.
                        if (xT.Transponder.ToString().Trim().Length > 0)
                        {
                            lstTransponder.Add(xT.Transponder.ToString());
                        }
                        if (xT.IdentNr.ToString().Trim().Length > 0)
                        {
                            lstIdentnummern.Add(xT.IdentNr.ToString());
                        }
                        if (xT.ManaOhrm.ToString().Trim().Length > 0)
                        {
                            lstManagement.Add(xT.ManaOhrm.ToString());
                        }
                    }
                }
                // Remove then Add replaces each entry. The keys are the resource strings for
                // transponder and ident number plus the literal "Managment Ohrm.", which must
                // match the labels callers pass.
                if (_Tiere.ContainsKey(AppResource.F_cmb_SauIdentifikation_Item_Transpondernummer))
                {
                    _Tiere.Remove(AppResource.F_cmb_SauIdentifikation_Item_Transpondernummer);
                }
                _Tiere.Add(AppResource.F_cmb_SauIdentifikation_Item_Transpondernummer, lstTransponder);

                if (_Tiere.ContainsKey(AppResource.F_cmb_SauIdentifikation_Item_IdentNummer))
                {
                    _Tiere.Remove(AppResource.F_cmb_SauIdentifikation_Item_IdentNummer);
                }
                _Tiere.Add(AppResource.F_cmb_SauIdentifikation_Item_IdentNummer, lstIdentnummern);

                if (_Tiere.ContainsKey("Managment Ohrm."))
                {
                    _Tiere.Remove("Managment Ohrm.");
                }
                _Tiere.Add("Managment Ohrm.", lstManagement);
            }

            // Any TierCodeArt other than these three keys and "VK-Ohrmarke" is never stored, so
            // this lookup throws KeyNotFoundException.
            return _Tiere[TierCodeArt];
        }
        #endregion
        #region "getTierDaten"
        public static valtedor_AfETier getTierDaten(String DsaId, ref Dictionary<String, String> Tier, ref Dictionary<String, String> Linear, ref Dictionary<String, String> Kommentar)
        {
            var conn = ServiceLocator.Datenbank.GetConnectionDB();
            // Each ref argument is first pointed at the matching ModelZucht value, so all writes
            // below go to those dictionaries, not to what the caller passed in. They must already
            // hold the keys IdentNr, VKOhrm and Bucht, which are read further down.
            Linear = ModelZucht.Linear;
            Kommentar = ModelZucht.Kommentar;
            Tier = ModelZucht.Tier;

            String sql = "select * from valtedor_AfETier where ETierIntern = ?";
            // Recorded entries are ordered by their Para2 text, and Last() takes the final one as
            // the current values.
            String sql2 = "select * from valtedor_vorgaenge where Para1 = 'ElETier' and Para3 = ? order by Para2";
            var TierdatenStamm = conn.Query<valtedor_AfETier>(sql, DsaId);
            var TierdatenVorgang = conn.Query<valtedor_vorgaenge>(sql2, DsaId);
            // With a recorded entry, Tier, Linear and Kommentar are filled column by column from
            // that row, while ManaOhrm still comes from the master row. Both branches call
            // TierdatenStamm.Last(), which throws InvalidOperationException when no master row has
            // this ETierIntern.
            if (TierdatenVorgang.Count() > 0)
            {
                Tier["Gewicht"] = TierdatenVorgang.Last().Para13;
                Tier["ZitzenL"] = TierdatenVorgang.Last().Para20;
                Tier["ZitzenR"] = TierdatenVorgang.Last().Para21;
                Tier["ZitzenVdN"] = TierdatenVorgang.Last().Para25;
                Tier["Stülp"] = TierdatenVorgang.Last().Para22;
                Tier["Abgesch"] = TierdatenVorgang.Last().Para23;
                Tier["VKOhrm"] = TierdatenVorgang.Last().Para8;
                Tier["Bucht"] = TierdatenVorgang.Last().Para12;
                Tier["ManaOhrm"] = TierdatenStamm.Last().ManaOhrm.ToString();

                Linear["SP1"] = TierdatenVorgang.Last().Para14;
                Linear["SP2"] = TierdatenVorgang.Last().Para15;
                Linear["SP3"] = TierdatenVorgang.Last().Para16;
                Linear["SP4"] = TierdatenVorgang.Last().Para17;
                Linear["GD2"] = TierdatenVorgang.Last().Para18;
                Linear["GD4"] = TierdatenVorgang.Last().Para19;
                Linear["VHS"] = TierdatenVorgang.Last().Para26;
                Linear["LBV"] = TierdatenVorgang.Last().Para28;
                Linear["VFe"] = TierdatenVorgang.Last().Para27;
                Linear["HHS"] = TierdatenVorgang.Last().Para29;
                Linear["LBH"] = TierdatenVorgang.Last().Para31;
                Linear["HFe"] = TierdatenVorgang.Last().Para30;
                Linear["Bem"] = TierdatenVorgang.Last().Para36;
                Linear["BemS"] = TierdatenVorgang.Last().Para35;
                Linear["BemR"] = TierdatenVorgang.Last().Para34;
                Linear["Rah"] = TierdatenVorgang.Last().Para39;
                Linear["RahH"] = TierdatenVorgang.Last().Para37;
                Linear["RahL"] = TierdatenVorgang.Last().Para38;

                Linear["HKl"] = TierdatenVorgang.Last().Para32;
                Linear["HKh"] = TierdatenVorgang.Last().Para33;

                Kommentar["Ausfall1"] = TierdatenVorgang.Last().Para40;
                Kommentar["Ausfall2"] = TierdatenVorgang.Last().Para41;
                Kommentar["AusfallKom"] = TierdatenVorgang.Last().Para42;
                Kommentar["Anomalie"] = TierdatenVorgang.Last().Para10;
                Kommentar["Kommentar"] = TierdatenVorgang.Last().Para43;
                Kommentar["Bemerkung"] = TierdatenVorgang.Last().Para45;
            }
            else
            {
                // Without a recorded entry, only VKOhrm, ManaOhrm, ZitzenL, ZitzenR and Anomalie
                // come from the master row. Bucht and all other keys keep whatever the
                // dictionaries already held.
                Tier["VKOhrm"] = TierdatenStamm.Last().VerkOhrm;
                Tier["ManaOhrm"] = TierdatenStamm.Last().ManaOhrm.ToString();
                Tier["ZitzenL"] = (TierdatenStamm.Last().ZiLi != null) ? TierdatenStamm.Last().ZiLi.ToString() : "";
                Tier["ZitzenR"] = (TierdatenStamm.Last().ZiRe != null) ? TierdatenStamm.Last().ZiRe.ToString() : "";
                Kommentar["Anomalie"] = TierdatenStamm.Last().SfAnom.ToString();
            }

            // Values still blank get fallbacks: IdentNr from the master row, VKOhrm from the
            // settings, Bucht from the setting letzteTestBucht.
            if (Tier["IdentNr"].Trim().Length == 0)
            {
                Tier["IdentNr"] = TierdatenStamm.Last().IdentNr;
            }

            if (Tier["VKOhrm"].Trim().Length == 0)
            {
                int iLetzteVKOhrmarke = 0;
                // A numeric letzteVKOhrm gives the next tag when VKAuto is true and repeats it
                // otherwise, so "41" yields "42" or "41". A non-numeric setting leaves VKOhrm
                // blank. bool.Parse throws unless VKAuto reads true or false in any letter case.
                if (int.TryParse(Settings.letzteVKOhrm, out iLetzteVKOhrmarke))
				{
                    if (bool.Parse(Settings.VKAuto))
                    {
                        Tier["VKOhrm"] = (iLetzteVKOhrmarke + 1).ToString();
                    }
                    else
                    {
                        Tier["VKOhrm"] = iLetzteVKOhrmarke.ToString();
                    }
				}
            }
            if (Tier["Bucht"].Trim().Length == 0)
            {
                Tier["Bucht"] = Settings.getSettings("letzteTestBucht");
            }

            // The returned object is the first master row, while the dictionaries above use the
            // last one; they differ only if several rows share the ETierIntern.
            if (TierdatenStamm.Count() > 0)
            {
                return TierdatenStamm.First();
            }
            else
            {
                return null;
            }
        }
        #endregion
        #region "Alter zum Testtag"
        /// <summary>
        /// gibt die Tage (als Integer) zwischen Geburtsdatum und Testdatum
        /// </summary>
        /// <param name="testDatum"></param>
        /// <param name="gebDatum"></param>
        /// <returns></returns>
        public static int getTestAlter(DateTime testDatum, DateTime gebDatum)
        {
            // Convert.ToInt16 rounds the fractional day count to the nearest whole number, ties to
            // even: 100.4 and 100.5 give 100, and 101.5 gives 102. Spans beyond 32767 days throw
            // OverflowException, and a test date before birth gives a negative age.
            return Convert.ToInt16((testDatum - gebDatum).TotalDays);
        }
        #endregion
        #region "getLTZ"
        /// <summary>
        /// Liefert die Tageszunahme (als Integer)
        /// </summary>
        /// <param name="gewicht"></param>
        /// <param name="alter"></param>
        /// <returns></returns>
        public static int getLTZ(double gewicht, double alter)
        {
            // Example: gewicht 110 and alter 180 give 110 / 180 * 1000 = 611.1, returned as 611.
            // An alter of 0 gives infinity or NaN, and Convert.ToInt16 throws OverflowException
            // for those and for results beyond 32767.
            return Convert.ToInt16((gewicht / alter) * 1000);
        }
        #endregion
        #region "Listen kreieren"
        /// <summary>
        /// erstellt zu einem bestimmten Ident im Katalog eine Texteliste
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static List<String> getText(String Key, Boolean code = false)
        {
            // Entries come in the order the query returns them, since _getCodes has no order by,
            // and unlike getBCS and getGrund no blank entry is added first.
            return _text2List(_getCodes(Key), code);
        }

        /// <summary>
        /// erstellt zu einem bestimmten Ident im Katalog eine Codeliste mit Int
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static List<int> getCode(String Key, Boolean code = false)
        {
            // Returns the Code column of every entry for the Ident, in query order.
            return _code2List(_getCodes(Key));
        }

        /// <summary>
        /// Erstellt ein Dictionary im Key = Code (int) und vlaue = Text
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static Dictionary<int, String> getCodes(String Key)
        {
            // Dictionary.Add throws ArgumentException if one Code appears twice under the same
            // Ident; an unknown Ident gives an empty dictionary.
            Dictionary<int, String> data = new Dictionary<int, string>();
            foreach (var xd in _getCodes(Key))
            {
                data.Add(xd.Code, xd.Text);
            }
            return data;
        }
        #endregion
        #region "Liste aus Katalog holen"
        /// <summary>
        /// holt aus dem Katalog die Codes zum IDENT
        /// </summary>
        /// <param name="Ident"></param>
        /// <returns></returns>
        private static IEnumerable<valtedor_Codes> _getCodes(String Ident)
        {
            // Ident is bound as a parameter, and every caller triggers a fresh query because
            // nothing is cached here.
            String sql = "select * " +
                         "from valtedor_codes " +
                         "where Ident = ?";

            var dtCode = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_Codes>
                              (sql, Ident);

            return dtCode;
        }
        #endregion
        #region "Konvertierer"
        /// <summary>
        /// Copies each Code into a list, keeping query order.
        /// </summary>
        private static List<int> _code2List(IEnumerable<valtedor_Codes> dtCode)
        {
            List<int> codeListe = new List<int>();
            foreach (var xd in dtCode)
            {
                codeListe.Add(xd.Code);
            }
            return codeListe;
        }
        /// <summary>
        /// With code true each entry reads "Code - Text", e.g. Code 3 and Text "x" give "3 - x";
        /// otherwise it holds the text alone.
        /// </summary>
        private static List<String> _text2List(IEnumerable<valtedor_Codes> dtCode, Boolean code)
        {
            List<String> codeListe = new List<string>();
            foreach (var xd in dtCode)
            {
                if (code)
                {
                    codeListe.Add(xd.Code + " - " + xd.Text);
                }
                else
                {
                    codeListe.Add(xd.Text);
                }
            }
            return codeListe;
        }
        #endregion
        #endregion
    }
}
