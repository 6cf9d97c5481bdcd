/*
 * Mutable record of four strings, Stationsnummer, Herkunft, EberNrEtikett and EberNrBarcode.
 */
namespace syteVex.DatenModel
{ 	//--------------------------------------------------
	// valtedor_SpermatubenTransfer Klasse 
	//--------------------------------------------------	
	public class valtedor_SpermatubenTransfer
    {
		public valtedor_SpermatubenTransfer() { }

	    public string Stationsnummer { get; set; }
	    public string Herkunft { get; set; }
	    /// <summary>
	    /// EberNrEtikett and EberNrBarcode are independent properties, so nothing here checks that
	    /// the two agree.
	    /// </summary>
	    public string EberNrEtikett { get; set; }
	    public string EberNrBarcode { get; set; }
	}
}
