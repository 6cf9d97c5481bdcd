/*
 * Mutable record of four string fields and an int Status, with four named int constants, POSITIV
 * to LEER, numbered 0 to 3.
 */
namespace syteVex.DatenModel
{
    public class TKListe
    {
        /// <summary>
        /// These are compile-time constants, so other assemblies copy the numbers in when they are
        /// built and keep the old values until rebuilt.
        /// </summary>
        public const int POSITIV = 0;
        public const int FRAGLICH = 1;
        public const int NEGATIV = 2;
        public const int LEER = 3;

        public string Sau { get; set; }
        public string Status_aktuell { get; set; }
        public string StatusTage { get; set; }
        public string Gruppe { get; set; }
        public int Status { get; set; }
    }
}
