/*
 * Collects web credentials, checks them through Datentransfer.CheckConnectionInternet and stores
 * them in Settings, then either builds a demo database, downloads the server database or uploads
 * local records. Init loads the saved credentials and picks the button captions, and the click
 * handlers later branch on those caption texts, so the captions act as this screen's state. An
 * upload runs generateCSV and then DatenTransfer.CSV_Upload on a background task, followed by a
 * fixed cleanup sequence; a download deletes the CSV and calls DatenTransfer.DB_Download. Each
 * long operation creates a new progress dialog and Handler, stores them in fields and hands them
 * to the background code so it can report progress. In debug mode two extra buttons can delete the
 * local data or copy database files into the storage location given by Settings.StorageUri.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using syteVex.Droid.Klassen;
using syteVex.Klassen;
using syteVex.Model;
using PortableStorage;
using PortableStorage.Droid;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Settings = syteVex.Klassen.Settings;

namespace syteVex.Droid
{
    /// <summary>
    /// Exported = false keeps other apps from starting this activity, and the screen is locked to
    /// portrait.
    /// </summary>
    [Activity(Label = "WebLogin", ScreenOrientation = ScreenOrientation.Portrait, Exported = false)]
    public class WebLogin : Activity
    {
        /// <summary>
        /// Created on the UI thread just before each background operation starts, so the
        /// parameterless constructor binds it to the main looper; background code calls
        /// SendEmptyMessage on it after changing the dialog's progress.
        /// </summary>
        private Handler progress_handler;
        /// <summary>
        /// Replaced each time demo creation, upload or download starts; SetCancelable(false) keeps
        /// the user on this screen until the task's continuation dismisses it.
        /// </summary>
        private ProgressDialog progress_dialog;

        private Button buttonCheckConnection;
        private Button buttonSend;
        private Button buttonLoeschen;
        private Button buttonDatenbank;
        private EditText editTextUsername;
        private EditText editTextPasswort;
        private TextView textViewBenutzer;
        private TextView textViewPasswort;
        public static string sSeitenTyp = "";

        /// <summary>
        /// Static, so the values persist for the life of the process and are shared by every
        /// instance of this activity; Init overwrites a value only when the settings table has a
        /// row for that key, otherwise the previous value stays.
        /// </summary>
        private static string Benutzername = "";
        private static string Passwort = "";

        protected override void OnCreate(Bundle bundle)
        {
            // The window feature has to be requested before any content is set, so this call
            // precedes both base.OnCreate and SetContentView.
            RequestWindowFeature(WindowFeatures.NoTitle);
            base.OnCreate(bundle);

            SetContentView (Resource.Layout.WeblimForm);
            // Init looks up views with FindViewById, so it can only run after the layout has been
            // inflated.
            Init ();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed ();
            Finish ();
        }

        /// <summary>
        /// If any one of the four permissions is missing, all four are requested together with
        /// request code 1; the call returns immediately and Init continues without waiting for the
        /// user's answer.
        /// </summary>
        public void checkPermission()
        {
            if ((ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadPhoneState) == (int)Permission.Granted)
                && (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) == (int)Permission.Granted)
                && (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) == (int)Permission.Granted)
                && (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) == (int)Permission.Granted))
            {
            }
            else
            {
                ActivityCompat.RequestPermissions(this, new string[]
                {
                    Android.Manifest.Permission.ReadPhoneState,
                    Android.Manifest.Permission.Camera,
                    Android.Manifest.Permission.ReadExternalStorage,
                    Android.Manifest.Permission.WriteExternalStorage
                }
                    , 1);
            }
        }

        private void Init ()
        {
            ElementeDefinieren ();
            EventsSetzen();
            checkPermission();

            // Each settings row holds its key in column 1 and its value in column 2; keys other
            // than the two below are ignored, and if a key appears twice the later row wins.
            DataTable dt = Klassen.Settings.getSettings();
            foreach (DataRow dr in dt.Rows)
            {
                switch (dr[1].ToString ()) { 
                    case "Benutzername":
                        Benutzername= dr[2].ToString ();
                        break;
                    case "Passwort":
                        Passwort = dr[2].ToString ();
                        break;
                }
            }
            // Assigning Text fires the BeforeTextChanged handlers already registered by
            // EventsSetzen, which reset both captions; this is why the captions are set only after
            // these two assignments.
            editTextUsername.Text = Benutzername;
            editTextPasswort.Text = Passwort;
            // Default caption for the send button; it stays unless both credentials are present,
            // in which case the branch below replaces it.
            buttonSend.Text = ModelLocalize.GetString("F_Web_Demodatenbank_erstellen");

            // Both values non-empty counts as already verified credentials, so the check button
            // switches to save mode and the send button is offered for transfer instead of demo
            // creation.
            if (Benutzername.Length > 0 && Passwort.Length > 0) {

                buttonCheckConnection.Enabled = true;
                buttonCheckConnection.Text = ModelLocalize.GetString ("F_Speichern");

                // With a local database file, an empty record table or the specific
                // Btr_Nr/Btr_Name pair tested here leads to download; any other case with records
                // leads to upload.
                if (File.Exists (Settings.pfad)) {
                    DataTable dtVorgaenge = Datenbank.getData ("select * from valtedor_vorgaenge");
                    if (dtVorgaenge.Rows.Count == 0 || (Settings.Btr_Nr == "44333" && Settings.Btr_Name == "Demobetrieb"))
                        buttonSend.Text = ModelLocalize.GetString ("F_Web_Daten_runterladen");
                    else
                        buttonSend.Text = ModelLocalize.GetString ("F_Web_Daten_hochladen");
                } else {
                    buttonSend.Text = ModelLocalize.GetString ("F_Web_Daten_runterladen");

                }
                buttonSend.Enabled = true;
            }
            else
            {
                // Without saved credentials both buttons are still enabled; the send button keeps
                // the demo caption, so pressing it builds a demo database.
                buttonCheckConnection.Enabled = true;
                buttonSend.Enabled = true;
            }
        }


        /// <summary>
        /// Binds the fields to the layout views and sets the localized labels; it has to run before
        /// EventsSetzen, which attaches handlers to these fields.
        /// </summary>
        private void ElementeDefinieren()
        {
            //Globale Controls erstellen
            this.buttonSend = FindViewById<Button>(Resource.Id.buttonSend);
            this.buttonCheckConnection = FindViewById<Button>(Resource.Id.buttonConnectionCheck);
            this.buttonLoeschen = FindViewById<Button>(Resource.Id.buttonLoeschen);
            this.buttonDatenbank = FindViewById<Button>(Resource.Id.buttonDatenbank);
            this.editTextUsername = FindViewById<EditText>(Resource.Id.editTextUsername);
            this.editTextPasswort = FindViewById<EditText>(Resource.Id.editTextPasswort);
            // The delete and copy buttons are only visible when MainActivity.bDebug is set;
            // otherwise they are removed from the layout entirely.
            if (MainActivity.bDebug)
            {
                buttonLoeschen.Visibility = ViewStates.Visible;
                buttonDatenbank.Visibility = ViewStates.Visible;
            }
            else
            {
                buttonLoeschen.Visibility = ViewStates.Gone;
                buttonDatenbank.Visibility = ViewStates.Gone;
            }

            textViewBenutzer = FindViewById<TextView>(Resource.Id.textViewBenutzer);
            textViewPasswort = FindViewById<TextView>(Resource.Id.textViewPasswort);
            textViewBenutzer.Text = ModelLocalize.GetString("F_Web_Benutzername") + ":";
            textViewPasswort.Text = ModelLocalize.GetString("F_Web_Passwort") + ":";

        }

        /// <summary>
        /// Wires the click and edit handlers; Init calls it before filling the text fields, so
        /// those assignments already trigger the edit handlers.
        /// </summary>
        private void EventsSetzen()
        {
			this.buttonCheckConnection.Click += (e,f)=> buttonCheckConnection_Click();
			// Any edit of the user name puts both buttons back into their initial modes: the next
			// check click tests the connection instead of saving, and the send button builds a
			// demo database.
			this.editTextUsername.BeforeTextChanged += (e,f)=>
			{
				buttonCheckConnection.Text = ModelLocalize.GetString ("F_Web_Verbindung_pruefen");
				buttonSend.Text = ModelLocalize.GetString("F_Web_Demodatenbank_erstellen");
			};
			// Same reset for the password field, so changed credentials must pass the connection
			// test again before they can be saved.
			this.editTextPasswort.BeforeTextChanged += (e,f)=> 
			{ 			
				buttonSend.Text = ModelLocalize.GetString("F_Web_Demodatenbank_erstellen");
				buttonCheckConnection.Text = ModelLocalize.GetString ("F_Web_Verbindung_pruefen");
			};
			this.buttonSend.Click += (e,f)=>  buttonSend_Click ();
			// Asks for confirmation first; on OK it deletes the local database file and the
			// records CSV and closes the screen, and File.Delete does nothing for a file that is
			// not there.
			this.buttonLoeschen.Click += (e,f)=>
			{
				MessageBox.showMessage(this, "", ModelLocalize.GetString("F_Web_Bestand_loeschen"), ModelLocalize.GetString("F_OK"),
					new EventHandler<DialogClickEventArgs>(delegate (object sender, DialogClickEventArgs args)
					{
						File.Delete(Settings.pfad);
                        File.Delete(Settings.pfadVorgaengeCSV);
						Finish();
					}), ModelLocalize.GetString("F_Button_Abbrechen"),
					new EventHandler<DialogClickEventArgs>(delegate (object sender, DialogClickEventArgs args)
					{
					}));
			};
			// Copies the database files to the storage location and reports either success or the
			// exception message in a dialog.
			this.buttonDatenbank.Click += (e,f)=>
			{
				try{
					DatenbankKopieren();
					MessageBox.showMessage(this, ModelLocalize.GetString("F_OK"), "Datenbank erfolgreich kopiert", ModelLocalize.GetString("F_OK"),
						new EventHandler<DialogClickEventArgs>(delegate (object sender, DialogClickEventArgs args)
						{
						}));
				}
				catch (Exception ex)
				{
					MessageBox.showMessage(this, "Fehler", ex.Message, ModelLocalize.GetString("F_OK"),
						new EventHandler<DialogClickEventArgs>(delegate (object sender, DialogClickEventArgs args)
						{
						}));
				}
			};
		}

		/// <summary>
		/// The check button has two modes chosen by its caption: in save mode it only stores the
		/// field contents, otherwise it tests the entered credentials.
		/// </summary>
		private void buttonCheckConnection_Click ()
        {
			// FehlerFlag is a shared static in Datentransfer, so it is cleared here so that the
			// result below reflects only this attempt.
			Datentransfer.FehlerFlag = false;

			if (buttonCheckConnection.Text == ModelLocalize.GetString("F_Speichern"))
			{
				// In save mode the text is stored untrimmed, while the connection test below uses
				// trimmed values.
				Settings.setSettings("Benutzername", editTextUsername.Text);
				Settings.setSettings("Passwort", editTextPasswort.Text);
				MessageBox.showSave(this);

            }
			else
			{
				if (editTextUsername.Text.Length > 0 && editTextPasswort.Text.Length > 0)
				{
					// A true return alone is not success: Datentransfer can still raise
					// FehlerFlag, so both are checked and FehlerText is shown when the flag is
					// set.
					if (Datentransfer.CheckConnectionInternet(editTextUsername.Text.Trim(), editTextPasswort.Text.Trim()))
					{

						if (Datentransfer.FehlerFlag)
						{
							new Android.App.AlertDialog.Builder(this).SetPositiveButton("OK", (sender, args) =>
							{
							}).SetMessage(Datentransfer.FehlerText).Show();
						}
						else
						{
							// After a successful test the check button switches to save mode and
							// the send button to download; changing a button's caption does not
							// fire the edit handlers.
							buttonCheckConnection.Text = ModelLocalize.GetString("F_Speichern");
							buttonSend.Text = ModelLocalize.GetString("F_Web_Daten_runterladen");

							Settings.setSettings("Benutzername", editTextUsername.Text);
							Settings.setSettings("Passwort", editTextPasswort.Text);
							MessageBox.showMessage(this, "", ModelLocalize.GetString("F_Web_Daten_korrekt"), ModelLocalize.GetString("F_OK"),
								new EventHandler<DialogClickEventArgs>(delegate (object sender, DialogClickEventArgs args)
									{
									}));
						}
					}
					else
					{
						// If the failed check left a non-empty FehlerText it is shown; otherwise a
						// generic message about wrong credentials is used.
						if (Datentransfer.FehlerText.Trim().Length > 0)
						{
							MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), Datentransfer.FehlerText, ModelLocalize.GetString("F_OK"),
								new EventHandler<DialogClickEventArgs>(delegate (object sender, DialogClickEventArgs args)
									{
									}));
						}
						else
						{
							MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_Web_Daten_nicht_korrekt"), ModelLocalize.GetString("F_OK"),
								new EventHandler<DialogClickEventArgs>(delegate (object sender, DialogClickEventArgs args)
									{
									}));
						}
					}
				}
				else
				{
					// Reached when either field is empty; no connection attempt is made.
					MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_Web_Daten_nicht_korrekt"), ModelLocalize.GetString("F_OK"),
						new EventHandler<DialogClickEventArgs>(delegate (object sender, DialogClickEventArgs args)
							{
							}));
				}
			}
		}

		/// <summary>
		/// Any caption other than the download or upload text means demo mode; the caption
		/// comparison uses the current localized strings, so it relies on the same strings Init and
		/// the handlers assigned.
		/// </summary>
		private void buttonSend_Click ()
        {
            if (buttonSend.Text != ModelLocalize.GetString("F_Web_Daten_runterladen") && buttonSend.Text != ModelLocalize.GetString("F_Web_Daten_hochladen"))
            {
                progress_dialog = new ProgressDialog(this);
                progress_dialog.SetIconAttribute(Android.Resource.Attribute.AlertDialogIcon);
                progress_dialog.SetTitle(ModelLocalize.GetString("F_Web_Bittewarten"));
                progress_dialog.SetMessage(ModelLocalize.GetString("F_Web_Demodatenbank_wirderstellt"));
                progress_dialog.SetProgressStyle(ProgressDialogStyle.Horizontal);
                // The bar's maximum is Datenbank.DemoSchritte, and generateDemoDB advances it
                // through the Handler.
                progress_dialog.Max = Datenbank.DemoSchritte;
                progress_dialog.SetCancelable(false);
                progress_handler = new Handler();
                progress_dialog.Show ();
                Task.Run(() => {
                    Datenbank.generateDemoDB(progress_dialog, progress_handler);
                }).ContinueWith((t) => {
                progress_dialog.Dismiss();
                    Finish();
                });
            }
            else
            {
                // Download or upload mode; datenUebertragen checks connectivity first and decides
                // which of the two runs.
                datenUebertragen();
            }


        }

        /// <summary>
        /// Writes every record to Settings.pfadVorgaengeCSV, replacing any existing file, in UTF-8:
        /// a start line with the current timestamp and fixed fields, a Betrieb line with Btr_Nr and
        /// Btr_Name, one line per record, and an end marker line.
        /// </summary>
        private void generateCSV(ProgressDialog progress_dialog, Handler progress_handler)
        {
            StreamWriter file = new StreamWriter(Settings.pfadVorgaengeCSV, false, Encoding.UTF8);

            DataTable dt = Datenbank.getData("SELECT * from valtedor_vorgaenge");
            string Satz = "";

            //"db-Mobil-Start","31.12.2019 14:37:25","4.0","valteDorAndroid","300"
            Satz = "\"db-Mobil-Start\",\"" + string.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now) + "\",\"4.0\",\"valteDorAndroid\",\"300\"";
            file.WriteLine(Satz);

            Satz = "\"Betrieb\",\"" + Settings.Btr_Nr + "\",\"" + Settings.Btr_Name + "\"";
            file.WriteLine(Satz);

            // With no records only the start, Betrieb and end lines are written, and the progress
            // bar keeps the maximum set by the caller.
            if (dt.Rows.Count > 0)
            {
                // The maximum becomes the row count and Progress is set to the zero-based index
                // after each line; with 3 rows it shows 0, 1, 2 and is then set to 3 after the
                // loop.
                progress_dialog.Max = dt.Rows.Count;
                progress_handler.SendEmptyMessage(0);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Every record must have at least 50 columns, because columns 0 to 49 are read
                    // by index; each value is quoted and comma-separated, and quotes inside values
                    // are written unchanged.
                    Satz = "\"" + dt.Rows[i].ItemArray[0].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[1].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[2].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[3].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[4].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[5].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[6].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[7].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[8].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[9].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[10].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[11].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[12].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[13].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[14].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[15].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[16].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[17].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[18].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[19].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[20].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[21].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[22].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[23].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[24].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[25].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[26].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[27].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[28].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[29].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[30].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[31].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[32].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[33].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[34].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[35].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[36].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[37].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[38].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[39].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[40].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[41].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[42].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[43].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[44].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[45].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[46].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[47].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[48].ToString() + "\",";
                    Satz += "\"" + dt.Rows[i].ItemArray[49].ToString() + "\"";
                    // Line breaks inside values are removed so each record stays on one CSV line;
                    // for example a value with text "a", CR, LF, "b" is written as "ab".
                    Satz = Satz.Replace("\n", String.Empty).Replace("\r", String.Empty);
                    file.WriteLine(Satz);
                    progress_dialog.Progress = i;
                    progress_handler.SendEmptyMessage(0);

                }
            }
            // Forces a full bar even for an empty table.
            progress_dialog.Progress = progress_dialog.Max;
            progress_handler.SendEmptyMessage(0);
            Satz = "\"db-Mobil-Ende\"";
            file.WriteLine(Satz);
            file.Close();
        }

        /// <summary>
        /// Counts the records by loading every row of the table and returning the number of rows.
        /// </summary>
        public static int DB_Pruefen_Vorgaenge()
        {
            DataTable dt_Vorgaenge = Datenbank.getData("SELECT * from valtedor_vorgaenge");
            int iAnzahlVorgaenge =  dt_Vorgaenge.Rows.Count;
            return iAnzahlVorgaenge;
        }

        private void felderEnable()
        {
            buttonSend.Enabled = true;
            buttonCheckConnection.Enabled = true;
        }

        private void felderDisable()
        {
            buttonSend.Enabled = false;
            buttonCheckConnection.Enabled = false;
        }

        /// <summary>
        /// Continues if the active network is connected, or if the Wi-Fi network reports itself as
        /// connected; otherwise it shows a no-internet message and returns before anything is
        /// deleted.
        /// </summary>
        private void datenUebertragen()
        {
            ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);
            NetworkInfo info = connectivityManager.ActiveNetworkInfo;
            if (info != null && info.IsConnected)
            {
            }
            else if (connectivityManager.GetNetworkInfo(ConnectivityType.Wifi) != null && connectivityManager.GetNetworkInfo(ConnectivityType.Wifi).GetState() != null && connectivityManager.GetNetworkInfo(ConnectivityType.Wifi).GetState() == NetworkInfo.State.Connected)
            {
                //Wifi-Fallback, weil valteDor auf einigen Geräten kein Internet sieht
            }
            else
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), ModelLocalize.GetString("F_Web_keine_Internetverbindung"), ModelLocalize.GetString("F_OK"),
                new EventHandler<DialogClickEventArgs>(delegate (object sender, DialogClickEventArgs args)
                {}));
                return;
            }

            // Decision path: with no database file, or with the Btr_Nr/Btr_Name pair tested below,
            // the file is deleted if present and a download starts; with records the credentials
            // are checked and an upload follows; with an empty record table the file is deleted
            // and a download starts.
            if (System.IO.File.Exists(Settings.pfad))
            {
                if (Settings.Btr_Nr == "44333" && Settings.Btr_Name == "Demobetrieb")
                {
                    System.IO.File.Delete(Settings.pfad);
                    downloadDB();
                }
                else
                {
                    string txtSQL = "select * from valtedor_vorgaenge";
                    DataTable dtVorgaenge = Datenbank.getData(txtSQL);
                    if (dtVorgaenge.Rows.Count > 0)
                    {
                        // Uses the text currently in the fields, trimmed, not the saved settings.
                        if (Datentransfer.CheckConnectionInternet(editTextUsername.Text.Trim(), editTextPasswort.Text.Trim()))
                        {
                            if (Datentransfer.FehlerFlag)
                            {
                                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), Datentransfer.FehlerText, ModelLocalize.GetString("F_OK"),
                                new EventHandler<DialogClickEventArgs>(delegate (object sender, DialogClickEventArgs args)
                                { }));
                            }
                            else
                            {
                                uploadCSV();
                            }

                        }
                        else
                        {
                            MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), Datentransfer.FehlerText, ModelLocalize.GetString("F_OK"),
                                new EventHandler<DialogClickEventArgs>(delegate (object sender, DialogClickEventArgs args)
                                { }));
                        }
                    }
                    else
                    {
                        System.IO.File.Delete(Settings.pfad);
                        downloadDB();
                    }
                }
            }
            else
                downloadDB();
        }

        /// <summary>
        /// Shows a progress dialog counted in files with a maximum of 1, then runs CSV creation and
        /// upload on a background task; generateCSV changes the maximum to the number of records
        /// while it runs.
        /// </summary>
        private void uploadCSV()
        {
            progress_dialog = new ProgressDialog(this); ;
            progress_dialog.SetIconAttribute(Android.Resource.Attribute.AlertDialogIcon);
            progress_dialog.SetTitle(ModelLocalize.GetString("F_Web_Bittewarten"));
            progress_dialog.SetMessage(ModelLocalize.GetString("F_Web_Daten_werde_uebertragen"));
            progress_dialog.SetProgressStyle(ProgressDialogStyle.Horizontal);
            progress_dialog.Progress = 0;
            progress_dialog.Max = 1;
            progress_dialog.SetProgressNumberFormat( "%1d von %2d Dateien");

            progress_dialog.SetCancelable(false);
            progress_handler = new Handler();
            progress_dialog.Show();
            // generateCSV has to finish before CSV_Upload runs, since the upload reads the file it
            // writes.
            Task.Run(() =>
            {
                generateCSV(progress_dialog, progress_handler);
                DatenTransfer.CSV_Upload(progress_dialog, progress_handler);
                progress_dialog.Dismiss();
            }).ContinueWith((t) =>
            {
                // A thrown exception or a raised FehlerFlag both count as failure; the message
                // must be shown through RunOnUiThread because the continuation runs on a worker
                // thread.
                if (t.IsFaulted || Datentransfer.FehlerFlag)
                {
                    progress_dialog.Dismiss();
                    this.RunOnUiThread(() => {
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), t.IsFaulted ? t.Exception.GetBaseException().Message : Datentransfer.FehlerText, ModelLocalize.GetString("F_OK"),
                            new EventHandler<DialogClickEventArgs>(delegate (object sender, DialogClickEventArgs args)
                            { }));
                    });
                }
                else
                {
                    // Cleanup order after a successful upload: clear two settings, send the
                    // notification mail, mark and prune records, delete the database file, then
                    // copy the CSV into storage; an exception stops the remaining steps of this
                    // block, but the CSV delete, dismiss and Finish below still run.
                    try
                    {
                        zuchtDatenLoeschen();
                        eMailSenden();
                        uebertragen();
                        string pfad = Settings.pfad;
                        System.IO.File.Delete(pfad);
                        // CSVKopieren reads the CSV file, so it has to run before the file is
                        // deleted just below.
                        CSVKopieren();
                    }
                    catch (Exception)
                    {
                    }
                    System.IO.File.Delete(Settings.pfadVorgaengeCSV);
                    progress_dialog.Dismiss();
                    Finish();
                }
            });
        }

        /// <summary>
        /// Marks every record as uploaded, then deletes records whose Para2 is older than six
        /// months.
        /// </summary>
        private void uebertragen()
        {
            Klassen.Settings.setData("update valtedor_vorgaenge set uebertragen = 1;");
            // Para2 is read as dd.MM.yyyy text: substr is 1-based, so characters 7 to 10 give the
            // year, 4 and 5 the month, 1 and 2 the day, giving yyyyMMdd; since both sides have
            // that fixed-width form, the string comparison orders them by date.
            Klassen.Settings.setData("delete from valtedor_vorgaenge where substr(Para2,7,4)||substr(Para2,4,2)||substr(Para2,1,2) < '" + DateTime.Now.AddMonths(-6).ToString("yyyyMMdd") + "';");
        }


        /// <summary>
        /// Sets the two settings letzteVKOhrm and letzteTestBucht to empty strings.
        /// </summary>
        private void zuchtDatenLoeschen()
        {
            Settings.setSettings("letzteVKOhrm", "");
            Settings.setSettings("letzteTestBucht", "");
        }

        /// <summary>
        /// Sends a notification only when Settings.eMailBestaetigung holds non-blank text; that
        /// whole text is passed as the recipient value, and subject and body carry the Btr_Nr and
        /// Btr_Name.
        /// </summary>
        private void eMailSenden()
        {
            if (Settings.eMailBestaetigung.Trim().Length > 0)
            {
                string Subject = "Neue Vorgänge von Betrieb " + Settings.Btr_Nr + " " + Settings.Btr_Name;
                string Send = "Guten Tag,\n\n" +
                                "vom Betrieb " + Settings.Btr_Nr + " " + Settings.Btr_Name + " wurden neue Daten zum zuladen in den db.Planer bereitgestellt.\n\n" +
                                "Mit freundlichen Grüßen\n" +
                                "Ihr db.Planer Team";
                string sToMails = Settings.eMailBestaetigung;
                BaseActivity.emailSenden(sToMails, Subject, Send, null, false);
            }
        }

        /// <summary>
        /// Keeps the storage location to at most eight existing files ending in "sdf" by deleting
        /// the oldest by LastWriteTime, then adds timestamped copies of the database file and the
        /// settings file where these exist; with 10 old copies, 2 are deleted and up to 2 added,
        /// giving at most 10.
        /// </summary>
        private void DatenbankKopieren()
        {
            string NeuerPfad = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;

            string sNeuername = "valtedor_btr_kopie_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".sdf" ;
            string sNeuername2 = "valtedor_kopie_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".sdf";

            using (StorageRoot storage = SafStorgeProvider.CreateStorage(this, Klassen.Settings.StorageUri))
            {
                // EndsWith is tested without a dot, so any name ending in those three letters
                // counts.
                IEnumerable<StorageEntry> storageEntries = storage.Entries.Where(x => x.Name.EndsWith("sdf"));
                storageEntries = storageEntries.OrderBy(x => x.LastWriteTime).ToArray();

                if (storageEntries.Count() > 8)
                {
                    while (storageEntries.Count() >8)
                    {
                        storageEntries.First().Delete();
                        // The lambda still sees the old array while ToArray runs, so First()
                        // inside it is the entry just deleted and is dropped from the list.
                        storageEntries = storageEntries.Where(w => w != storageEntries.First()).ToArray();
                    }
                }

                if (File.Exists(Settings.pfad))
                {
                    storage.WriteAllBytes(sNeuername, File.ReadAllBytes(Settings.pfad));
                }
                if (File.Exists(Settings.pfadSettings))
                {
                    storage.WriteAllBytes(sNeuername2, File.ReadAllBytes(Settings.pfadSettings));
                }
            }
        }

        /// <summary>
        /// Same rotation for CSV copies with a limit of four existing files, then stores the
        /// current records CSV under a timestamped name; Settings.pfadVorgaengeCSV must exist when
        /// this runs.
        /// </summary>
        private void CSVKopieren()
        {
           string NeuerPfad = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;

            string sNeuername = "valtedor_vorgaenge.csv";

            using (StorageRoot storage = SafStorgeProvider.CreateStorage(this, Klassen.Settings.StorageUri))
            {
                IEnumerable<StorageEntry> storageEntries = storage.Entries.Where(x => x.Name.EndsWith("csv"));
                storageEntries = storageEntries.OrderBy(x => x.LastWriteTime).ToArray();

                if (storageEntries.Count() > 4)
                {
                    while (storageEntries.Count() > 4)
                    {
                        storageEntries.First().Delete();
                        storageEntries = storageEntries.Where(w => w != storageEntries.First()).ToArray();
                    }
                }

                storage.WriteAllBytes("valtedor_vorgaenge_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv", File.ReadAllBytes (Settings.pfadVorgaengeCSV));
            }
        }

		/// <summary>
		/// Clears the shared error flag, shows a progress dialog counted in KB with a maximum of 0,
		/// and starts the download in the background; DB_Download gets the dialog and Handler so it
		/// can report progress.
		/// </summary>
		private void downloadDB()
		{
			Datentransfer.FehlerFlag = false;
			progress_dialog = new ProgressDialog(this); ;
			progress_dialog.SetIconAttribute(Android.Resource.Attribute.AlertDialogIcon);
			progress_dialog.SetTitle(ModelLocalize.GetString("F_Web_Bittewarten"));
			progress_dialog.SetMessage(ModelLocalize.GetString("F_Web_Daten_werde_uebertragen"));
			progress_dialog.SetProgressStyle(ProgressDialogStyle.Horizontal);
			progress_dialog.Max = 0;
			progress_dialog.SetProgressNumberFormat("%1d von %2d KB");

			progress_dialog.SetCancelable(false);
			progress_handler = new Handler();
			progress_dialog.Show();
			Task.Run(() =>
			{
				//Delete csv file if exists
				System.IO.File.Delete(Settings.pfadVorgaengeCSV);

				// The old records CSV is deleted first so no leftover export sits next to the
				// freshly downloaded database.
				DatenTransfer.DB_Download(progress_dialog, progress_handler);
			}).ContinueWith((t) =>
			{
				// Loops without pause until Datentransfer.DatenTransferLaufend turns false, so the
				// FehlerFlag check below sees the state after the transfer has finished.
				while (Datentransfer.DatenTransferLaufend)
				{

				}
				// On an error the dialog is dismissed and FehlerText is shown on the UI thread;
				// otherwise the screen closes.
				if (Datentransfer.FehlerFlag)
				{
					progress_dialog.Dismiss();
					this.RunOnUiThread(() =>
					{
						MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler"), Datentransfer.FehlerText, ModelLocalize.GetString("F_OK"),
							new EventHandler<DialogClickEventArgs>(delegate (object sender, DialogClickEventArgs args)
							{}));
					});
				}
				else
				{
					Finish();
				}
			});
		}
	}
}
