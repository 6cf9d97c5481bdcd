/*
 * Mutable name-value pair of an int ID, a string Bezeichnung and a string Wert.
 */
namespace syteVex.DatenModel
{
    public class T_Einstellungen
    {
        public T_Einstellungen() { }

        public int ID { get; set; }
        public string Bezeichnung { get; set; }
        public string Wert { get; set; }
    }
}
