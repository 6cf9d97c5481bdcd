/*
 * Flat record for one DSaID holding ten fixed pairs of int fields, VersNAnzahl and VersNSauIntern,
 * for N from 1 to 10.
 */
namespace syteVex.DatenModel
{
    //--------------------------------------------------
    // valtedor_vers Klasse 
    //--------------------------------------------------
    public class valtedor_vers
    {
        public valtedor_vers() { }

        public int DSaID { get; set; }
        /// <summary>
        /// With no collection behind the slots, adding an eleventh means adding two new properties;
        /// an unset slot reads 0 and cannot be told apart from a stored 0.
        /// </summary>
        public int Vers1Anzahl { get; set; }
        public int Vers1SauIntern { get; set; }
        public int Vers2Anzahl { get; set; }
        public int Vers2SauIntern { get; set; }
        public int Vers3Anzahl { get; set; }
        public int Vers3SauIntern { get; set; }
        public int Vers4Anzahl { get; set; }
        public int Vers4SauIntern { get; set; }
        public int Vers5Anzahl { get; set; }
        public int Vers5SauIntern { get; set; }
        public int Vers6Anzahl { get; set; }
        public int Vers6SauIntern { get; set; }
        public int Vers7Anzahl { get; set; }
        public int Vers7SauIntern { get; set; }
        public int Vers8Anzahl { get; set; }
        public int Vers8SauIntern { get; set; }
        public int Vers9Anzahl { get; set; }
        public int Vers9SauIntern { get; set; }
        public int Vers10Anzahl { get; set; }
        public int Vers10SauIntern { get; set; }
    }
}
