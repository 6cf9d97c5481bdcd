/*
 * Mutable record with an int ID, three string fields and a DateTime SpeicherDatum; System is
 * imported only for DateTime.
 */
using System;

namespace syteVex.DatenModel
{
    public class T_BetriebsEber
    {
        public T_BetriebsEber() { }

        public int ID { get; set; }
        public string EberBezeichnung { get; set; }
        public string EberHerkunft { get; set; }
        public string EberBesamungsart { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset SpeicherDatum reads as DateTime.MinValue, never
        /// null.
        /// </summary>
        public DateTime SpeicherDatum   { get; set; }
    }
}
