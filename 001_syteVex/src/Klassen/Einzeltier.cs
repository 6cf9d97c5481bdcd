/*
 * getTierData returns a new valtedor_SfETier for any arguments, and saveVorgang always returns
 * false, so neither method reads or stores data.
 */
using syteVex.DatenModel;

namespace syteVex.Klassen
{
    public class Einzeltier
    {
        public static valtedor_SfETier getTierData(string TierIdent, string MutterID = null, string WurfDt = null)
        {
            return new valtedor_SfETier();
        }

        public static valtedor_SfETier getTierData(string TierIdent, string MutterID = null)
        {
            return new valtedor_SfETier();
        }

        public bool saveVorgang()
        {
            return false;
        }
    }
}
