/*
 * Plain model pairing an int Btrnr with a Name string.
 */
namespace syteVex.DatenModel
{
    public class valtedor_Betrieb
    {
        public valtedor_Betrieb() { }
        public int Btrnr { get; set; }
        public string Name { get; set; }
    }

}
