using syteVex.DatenModel;

namespace syteVex.Klassen
{
    public class Einzeltier
    {
        /// <summary>
        /// With two arguments the two-parameter overload below is chosen, because it needs no
        /// default filled in.
        /// </summary>
        public static valtedor_SfETier getTierData(string TierIdent, string MutterID = null, string WurfDt = null)
        {
            valtedor_SfETier TierData = new valtedor_SfETier();
            return TierData;
        }

        public static valtedor_SfETier getTierData(string TierIdent, string MutterID = null)
        {
            valtedor_SfETier TierData = new valtedor_SfETier();
            return TierData;
        }

        public bool saveVorgang()
        {
            return false;
        }
    }
}
