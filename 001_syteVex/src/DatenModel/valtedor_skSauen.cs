/*
 * Mutable record keyed by an int DSaID, mixing string identifier fields, int counters and float
 * measures, with no logic of its own.
 */
namespace syteVex.DatenModel
{ 	//--------------------------------------------------
	// valtedor_skSauen Klasse 
	//--------------------------------------------------	
	public class valtedor_skSauen
    {
		public valtedor_skSauen() { }


	    public int DSaID { get; set; }
	    public string Sau { get; set; }
	    public string Trp { get; set; }
	    public string IdentNr { get; set; }
	    public string Herk { get; set; }
	    public string Ohrm { get; set; }
	    public int  WurfNr { get; set; }
	    public int  Ampelwert { get; set; }
	    /// <summary>
	    /// float is single precision, holding about seven significant digits, so finer values are
	    /// rounded when they are stored here.
	    /// </summary>
	    public float IndexSK { get; set; }
	    public int  UmrAnz { get; set; }
	    public float  PRT_W { get; set; }
	    public float  leb_W { get; set; }
	    public float  leb_J { get; set; }
	    public int  Eurex { get; set; }
	    public float  abg_J { get; set; }
	    public string Status { get; set; }
	    public int  StatTag { get; set; }
	    /// <summary>
	    /// GebDat is kept as text, so this class applies no date format or validation; whoever
	    /// fills or reads it must agree on one.
	    /// </summary>
	    public string GebDat { get; set; }
	    public string LieferOhrm { get; set; }
	    public int  ZitzenLinks { get; set; }
	    public int  ZitzenRechts { get; set; }
	    public string ZWAktuell { get; set; }

		}
}
