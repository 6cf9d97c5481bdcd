/*
 * Holds one row of the AfETier table in settable auto-properties with no logic of their own, and
 * the parameterless constructor leaves strings null and Int32 values zero. Every value whose name
 * ends in Dat, DT or Kg is kept as a string, so parsing and formatting are left to the code that
 * reads or writes these objects.
 */
using System;

namespace syteVex.DatenModel
{
    /// <summary>
    /// Datenmodell Tabelle AfETier Abferkelung valtedor
    /// </summary>
    public class valtedor_AfETier
    {
        public valtedor_AfETier() { }

        /// <summary>
        /// ETierIntern is an Int32, the same type it has in valtedor_SfETier.
        /// </summary>
        public Int32 ETierIntern { get; set; }

        public string Zuchtprogramm { get; set; }

        public string ZuchtZusatzId { get; set; }

        public string MutterId { get; set; }

        public string WurfDat { get; set; }

        public string IdentNr { get; set; }

        public string Irr_IdentNr { get; set; }

        /// <summary>
        /// ManaOhrm is an Int32, while VerkOhrm further down is a string.
        /// </summary>
        public Int32 ManaOhrm { get; set; }

        public string Transponder { get; set; }

        public Int32 GebBetriebNr { get; set; }

        public string Sex { get; set; }

        /// <summary>
        /// SexZust is an Int32 here but a string in valtedor_SfETier, so copying it between the two
        /// models needs a conversion.
        /// </summary>
        public Int32 SexZust { get; set; }

        public Int32 HerkV { get; set; }

        public Int32 HerkM { get; set; }

        public Int32 SfAnom { get; set; }

        public Int32 Anom { get; set; }

        public string FlagAnomImWurf { get; set; }

        public string AbstUnklar { get; set; }

        public string ZVerw { get; set; }

        public string Bemerkung_DEt_1 { get; set; }

        public string GebGewKg { get; set; }

        public string GebGewDT { get; set; }

        public string LZwGewKg { get; set; }

        public string LZwGewDT { get; set; }

        public string AbsGewKg { get; set; }

        public string AbsGewDT { get; set; }

        public string EinstGewKg { get; set; }

        public string EinstGewDT { get; set; }

        public string FlEndGewKg { get; set; }

        public string FlEndGewDT { get; set; }

        public string PrBegGewKg { get; set; }

        public string PrBegGewDT { get; set; }

        public string PrKBGewKg { get; set; }

        public string PrKBGewDT { get; set; }

        public string PrKEGewKg { get; set; }

        public string PfKEGewDT { get; set; }

        public string VAbgDat { get; set; }

        public string VAbgCode { get; set; }

        public string VAbnehmer { get; set; }

        public string ZAbgDat { get; set; }

        public string ZAbgCode { get; set; }

        public string ZAbnehmer { get; set; }

        public string RegTestDT { get; set; }

        public string VorabTestDT { get; set; }

        public string VerkOhrm { get; set; }

        /// <summary>
        /// ZiLi and ZiRe are strings here but ints in valtedor_SaKond.
        /// </summary>
        public string ZiLi { get; set; }

        public string ZiRe { get; set; }



    }
}
