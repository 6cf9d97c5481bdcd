/*
 * Holds up to three Eber entries per row in fixed numbered slots, each with Nr, BesSt and Herk
 * strings and int BesArt and Anz. All five DateTime properties are non-nullable, so an unset date
 * reads as DateTime.MinValue.
 */
using System;


namespace syteVex.DatenModel
{
    public class valtedor_bel
    {
        public valtedor_bel() { }
        public Int32 DSaID { get; set; }
        public DateTime BelDat { get; set; }
        public string Eber1Nr { get; set; }
        public string Eber1BesSt { get; set; }
        public int Eber1BesArt { get; set; }
        public string Eber1Herk { get; set; }
        public int Eber1Anz { get; set; }

        public string Eber2Nr { get; set; }
        public string Eber2BesSt { get; set; }
        public int Eber2BesArt { get; set; }
        public string Eber2Herk { get; set; }
        public int Eber2Anz { get; set; }

        public string Eber3Nr { get; set; }
        public string Eber3BesSt { get; set; }
        public int Eber3BesArt { get; set; }
        public string Eber3Herk { get; set; }
        public int Eber3Anz { get; set; }

        public string Gruppe { get; set; }
        public string KbTech { get; set; }
        public string Bucht { get; set; }
        public DateTime TK1Dat { get; set; }
        /// <summary>
        /// TK1Erg is an int while TK2Erg is a string, so the two results need a conversion before
        /// they can be compared.
        /// </summary>
        public int TK1Erg { get; set; }
        public DateTime TK2Dat { get; set; }
        public string TK2Erg { get; set; }
        public DateTime TrpRDat { get; set; }

        public string BKom1 { get; set; }
        public string BKom2 { get; set; }
        public string BBem { get; set; }

        public DateTime DatDavor { get; set; }
        public string StatDavor { get; set; }
    }
}
