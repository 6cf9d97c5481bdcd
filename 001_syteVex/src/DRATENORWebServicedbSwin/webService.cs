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
            webServiceSoapClient client = new webServiceSoapClient();
            try
            {
                webServiceSoap dienst = client;
                return dienst.EndIsUserValidWithVersionCheck(dienst.BeginIsUserValidWithVersionCheck(UserName, Password, ClientVersion, GeraeteID, Betriebssystem, null, null));
            }
            finally
            {
                schliessen(client);
            }
        }

        public string[] GetFileList(string UserName, string Password)
        {
            webServiceSoapClient client = new webServiceSoapClient();
            try
            {
                webServiceSoap dienst = client;
                return dienst.EndGetFileList(dienst.BeginGetFileList(UserName, Password, null, null));
            }
            finally
            {
                schliessen(client);
            }
        }

        public string getDBMD5Checksum(string UserName, string Password)
        {
            webServiceSoapClient client = new webServiceSoapClient();
            try
            {
                webServiceSoap dienst = client;
                return dienst.EndgetDBMD5Checksum(dienst.BegingetDBMD5Checksum(UserName, Password, null, null));
            }
            finally
            {
                schliessen(client);
            }
        }

        public void DeleteDatabase(string UserName, string Password)
        {
            webServiceSoapClient client = new webServiceSoapClient();
            try
            {
                webServiceSoap dienst = client;
                dienst.EndDeleteDatabase(dienst.BeginDeleteDatabase(UserName, Password, null, null));
            }
            finally
            {
                schliessen(client);
            }
        }

        // Ein fehlerhafter Kanal kann nicht mehr geschlossen werden, er wird dann abgebrochen.
        private static void schliessen(webServiceSoapClient client)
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
