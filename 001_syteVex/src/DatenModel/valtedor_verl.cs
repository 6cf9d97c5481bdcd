/*
 * Flat record for one DSaID holding ten fixed pairs of int fields, VerlNAnz and VerlNCode, for N
 * from 1 to 10.
 */
namespace syteVex.DatenModel
{ //--------------------------------------------------
    // valtedor_verl Klasse 
    //--------------------------------------------------	
    public class valtedor_verl
    {
        public valtedor_verl() { }

        public int DSaID { get; set; }
        /// <summary>
        /// The ten slots are separate properties, not an array, so any code that walks them must
        /// name each pair; an unset slot reads 0, the same as a stored 0.
        /// </summary>
        public int Verl1Anz { get; set; }
        public int Verl1Code { get; set; }
        public int Verl2Anz { get; set; }
        public int Verl2Code { get; set; }
        public int Verl3Anz { get; set; }
        public int Verl3Code { get; set; }
        public int Verl4Anz { get; set; }
        public int Verl4Code { get; set; }
        public int Verl5Anz { get; set; }
        public int Verl5Code { get; set; }
        public int Verl6Anz { get; set; }
        public int Verl6Code { get; set; }
        public int Verl7Anz { get; set; }
        public int Verl7Code { get; set; }
        public int Verl8Anz { get; set; }
        public int Verl8Code { get; set; }
        public int Verl9Anz { get; set; }
        public int Verl9Code { get; set; }
        public int Verl10Anz { get; set; }
        public int Verl10Code { get; set; }
    }
}
