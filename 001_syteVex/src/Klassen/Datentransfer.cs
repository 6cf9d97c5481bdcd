/*
 * Checks a user's login and the presence of their remote database through a SOAP web service, and
 * blocks until each asynchronous call answers. The credentials come either from the caller or from
 * the local settings table, and are encrypted with one shared key before sending. Results are
 * returned directly, while failures are reported through the static FehlerFlag and FehlerText.
 */
using syteVex.DRATENORWebServicedbSwin;
using syteVex.Interface;
using syteVex.DatenModel;
using System.Linq;
using System;

namespace syteVex.Klassen
{
    public class Datentransfer
    {
        public static bool SFlag { get { return Settings.SFlag; } }
        public static string CryptInternetPasswort = "<CRYPT_PASSWORD>";
        public static string DRATENORUrlSSL = "https://filetransfer.example/dbs/OhneAuth/FileTransfer.ashx";

        /// <summary>
        /// Shared by all methods, so each failure overwrites the previous text and callers must
        /// read it right after the call returns.
        /// </summary>
        public static bool FehlerFlag = false;
        public static string FehlerText = "";
        /// <summary>
        /// Keeps only major and minor, e.g. "3.14.2" becomes "3.14".
        /// </summary>
        private static string _Version = ServiceLocator.Settings.GetVersion().Split('.')[0]+"."+ServiceLocator.Settings.GetVersion().Split('.')[1];

        public static bool DatenTransferLaufend = false;
        public static int sProzent = 0;

        public static bool CheckConnectionInternet(string InternetUserName, string InternetPasswort)
        {
			FehlerFlag = false;

			// Login and password are encrypted with the same static key.
			string encryptedLogin = ServiceLocator.iDatentransfer.Encrypt(InternetUserName, CryptInternetPasswort);
            string encryptedPassword = ServiceLocator.iDatentransfer.Encrypt(InternetPasswort, CryptInternetPasswort);

            webServiceSoapClient req = new webServiceSoapClient();
            bool PruefFlag = false;
            bool laufFlag = false;
            string DeviceID = ServiceLocator.Settings.GetIdentifier();

			try
			{
				laufFlag = true;
				// The handler is attached before the async call starts, so the completion cannot
				// be missed; args.Result throws when the call failed, and the catch records the
				// inner exception's message.
				req.IsUserValidWithVersionCheckCompleted += (object sender, IsUserValidWithVersionCheckCompletedEventArgs args) =>
				{
					try
					{
						PruefFlag = args.Result;
						laufFlag = false;
						FehlerFlag = false;
					}
					catch (Exception ee)
					{
						FehlerText = ee.InnerException.Message.ToString();
						PruefFlag = false;
						FehlerFlag = true;
						laufFlag = false;
					}


				};
				req.IsUserValidWithVersionCheckAsync(encryptedLogin, encryptedPassword, _Version, DeviceID, ServiceLocator.Settings.GetDevice());
			}
			catch (Exception ee)
			{
				// A failure while starting the call also clears laufFlag, so the wait below ends
				// at once.
				FehlerText = ee.Message.ToString().Trim();
				PruefFlag = false;
				FehlerFlag = true;
				laufFlag = false;
			}

			while (laufFlag);
            
			// Reached only after laufFlag was cleared by the handler or the catch.
			return PruefFlag;
			}


        public static string UserPassword_Auslesen(string Parameter)
        {
            FehlerFlag = false;

            // Any other Parameter returns "" without setting FehlerFlag.
            if (Parameter == "Benutzername")
            {
                // The username row's name comes from Settings.DB_Benutzername, and the first
                // matching row wins.
                var Username = ServiceLocator.Datenbank.GetConnectionSettingsDB().Query<T_Einstellungen>("select * from T_Einstellungen where Bezeichnung = '" + Settings.DB_Benutzername + "';");
                if (Username.Count() < 1)
                {
                    FehlerFlag = true;
                    FehlerText = "Es wurde kein Eintrag für den Benutzernamen gefunden.";
                    return "";
                }
                else
                    return Username.First().Wert;
            }
            else if (Parameter == "Passwort")
            {
                var Passwort = ServiceLocator.Datenbank.GetConnectionSettingsDB().Query<T_Einstellungen>("select * from T_Einstellungen where Bezeichnung = 'Passwort';");
                if (Passwort.Count() < 1)
                {
                    FehlerFlag = true;
                    FehlerText = "Es wurde kein Eintrag für das Passwort gefunden.";
                    return "";
                }
                else
                    return Passwort.First().Wert;
            }
            else
                return "";
        }


		public static bool DatabaseExists()
		{
			// A failed lookup yields "", which is still encrypted and sent, and FehlerFlag stays
			// set.
			string encryptedLogin = ServiceLocator.iDatentransfer.Encrypt(UserPassword_Auslesen("Benutzername"), CryptInternetPasswort);
			string encryptedPassword = ServiceLocator.iDatentransfer.Encrypt(UserPassword_Auslesen("Passwort"), CryptInternetPasswort);

			webServiceSoapClient WService = new webServiceSoapClient();
			string result = null;

			WService.DatabaseExistsCompleted+=(object sender, DatabaseExistsCompletedEventArgs args) => {
				try
				{
					// The result is kept as a string so that null can mean "no answer yet"; a
					// failure becomes "False".
					result = args.Result.ToString();
				}
				catch (Exception ee)
				{
					FehlerText = ee.Message.ToString().Trim();
					FehlerFlag = true;
					result = bool.FalseString;
				}
			};
			WService.DatabaseExistsAsync(encryptedLogin, encryptedPassword);


			while (result == null)
			{
			}
			// Parses "True" or "False" as set by the handler.
			return Convert.ToBoolean (result);
		}

    }
}
