/*
 * Plain model with a DSaID; WurfDat and DatDavor are non-nullable DateTime, so unset values read
 * as DateTime.MinValue, and leb, tot and Mumien default to zero.
 */
using System;


namespace syteVex.DatenModel
{
    public class valtedor_abf
    {
        public valtedor_abf() { }
        public Int32 DSaID { get; set; }
        public DateTime WurfDat { get; set; }
        public int leb { get; set; }
        public int tot { get; set; }
        public int Mumien { get; set; }
        public string WKom1 { get; set; }
        public string WKom2 { get; set; }
        public string WBem { get; set; }
        public DateTime DatDavor { get; set; }
        public string Startdavor { get; set; }
    }

}
