/*
 * Plain model with a string Kuerzel and Text plus int Wartezeit, MengenEinh and VerabrArt.
 */
namespace syteVex.DatenModel
{
    public class valtedor_arz1
    {
        public valtedor_arz1() { }
        public string Kuerzel { get; set; }
        public string Text { get; set; }
        public int Wartezeit { get; set; }
        public int MengenEinh { get; set; }
        public int VerabrArt { get; set; }
    }


}
