/*
 * Holds one valtedor_codes row; SpinnerData selects these by Ident and shows Code and Text
 * together as list entries.
 */
using System;

namespace syteVex.DatenModel
{
    public class valtedor_Codes
    {
        public valtedor_Codes() { }

        public Int32 DSaID { get; set; }

        public string Ident { get; set; }

        public Int32 Code { get; set; }

        public string Text { get; set; }

        public string DaCode { get; set; }

        public string Kenn { get; set; }
    }
}
