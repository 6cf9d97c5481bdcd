/*
 * Plain model with a string BelegNr, a non-nullable DateTime BelegDat, an int LfdNr and
 * single-precision float Menge and Verbrauch.
 */
using System;


namespace syteVex.DatenModel
{
    public class valtedor_arz3
    {
        public valtedor_arz3() { }
        public string BelegNr { get; set; }
        public DateTime BelegDat { get; set; }
        public int LfdNr { get; set; }
        public string ArzKuerzel { get; set; }
        public int MengenEinh { get; set; }
        public float Menge { get; set; }
        public float Verbrauch { get; set; }
    }


}
