using System;

namespace syteVex.DatenModel
{
    /// <summary>
    /// One row of the abs table per DSaID. Unlike valtedor_abf, AKom1, AKom2 and StartDavor are
    /// integers here.
    /// </summary>
    public class valtedor_abs
    {
        public valtedor_abs() { }
        public Int32 DSaID { get; set; }
        public DateTime AbsDat { get; set; }
        public int abs { get; set; }
        public int absw { get; set; }
        public int AKom1 { get; set; }
        public int AKom2 { get; set; }
        public string ABem { get; set; }
        public DateTime DatDavor { get; set; }
        public int StartDavor { get; set; }

    }
}
