/*
 * Static, settable slots for the database, settings, data transfer and platform services;
 * SpinnerData and Tier read Datenbank, so it must be set before they run.
 */
namespace syteVex.Interface
{
    public class ServiceLocator
    {
        public static IDatenbank Datenbank { get; set; }
        public static syteVex.Interface.ISettings Settings { get; set; }
        public static syteVex.Interface.IDatentransfer iDatentransfer { get; set; }
        public static syteVex.Interface.IPlatform iPlattform { get; set; }

    }
}
