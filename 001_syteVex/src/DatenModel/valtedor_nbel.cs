using System;


namespace syteVex.DatenModel
{
    /// <summary>
    /// Unlike valtedor_bel, Gruppe, KbTech and Bucht are integers here.
    /// </summary>
    public class valtedor_nbel
    {
        public valtedor_nbel() { }
        public Int32 DSaID { get; set; }
        public int Gruppe { get; set; }
        public int KbTech { get; set; }
        public int Bucht { get; set; }
        public DateTime TrpRDat { get; set; }

        public string BKom1 { get; set; }

        public string BKom2 { get; set; }
        public string BBem { get; set; }
    }

}
