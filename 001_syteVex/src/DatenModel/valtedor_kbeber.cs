/*
 * Plain model of five strings, with two scan codes, Scancode and Scancode_valtedor, kept next to
 * Eber, Herk and BesStation.
 */
namespace syteVex.DatenModel
{
    public class valtedor_kbeber
    {
        public valtedor_kbeber() { }

        public string Eber { get; set; }
        public string Herk { get; set; }
        public string BesStation { get; set; }
        public string Scancode { get; set; }
        public string Scancode_valtedor { get; set; }
    }


}
