/*
 * Mutable record keyed by an int DSaID, with string Sau, Trp and Identnr and mostly int status and
 * counter fields.
 */
namespace syteVex.DatenModel
{ 	//--------------------------------------------------
	// valtedor_StammSau Klasse 
	//--------------------------------------------------	
	public class valtedor_StammSau
    {
		public valtedor_StammSau() { }

	    public int DSaID { get; set; }
	    public string Sau { get; set; }
	    public string Trp { get; set; }
	    public string Identnr { get; set; }
	    public int  Herk { get; set; }
	    public int  WurfNr { get; set; }
	    public int  Status { get; set; }
	    public int  BelNr { get; set; }
	    /// <summary>
	    /// Status_aktuell is an int here, but a string in Report and TKListe, so copying between
	    /// them needs a conversion.
	    /// </summary>
	    public int  Status_aktuell { get; set; }
	    public int  Status_davor { get; set; }
	    /// <summary>
	    /// Wartedatum is a string while ProdDat_davor is a DateTime, so the two dates are parsed
	    /// and compared differently.
	    /// </summary>
	    public string Wartedatum { get; set; }
	    public System.DateTime ProdDat_davor { get; set; }
	    public int  Kennz_kue_Amme { get; set; }
	}
}
