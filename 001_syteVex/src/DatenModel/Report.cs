/*
 * Mutable record with an integer DSaID and four string properties: Sau, Status_aktuell, StatusTage
 * and Gruppe.
 */
namespace syteVex.DatenModel
{
    public class Report
    {
        public int DSaID { get; set; }
        public string Sau { get; set; }
        public string Status_aktuell { get; set; }
        public string StatusTage { get; set; }
        public string Gruppe { get; set; }
    }
}
