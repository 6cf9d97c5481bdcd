/*
 * Signs in to the web service, then either downloads the prepared database into Settings.pfad or
 * uploads the recorded CSV of events, reporting progress through an Android ProgressDialog and
 * Handler. Nothing is returned; results land in the inherited static fields FehlerFlag and
 * FehlerText, and DatenTransferLaufend stays true for the whole transfer and is cleared on every
 * exit path. DB_Download only starts an asynchronous download, and DownloadValuesCompleted
 * finishes it by comparing the server's MD5 with the local file's. Both entry points encrypt the
 * stored user name and password with CryptInternetPasswort before each server call, and with SFlag
 * set they stop while the server still lists files.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Web;
using syteVex.Klassen;
using Android.App;
using Xamarin.Forms;
using Android.OS;


namespace syteVex.Droid.Klassen
{
    class DatenTransfer : syteVex.Klassen.Datentransfer
    {
        /// <summary>
        /// Major.minor part of the app version sent with the login check, e.g. "3.4.12" becomes
        /// "3.4"; the version string must contain at least one dot, or the type initializer throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static string _Version = syteVex.Interface.ServiceLocator.Settings.GetVersion().Split('.')[0] + "." + syteVex.Interface.ServiceLocator.Settings.GetVersion().Split('.')[1];

        public static void DB_Download(ProgressDialog progress_dialog, Handler progress_handler)
        {
            // Set first so the flag already reads true during the login check; every early return
            // below resets it.
            DatenTransferLaufend = true;

            bool ok = false;

            string userName = syteVex.Interface.ServiceLocator.iDatentransfer.Encrypt(UserPassword_Auslesen("Benutzername"), CryptInternetPasswort);
            string Passwort = syteVex.Interface.ServiceLocator.iDatentransfer.Encrypt(UserPassword_Auslesen("Passwort"), CryptInternetPasswort);
            DRATENORWebServicedbSwin.webService DRATENORWebService = new DRATENORWebServicedbSwin.webService();
            string GUID = syteVex.Interface.ServiceLocator.Settings.GetIdentifier();

            try
            {
                // Any exception from this call is reported as an outdated app version, whatever
                // its actual cause; a plain false result means wrong credentials.
                ok = DRATENORWebService.IsUserValidWithVersionCheck(userName, Passwort, _Version, GUID, syteVex.Interface.ServiceLocator.Settings.GetDevice());
            }
            catch (Exception ex1)
            {
                FehlerText = "Diese Version der App ist veraltet und wird nicht mehr unterstützt. Bitte laden Sie sich die aktuelle Version aus dem Play Store";
                ok = false;
                FehlerFlag = true;
                DatenTransferLaufend = false;
                return;
            }

            if (!ok)
            {
                FehlerText = "Benutzername oder Passwort ungültig.";
                FehlerFlag = true;
                DatenTransferLaufend = false;
                return;
            }

            // With SFlag set, a non-empty file list on the server stops the download with an error
            // before the database is fetched.
            if (SFlag)
            {
                //Vorgänge von letzter Datenbereitstellung
                try
                {
                    string[] fileList = new string[1000];
                    fileList = DRATENORWebService.GetFileList(userName, Passwort);

                    if (fileList.Length != 0)
                    {
                        FehlerFlag = true;
                        FehlerText = "Es sind noch Vorgänge im Internet bereitstehend. Laden Sie diese erst in Ihren db.Planer zu und starten eine neue Datenbereitstellung für db.Mobil.";
                        DatenTransferLaufend = false;

                        return;
                    }
                }
                catch (Exception ex)
                {
                    FehlerFlag = true;
                    // Cuts the server message down to the text after "Exception: " (11 characters)
                    // up to the next newline, e.g. "...Exception: Zugang gesperrt\n   at ..."
                    // yields "Zugang gesperrt"; without the marker or without a following newline
                    // the whole message is used.
                    int fStart = ex.Message.IndexOf("Exception: ");
                    int fEnd = fStart < 0 ? -1 : ex.Message.IndexOf("\n", fStart + 11);
                    FehlerText = fEnd < 0 ? ex.Message : ex.Message.Substring(fStart + 11, fEnd - (fStart + 11));
                    DatenTransferLaufend = false;

                    return;
                }

            }

            //Datenbank übertragen
            WebClient client = new WebClient();
              // When DatabaseExists() is false, the method ends with an error and no download is
              // started.
              if (!DatabaseExists())
            {
                FehlerFlag = true;
                FehlerText = "Es steht derzeit keine Datenbank bereit. Erstellen Sie eine aus Ihrem db.Planer unter Datenaustausch - db.mobil - Auslesen an db.mobil.";
                DatenTransferLaufend = false;
            }
            else
            {
                // The encrypted credentials are URL-encoded so any reserved characters in the
                // encrypted text survive the query string.
                string Uri = DRATENORUrlSSL + "?U=" + HttpUtility.UrlEncode(userName) + "&P=" + HttpUtility.UrlEncode(Passwort) + "&T=1&L=de";
                Uri url = new Uri(Uri);
                // The completion handler is attached before the download starts, so it also sees a
                // download that finishes or fails immediately.
                client.DownloadFileCompleted += DownloadValuesCompleted;
                client.DownloadProgressChanged += (sender, e) =>
                {
                    // Progress is counted in KiB, e.g. 3,145,728 bytes to receive gives Max 3072.
                    progress_dialog.Max = (int)(e.TotalBytesToReceive / 1024); //This represents the max progress amount of your progress dialog
                    progress_dialog.Progress = (int)(e.BytesReceived / 1024); //This is your updated progress amount
                    // Message 0 tells progress_handler that the dialog values changed.
                    progress_handler.SendEmptyMessage(0);
                };
                // DownloadFileAsync returns at once, so DB_Download ends with DatenTransferLaufend
                // still true until DownloadValuesCompleted clears it; the target path is also
                // passed as the user state.
                client.DownloadFileAsync(url, Settings.pfad, Settings.pfad);
            }
        }

    /// <summary>
    /// Completion handler for the download started by DB_Download; it decides success and always
    /// ends the transfer by clearing DatenTransferLaufend.
    /// </summary>
    public static void DownloadValuesCompleted(object sender, AsyncCompletedEventArgs e)
    {
        string s_md5 = "";
        string s_md5_neu = "";

        var userToken = e.UserState as string; //userToken is your files name.

        // A transport error only records its message here.
        if (e.Error != null)
        {
            FehlerFlag = true;
            FehlerText = e.Error.Message.ToString();

        }
        else
        {
            FehlerFlag = false;
            FehlerText = "";

            // Without SFlag, a completed download counts as success without any checksum check.
            if (SFlag)
            {
                string userName = syteVex.Interface.ServiceLocator.iDatentransfer.Encrypt(UserPassword_Auslesen("Benutzername"), CryptInternetPasswort);
                string Passwort = syteVex.Interface.ServiceLocator.iDatentransfer.Encrypt(UserPassword_Auslesen("Passwort"), CryptInternetPasswort);
                DRATENORWebServicedbSwin.webService DRATENORWebService = new DRATENORWebServicedbSwin.webService();
                try
                {
                s_md5 = DRATENORWebService.getDBMD5Checksum(userName, Passwort);
                s_md5_neu = syteVex.Interface.ServiceLocator.iDatentransfer.getMD5Checksum(syteVex.Klassen.Settings.pfad);

                // Checksums are compared as plain strings, so both sides must produce the same
                // format, including letter case.
                if (s_md5 == s_md5_neu)
                {
                    // Only a verified copy causes the server database to be deleted; on a mismatch
                    // the local file is removed instead and the server copy remains for another
                    // attempt.
                    DRATENORWebService.DeleteDatabase(userName, Passwort);
                }
                else
                {
                    FehlerFlag = true;
                    FehlerText = "Download fehlerhaft, bitte überprüfen Sie ihre Internetverbindung und versuchen es erneut";
                    System.IO.File.Delete(Settings.pfad);
                }
                }
                catch (Exception ex)
                {
                    // Errors from the checksum calls or the server-side deletion only set the
                    // error flag and text.
                    FehlerFlag = true;
                    FehlerText = ex.Message;
                }
            }

        }

        DatenTransferLaufend = false;
    }

    /// <summary>
    /// Uploads the CSV at Settings.pfadVorgaengeCSV synchronously; unlike DB_Download, the whole
    /// transfer is over when the method returns.
    /// </summary>
    public static void CSV_Upload(ProgressDialog progress_dialog, Handler progress_handler)
    {
        DatenTransferLaufend = true;

        bool ok = false;

        string userName = syteVex.Interface.ServiceLocator.iDatentransfer.Encrypt(UserPassword_Auslesen("Benutzername"), CryptInternetPasswort);
        string Passwort = syteVex.Interface.ServiceLocator.iDatentransfer.Encrypt(UserPassword_Auslesen("Passwort"), CryptInternetPasswort);
        // The CSV's MD5 is taken before login and sent along in the upload URL.
        string md5 = syteVex.Interface.ServiceLocator.iDatentransfer.getMD5Checksum(Settings.pfadVorgaengeCSV);
        DRATENORWebServicedbSwin.webService DRATENORWebService = new DRATENORWebServicedbSwin.webService();
        string GUID = syteVex.Interface.ServiceLocator.Settings.GetIdentifier();

        try
        {
            ok = DRATENORWebService.IsUserValidWithVersionCheck(userName, Passwort, _Version, GUID, syteVex.Interface.ServiceLocator.Settings.GetDevice());
        }
        catch (Exception ex1)
        {
            FehlerText = "Diese Version der App ist veraltet und wird nicht mehr unterstützt. Bitte laden Sie sich die aktuelle Version aus dem AppStore";
            ok = false;
            FehlerFlag = true;
            DatenTransferLaufend = false;
            return;
        }

        if (!ok)
        {
            FehlerText = "Benutzername oder Passwort ungültig.";
            FehlerFlag = true;
            DatenTransferLaufend = false;
            return;
        }

        if(SFlag)
        {
            try
            {
                // With SFlag set, the server database is deleted first; any failure of that call
                // is ignored and the upload continues.
                DRATENORWebService.DeleteDatabase(userName, Passwort);
            }
            catch { }


            //testen ob vorgänge von einer letzen Bereitstellung noch vorhanden sind
            string[] fileList = new string[1000];
            try
            {
                fileList = DRATENORWebService.GetFileList(userName, Passwort);
            }
            catch (Exception ex)
            {
                FehlerText = ex.Message;
                FehlerFlag = true;
                DatenTransferLaufend = false;
                return;
            }

            // As in DB_Download, files still listed on the server stop the upload.
            if (fileList.Length != 0)
            {
                FehlerText = "Es stehen noch Vorgänge im Internet bereit. Laden Sie diese erst in Ihren db.Planer zu und starten eine neue Datenbereitstellung in db.Mobil.";
                FehlerFlag = true;
                DatenTransferLaufend = false;

                return;
            }

        }

        string Uri = DRATENORUrlSSL + "?U=" + HttpUtility.UrlEncode(userName) + "&P=" + HttpUtility.UrlEncode(Passwort) + "&T=1&L=de&MD5=" + md5;

        // Max is 100 because progress below is set from ProgressPercentage.
        progress_dialog.Max = 100; //This represents the max progress amount of your progress dialog
        progress_handler.SendEmptyMessage(0);

        var webClient = new System.Net.WebClient();

        var url = new Uri(Uri);

        webClient.UploadProgressChanged += (sender, e) =>
        {
            progress_dialog.Progress = e.ProgressPercentage; //This is your updated progress amount
            progress_handler.SendEmptyMessage(0);
        };

        try
        {
            webClient.UploadFile(url, "POST", Settings.pfadVorgaengeCSV);
        }
        catch(Exception ex)
        {
            FehlerText = ex.Message;
            FehlerFlag = true;
            DatenTransferLaufend = false;
            return;
        }

        // Success clears FehlerFlag; FehlerText keeps whatever value it had.
        FehlerFlag = false;
        DatenTransferLaufend = false;
    }


    }
}
