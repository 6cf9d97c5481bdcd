/*
 * Mutable record with a string Eber and two int fields, Herk and BesArt.
 */
namespace syteVex.DatenModel
{ 	//--------------------------------------------------
	// valtedor_StammEber Klasse 
	//--------------------------------------------------	
	public class valtedor_StammEber
    {
		public valtedor_StammEber() { }

	    public string Eber { get; set; }
	    /// <summary>
	    /// Herk is an int here, while valtedor_skSauen stores Herk as a string.
	    /// </summary>
	    public int  Herk { get; set; }
	    public int  BesArt { get; set; }

		}
}
