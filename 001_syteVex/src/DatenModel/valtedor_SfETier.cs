/*
 * Holds one row of the SfETier table in settable auto-properties, and the parameterless
 * constructor leaves strings null and Int32 values zero. ETierIntern and SauIntern are integers,
 * whereas AmmeIntern and StammIDMutter are strings, so comparing them with integer keys needs a
 * conversion.
 */
using System;

namespace syteVex.DatenModel
{
    /// <summary>
    /// Datenmodell Tabelle SfETier Abferkelung valtedor
    /// </summary>
    public class valtedor_SfETier
    {
        public valtedor_SfETier() { }

        public Int32 ETierIntern { get; set; }

        public Int32 SauIntern { get; set; }

        public string WurfDat { get; set; }

        public string Sex { get; set; }

        public Int32 TotGeb { get; set; }

        /// <summary>
        /// SexZust is a string here but an Int32 in valtedor_AfETier, while TotGeb and SfVerl are
        /// ints.
        /// </summary>
        public string SexZust { get; set; }

        public string IdentNr { get; set; }

        public string TwinOhrm { get; set; }

        public string Transponder { get; set; }

        public Int32 SfVerl { get; set; }

        /// <summary>
        /// Verlust and weights pair a value with a DT string, as in valtedor_AfETier.
        /// </summary>
        public string SfVerlDT { get; set; }

        public Int32 SfAnom { get; set; }

        public string AmmeIntern { get; set; }

        public string Bemerkung_DEt_1 { get; set; }

        public string GebGewKg { get; set; }

        public string GebGewDT { get; set; }

        public string LZwGewKg { get; set; }

        public string LZwGewDT { get; set; }

        public string AbsGewKg { get; set; }

        public string AbsGewDT { get; set; }

        public string VorVerw { get; set; }

        public string StammIDMutter { get; set; }

        public string SauName { get; set; }
    }
}
