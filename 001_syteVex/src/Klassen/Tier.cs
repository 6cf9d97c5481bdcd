/*
 * Resolves an animal record from whichever identifier the user chose and fetches rows tied to it.
 * getDsaId maps the identification text to a valtedor_skSauen column and returns the DSaID as a
 * string; getTierData and the three-argument getVorgaenge build on it, while getProd,
 * getStammdaten and the two-argument getVorgaenge take a DSaID directly. getTierId and
 * checkTransponder trim scanned numbers according to Settings. Lookups that find nothing return
 * null, except getDsaId and getSauNr, which return an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using syteVex.Interface;
using syteVex.Resx;
using syteVex.DatenModel;


namespace syteVex.Klassen
{
    public class Tier
    {
        /// <summary>
        /// aus der eingelesenen kopierten Id die Id meswerden lassen die wichtig ist
        /// </summary>
        /// <param name="tierId"></param>
        /// <returns></returns>
        public static string getTierId(string tierId)
        {
            // Only input exactly RFIDStellen long is cut, and other lengths return unchanged.
            // RFIDBeginn counts from 1, hence the - 1: with RFIDStellen 15, RFIDBeginn 4 and
            // RFIDLaenge 12, "000000000012345" gives "000000012345", or "12345" when vorNullen is
            // false.
            if (tierId.Length == Settings.RFIDStellen)
            {
                tierId = tierId.Substring(Settings.RFIDBeginn - 1, Settings.RFIDLaenge);
                tierId = Settings.vorNullen ? tierId : tierId.TrimStart('0');
            }
            return tierId;
        }

        public static string checkTransponder(string transponder)
        {
            // Applies the same vorNullen rule as getTierId to the whole value, whatever its
            // length.
            return Settings.vorNullen ? transponder : transponder.TrimStart('0');
        }

        /// <summary>
        /// gib die DSaID Stammsau zurück
        /// </summary>
        /// <param name="TierNr"></param>
        /// <param name="TierCodeArt"></param>
        /// <returns></returns>
        public static string getDsaId(string TierNr, string TierCodeArt)
        {
            var DB = ServiceLocator.Datenbank.GetConnectionDB();
            String DsaId = "";
            String sQuery = "";
            // Only the Sau branch also upper-cases the input, so the other columns are compared
            // with the trimmed text as typed.
            TierNr = TierNr.Trim();
            // Same mapping as SpinnerData.getTierNr: text matching none of the three resources
            // selects the Sau column.
            if (TierCodeArt == (AppResource.F_cmb_SauIdentifikation_Item_Transpondernummer))
            { sQuery = "SELECT * from valtedor_skSauen where Trp=?"; }
            else if (TierCodeArt == (AppResource.F_cmb_SauIdentifikation_Item_IdentNummer))
            { sQuery = "SELECT * from valtedor_skSauen where IdentNr=?"; }
            else if (TierCodeArt == (AppResource.F_cmb_SauIdentifikation_Item_Ohrmarke))
            { sQuery = "SELECT * from valtedor_skSauen where Ohrm=?"; }
            else { sQuery = "SELECT * from valtedor_skSauen where Sau=?"; TierNr = TierNr.ToUpper(); }
            IEnumerable<valtedor_skSauen> tData = DB.Query<valtedor_skSauen>(
             sQuery,
              TierNr);
            // With several matches the first row's DSaID is used; without one the empty string is
            // returned, and the callers below pass it on unchecked.
            if (tData.Count() > 0) { DsaId = tData.First().DSaID.ToString(); };

            return DsaId;

        }

        /// <summary>
        /// hole Sauendaten
        /// </summary>
        /// <param name="TierNr"></param>
        /// <param name="TierCodeArt"></param>
        /// <returns></returns>
        public static valtedor_skSauen getTierData(string TierNr, string TierCodeArt)
        {
            var DB = ServiceLocator.Datenbank.GetConnectionDB();
            // The row is found by identifier inside getDsaId and then fetched again by the DSaID
            // it returns; null means the second query found nothing.
            string DsaId = getDsaId(TierNr, TierCodeArt);
            var tData = DB.Query<valtedor_skSauen>(
                "SELECT * from valtedor_skSauen where DSaID=?", DsaId);

            if (tData.Count() > 0) { return tData.First(); }
            return null;

        }
        /// <summary>
        /// Ruft alle Vorgänge bezogen auf TierNr und TierCodeArt aus der DB
        /// </summary>
        /// <param name="sKey"></param>
        /// <param name="TierNr"></param>
        /// <param name="TierCodeArt"></param>
        /// <returns></returns>
        public static System.Collections.Generic.IEnumerable<valtedor_vorgaenge> getVorgaenge(string sKey,string TierNr, string TierCodeArt)
        {
          System.Collections.Generic.IEnumerable<valtedor_vorgaenge> Vorgaenge;
            var DB = ServiceLocator.Datenbank.GetConnectionDB();
            String DsaId = getDsaId(TierNr, TierCodeArt);
            // sKey is matched against Para1 and the DSaID against Para4; an empty result becomes
            // null, so callers must test for null rather than for an empty sequence.
            Vorgaenge=DB.Query<valtedor_vorgaenge>(
                "SELECT * from valtedor_vorgaenge where Para1=? and Para4=?", sKey, DsaId);
            if (Vorgaenge.Count() > 0) { return Vorgaenge; }
            return null;

        }

                /// <summary>
        /// Ruft alle Vorgänge bezogen auf die DSaID aus der DB
        /// </summary>
        /// <param name="sKey"></param>
        /// <param name="tierDSaId"></param>
        /// <returns></returns>
        public static System.Collections.Generic.IEnumerable<valtedor_vorgaenge> getVorgaenge(string sKey,string tierDSaId)
        {
          System.Collections.Generic.IEnumerable<valtedor_vorgaenge> Vorgaenge;
            var DB = ServiceLocator.Datenbank.GetConnectionDB();
            // Same query as the overload above, for callers that already hold the DSaID.
            Vorgaenge=DB.Query<valtedor_vorgaenge>(
                "SELECT * from valtedor_vorgaenge where Para1=? and Para4=?", sKey, tierDSaId);
            if (Vorgaenge.Count() > 0) { return Vorgaenge; }
            return null;
        }
       
        /// <summary>
        /// Ruft Prod-Daten Sau aus der DB
        /// </summary>
        /// <param name="DSaID"></param>
        /// <returns></returns>
        public static valtedor_skProd getProd(string DSaID)
        {
            System.Collections.Generic.IEnumerable<valtedor_skProd> ProdData;
            var DB = ServiceLocator.Datenbank.GetConnectionDB();
            ProdData = DB.Query<valtedor_skProd>(
                "SELECT * from valtedor_skProd where DSaID=?", DSaID);
            // The first row for the DSaID is returned, or null if there is none; getStammdaten
            // below works the same way.
            if (ProdData.Count() > 0) { return ProdData.First(); }
            return null;
        }

        /// <summary>
        /// Ruft Stammdaten einer Sau aus der DB
        /// </summary>
        /// <param name="DSaID"></param>
        /// <returns></returns>
        public static valtedor_StammSau getStammdaten(string DSaID)
        {
            System.Collections.Generic.IEnumerable<valtedor_StammSau> StammData;
            var DB = ServiceLocator.Datenbank.GetConnectionDB();
            StammData = DB.Query<valtedor_StammSau>(
                "SELECT * from valtedor_StammSau where DSaID=?", DSaID);
            if (StammData.Count() > 0) { return StammData.First(); }
            return null;
        }

        /// <summary>
        /// Gibt eine eventuelle im Feld Tiernr. gespeicherte SauNr zurück
        /// </summary>
        /// <param name="DsaId"></param>
        /// <param name="TierCodeArt"></param>
        /// <returns></returns>
        public static string getSauNr(string DsaId,string TierCodeArt)
        {
            var DB = ServiceLocator.Datenbank.GetConnectionDB();
            string lgSau = "";
            string sqlQuery = "";
            string sDsaId = "";
            // The reverse of getDsaId: takes a DSaID and returns one identifier. Only transponder
            // and ident text have their own branches, and every other TierCodeArt, Ohrmarke
            // included, returns the Sau column.
            if (TierCodeArt == (AppResource.F_cmb_SauIdentifikation_Item_Transpondernummer))
            { sqlQuery = "SELECT Trp from valtedor_skSauen where Dsaid=?"; sDsaId = DsaId.Trim(); }
              else if (TierCodeArt == (AppResource.F_cmb_SauIdentifikation_Item_IdentNummer))
            { sqlQuery = "SELECT IdentNr from valtedor_skSauen where Dsaid=?"; sDsaId = DsaId.Trim(); }
            else {sqlQuery = "SELECT Sau from valtedor_skSauen where Dsaid=?"; sDsaId = DsaId.Trim().ToLower(); }
            IEnumerable<valtedor_skSauen> SauData = DB.Query<valtedor_skSauen>(
                                   sqlQuery,
                                   sDsaId
                                   );

            if (SauData.Count() > 0) {
                // This branch must mirror the one that chose the column, because the single-column
                // query fills only that property.
                if (TierCodeArt == (AppResource.F_cmb_SauIdentifikation_Item_Transpondernummer))
                { lgSau = SauData.First().Trp.ToString(); }
                else if (TierCodeArt == (AppResource.F_cmb_SauIdentifikation_Item_IdentNummer))
                { lgSau = SauData.First().IdentNr.ToString(); }
                else { lgSau = SauData.First().Sau.ToString(); }
            };

            return lgSau;

        }

    }

}
