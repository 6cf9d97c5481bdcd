/*
 * Plain model pairing a DSaID with a Timestamp held as a string and an int Brunstcode.
 */
using System;


namespace syteVex.DatenModel
{
    public class valtedor_brunst
    {
        public valtedor_brunst() { }
        public Int32 DSaID { get; set; }
        public string Timestamp { get; set; }
        public int Brunstcode { get; set; }

    }
}
