/*
 * Builds the string lists shown by selection controls, reading through
 * ServiceLocator.Datenbank.GetConnectionDB, which must be set before any call. A chosen
 * identification text is passed back to getTierNr as TierCodeArt, which maps it to the
 * valtedor_skSauen column to read. Code lists read valtedor_codes by Ident and render rows as
 * Code, a space and Text after a blank entry, and AbgCodeInText and AbnehmerCodeInText map a code
 * back to its Text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite.Net;

using syteVex.Klassen;
using syteVex.Interface;
using syteVex.DatenModel;
using syteVex.Resx;

namespace syteVex.Klassen
{
    public class SpinnerData
    {

        /// <summary>
        /// getTierNr and Tier.getDsaId compare the selected text with these resources, and
        /// Saunummer is handled by falling through to the sk.Sau branch.
        /// </summary>
        public static List<string> getTierCodeArt()
        {

            List<string> CAData = new List<string>();
            CAData.Add(AppResource.F_cmb_SauIdentifikation_Item_Saunummer);
            CAData.Add(AppResource.F_cmb_SauIdentifikation_Item_Transpondernummer);
            CAData.Add(AppResource.F_cmb_SauIdentifikation_Item_IdentNummer);
            CAData.Add(AppResource.F_cmb_SauIdentifikation_Item_Ohrmarke);
            
            return CAData;
        }


        /// <summary>
        /// The last two entries are literal texts, not resources, so getTierNr matches neither and
        /// reads sk.Sau for them.
        /// </summary>
        public static List<string> getTierCodeArtZucht()
        {

            List<string> CAData = new List<string>();
            CAData.Add(AppResource.F_cmb_SauIdentifikation_Item_IdentNummer);
            CAData.Add(AppResource.F_cmb_SauIdentifikation_Item_Transpondernummer);
            CAData.Add("Managment Ohrm.");
            CAData.Add("VK-Ohrmarke");

            return CAData;
        }


        #region Tiere
        /// <summary>
        /// Liste aller Stammdaten zurückgeben aus der DB
        /// </summary>
        /// <param name="TierCodeArt"></param>
        /// <param name="AuswahlKriterien"></param>
        /// <param name="sFilter"></param>
        /// <returns></returns>
        public static List<string> getTierNr(String TierCodeArt = "", String AuswahlKriterien = "0",string sFilter="")
        {
            List<string> Data = new List<string>();
            var DB = ServiceLocator.Datenbank.GetConnectionDB();
            // The column chosen here, the one in the filter clause and the one read in the loop
            // below all branch on TierCodeArt alike and must stay in step; unmatched text falls
            // back to sk.Sau.
            string sql = "select ";
            if (TierCodeArt == AppResource.F_cmb_SauIdentifikation_Item_Transpondernummer) { sql += "sk.Trp"; }
            else if (TierCodeArt == AppResource.F_cmb_SauIdentifikation_Item_IdentNummer) { sql += "sk.Identnr"; }
            else if (TierCodeArt == AppResource.F_cmb_SauIdentifikation_Item_Ohrmarke) { sql += "sk.Ohrm"; }
            else { sql += "sk.Sau"; }
            sql += " from valtedor_stammsau s join valtedor_skSauen sk on (s.DSaID=sk.DSaID) ";
            // AuswahlKriterien is parsed with Convert.ToInt16, which throws on non-numeric text or
            // values above 32767; once it is above zero, five characters are read from it.
            if (Convert.ToInt16(AuswahlKriterien) > 0 || sFilter.Length>0) { sql += " WHERE"; }
            if (Convert.ToInt16(AuswahlKriterien)>0) {
                sql += " s.status_aktuell in ( ";
                // Characters 0 to 3 each add one status, 1 to 4, to the IN list; e.g. "10100" adds
                // 1 and 3, and dropping the last comma yields "in ( 1,3) ".
                if (AuswahlKriterien.Substring(0, 1)=="1") { sql += "1,"; }
                if (AuswahlKriterien.Substring(1, 1)=="1") { sql += "2,"; }
                if (AuswahlKriterien.Substring(2, 1)=="1") { sql += "3,"; }
                if (AuswahlKriterien.Substring(3, 1)=="1") { sql += "4,"; }
                sql = sql.Substring(0, sql.Length - 1) + ") ";


                // A fifth character of 0 adds the Kennz_kue_Amme condition, but only if the probe
                // query below succeeds.
                if (AuswahlKriterien.Substring(4, 1)=="0") // nur nicht kuenstliche Amme
                {
                    try
                    {
                        // Probe query: on a database without this column it throws, the catch
                        // skips the condition, and the list is still built without it.
                        DB.Query<valtedor_StammSau>(
                        "select Kennz_kue_Amme from valtedor_StammSau");
                        sql += " AND Kennz_kue_Amme == '0'";
                    }
                    catch (Exception)
                    {
                        // liegt an der auf eine Verion geaendeten Datenbank damit kann man leben.
                    }
                }
            } 
            // AND is only needed when both the status list and the text filter are present.
            if (Convert.ToInt16(AuswahlKriterien) > 0 && sFilter.Length>0) { sql += " AND"; }
            if (sFilter.Length > 0)
            {
                sql += " (";
                if (TierCodeArt == AppResource.F_cmb_SauIdentifikation_Item_Transpondernummer) { sql += "sk.Trp"; }
                else if (TierCodeArt == AppResource.F_cmb_SauIdentifikation_Item_IdentNummer) { sql += "sk.Identnr"; }
                else if (TierCodeArt == AppResource.F_cmb_SauIdentifikation_Item_Ohrmarke) { sql += "sk.Ohrm"; }
                else { sql += "sk.Sau"; }
                // The pattern is bound as a parameter wrapped in %, so the filter matches anywhere
                // in the value, e.g. "12" matches "A123".
                sql += " like ?)";
            }
            sql += "  ORDER BY S.Status_aktuell,StatTag DESC";
            // The parameter is bound only when sFilter is non-empty, matching whether the ?
            // placeholder was added; sFilter must not be null, as its Length is read.
            List<valtedor_skSauen> aData = sFilter.Length > 0
                ? DB.Query<valtedor_skSauen>(sql, "%" + sFilter + "%")
                : DB.Query<valtedor_skSauen>(sql);
            string sNr = "";
            foreach (var data in aData)
            {
                // Null or blank values become the keineAngabe text, so each returned row adds
                // exactly one entry and list positions follow the query order.
                if (TierCodeArt == AppResource.F_cmb_SauIdentifikation_Item_Transpondernummer) { sNr = data.Trp != null ? data.Trp : ""; }
                else if (TierCodeArt == AppResource.F_cmb_SauIdentifikation_Item_IdentNummer) { sNr = data.IdentNr != null ? data.IdentNr : ""; }
                else if (TierCodeArt == AppResource.F_cmb_SauIdentifikation_Item_Ohrmarke) { sNr = data.Ohrm != null ? data.Ohrm : ""; }
                else { sNr = data.Sau != null ? data.Sau : ""; }
                if (sNr.Trim() != "")
                { Data.Add(sNr); }
                else { Data.Add(AppResource.F_cmb_SauIdentifikation_Item_keineAngabe); }
            }
            return Data;
        }
   
        #endregion

         public static List<string> getAbgangsGrund()
        {
            List<string> Data = new List<string>();
            var DB = ServiceLocator.Datenbank.GetConnectionDB();
            // The empty first entry offers no choice, and real codes start at index 1.
            Data.Add("");

            List<valtedor_Codes> aData=DB.Query<valtedor_Codes>(
                                                "SELECT * from valtedor_codes WHERE Ident='S_05' order by Code ");

            foreach (var data in aData)
            {
                // E.g. Code 12 with Text X becomes "12 X"; the code is the part before the first
                // space.
                Data.Add(data.Code.ToString() + " " +data.Text);
            }
            return Data;
        }

         public static List<string> getAbnehmer() 
         {
             List<string> Data = new List<string>();
             SQLiteConnection DB = ServiceLocator.Datenbank.GetConnectionDB();
             
             Data.Add("");
             // Same pattern as getAbgangsGrund, with Ident A__K; AbnehmerCodeInText resolves these
             // codes back.
             List<valtedor_Codes> aData = DB.Query<valtedor_Codes>(
                                                 "SELECT * from valtedor_codes WHERE Ident='A__K' order by Code ");

             foreach (var data in aData) 
             { Data.Add(data.Code.ToString() + " " + data.Text); }
             
             return Data;
         }

         public static string AbgCodeInText(string AbgCode) 
         {
             SQLiteConnection DB = ServiceLocator.Datenbank.GetConnectionDB();
             // Looks up the same Ident as getAbgangsGrund; with no match the result is an empty
             // string, and with several the first row's Text is used.
             IEnumerable<valtedor_Codes> aData = DB.Query<valtedor_Codes>(
                                                 "select * from valtedor_Codes where Ident='S_05' and Code=?", AbgCode);
             if (aData.Count() > 0) { return aData.First().Text; } else { return ""; }
         }
         public static string AbnehmerCodeInText(string AbnehmerCode)
         {
             SQLiteConnection DB = ServiceLocator.Datenbank.GetConnectionDB();
             IEnumerable<valtedor_Codes> aData = DB.Query<valtedor_Codes>(
                                                 "select * from valtedor_Codes where Ident='A__K' and Code=?", AbnehmerCode);
             if (aData.Count() > 0) { return aData.First().Text; } else { return ""; }
         }

        #region Anzahl
        public static List<string> getAnzahlAuswahlFerkel()
	    {
            List<string> Data = new List<string>();
            Data.Add("");
            // After the blank entry come "1" up to Settings.MaxAnzahl_Auswahl_Ferkel, e.g. a
            // maximum of 3 gives "", "1", "2", "3"; a maximum below 1 leaves only the blank.
            for(int x=1;x<=Settings.MaxAnzahl_Auswahl_Ferkel;x++)
            {
                Data.Add(x.ToString());
            }
            return Data;
	    }
        #endregion

        /// <summary>
        /// Liste aller Eber zurückgeben
        /// </summary>
        /// <returns></returns>
        public static List<string> getEber()
        {
            List<string> Data = new List<string>();
            var DB = ServiceLocator.Datenbank.GetConnectionDB();
          
            // Unlike the code lists there is no blank entry; every Eber is added in Eber order,
            // null values included.
            List<valtedor_StammEber> aData = DB.Query<valtedor_StammEber>(
                    "SELECT * from valtedor_StammEber order by Eber");
            
            foreach (var data in aData)
            { Data.Add(data.Eber); }
            return Data;
        }

    }
}
