namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// Holds the sender ids for the push registration (Gcm.Client) made in MainActivity.OnCreate.
    /// </summary>
    public class PushHandlerBroadcastReceiver
    {
        /// <summary>
        /// Absender-IDs (Projektnummern) für GCM. Die IDs des Betreibers sind nicht bekannt und
        /// werden nicht erfunden; die Liste ist deshalb leer, es wird kein Absender registriert.
        /// </summary>
        public static string[] SENDER_IDS = new string[0];
    }
}
