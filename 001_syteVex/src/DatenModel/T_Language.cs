/*
 * Mutable record with two ints, ID and L_Index, and two strings, L_SprachVariable and
 * L_SprachWert.
 */
namespace syteVex.DatenModel
{ 
    public class T_Language
    {
        public T_Language() { }

        public int ID { get; set; }
        public int L_Index { get; set; }
        public string L_SprachVariable { get; set; }
        public string L_SprachWert { get; set; }
    }
}
