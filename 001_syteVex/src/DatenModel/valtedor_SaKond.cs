/*
 * Plain model with a DSaID: the date, the weight, the three Speck values and both temperatures are
 * strings, while BCS, ZiLi and ZiRe are ints that default to zero.
 */
using System;

namespace syteVex.DatenModel
{
    public class valtedor_SaKond /* Sauenkondition */
    {
        public valtedor_SaKond() { }
        public Int32 DSaID { get; set; }
        public string SauKoDat { get; set; }
        public string Gewicht { get; set; }
        public int BCS { get; set; }
        public string Speck1 { get; set; }
        public string Speck2 { get; set; }
        public string Speck3 { get; set; }
        public int ZiLi { get; set; }
        public int ZiRe { get; set; }
        public string KTemperatur1 { get; set; }
        public string KTemperatur2 { get; set; }

    }
}
