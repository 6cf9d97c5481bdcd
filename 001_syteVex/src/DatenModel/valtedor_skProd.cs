/*
 * Flat model of one valtedor_skProd row, filled by Tier.getProd through a SELECT * on DSaID, so
 * each property name has to match a column for SQLite.Net to map it. It gathers Bel, Wurf and Abs
 * values side by side: BelDat, WurfDat and AbsDat are non-nullable DateTime, DSaID, BelNr, leb,
 * tot and Verl are integers, and the rest are strings.
 */
using System;


namespace syteVex.DatenModel
{
    // Produktion Sau
    public class valtedor_skProd
    {
        public valtedor_skProd() { }

        public Int32 DSaID { get; set; }

        public Int32 BelNr { get; set; }

        public DateTime BelDat { get; set; }

        public string Eber1Nr { get; set; }

        public string Eber1Herk { get; set; }

        public string Eber2Nr { get; set; }

        public string Eber2Herk { get; set; }
        public string Eber3Nr { get; set; }

        public string Eber3Herk { get; set; }
        /// <summary>
        /// Gruppe and KbTech are strings, as in valtedor_bel, but ints in valtedor_nbel.
        /// </summary>
        public string  Gruppe { get; set; }

        public string KbTech { get; set; }
        public string TKErg_Akt { get; set; }
        public DateTime WurfDat { get; set; }

        public int leb { get; set; }

        public int tot { get; set; }

        public int Verl { get; set; }
        public string Anom { get; set; }

        public string zuges { get; set; }

        public string wegges { get; set; }

        public DateTime AbsDat { get; set; }

        public string abg { get; set; }

        public string ABT_URT { get; set; }

        public string TRT_ABO { get; set; }

        public string ST_Amm { get; set; }

        public string Belkom1 { get; set; }

        public string Belkom2 { get; set; }
        public string BelBem { get; set; }

        public string Abfkom1 { get; set; }
        public string Abfkom2 { get; set; }
        public string AbfBem { get; set; }

        public string Abskom1 { get; set; }
        public string Abskom2 { get; set; }
        public string AbsBem { get; set; }

    }
}
