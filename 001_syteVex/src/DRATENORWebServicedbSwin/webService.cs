using System;

namespace syteVex.DRATENORWebServicedbSwin
{
    /// <summary>
    /// Synchronous calls to the data-exchange web service. Each call opens its own
    /// webServiceSoapClient (same binding and endpoint), starts the operation through the
    /// webServiceSoap Begin/End pair and blocks on End until the answer has arrived. A SOAP fault
    /// or a connection error is thrown to the caller.
    /// </summary>
    public class webService
    {
        public bool IsUserValidWithVersionCheck(string UserName, string Password, string ClientVersion, string GeraeteID, string Betriebssystem)
        {
            return aufrufen(dienst => dienst.EndIsUserValidWithVersionCheck(dienst.BeginIsUserValidWithVersionCheck(UserName, Password, ClientVersion, GeraeteID, Betriebssystem, null, null)));
        }

        public string[] GetFileList(string UserName, string Password)
        {
            return aufrufen(dienst => dienst.EndGetFileList(dienst.BeginGetFileList(UserName, Password, null, null)));
        }

        public string getDBMD5Checksum(string UserName, string Password)
        {
            return aufrufen(dienst => dienst.EndgetDBMD5Checksum(dienst.BegingetDBMD5Checksum(UserName, Password, null, null)));
        }

        public void DeleteDatabase(string UserName, string Password)
        {
            aufrufen(dienst => { dienst.EndDeleteDatabase(dienst.BeginDeleteDatabase(UserName, Password, null, null)); return true; });
        }

        // Ein fehlerhafter Kanal kann nicht mehr geschlossen werden, er wird dann abgebrochen.
        private static T aufrufen<T>(Func<webServiceSoap, T> aufruf)
        {
            webServiceSoapClient client = new webServiceSoapClient();
            try
            {
                return aufruf(client);
            }
            finally
            {
                try
                {
                    client.Close();
                }
                catch (Exception)
                {
                    client.Abort();
                }
            }
        }
    }
}
