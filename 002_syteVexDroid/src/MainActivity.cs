/*
 * Runs the app's main menu screen on Android. OnCreate registers for push messages, hands the
 * activity and the Android service implementations to the shared code's locators, and asks for
 * runtime permissions. It then calls Init, which moves files from a fixed SD card folder, loads
 * the settings and farm databases, sets the title and data date, and finds each menu button. After
 * that, EventsSetzen attaches the click handlers, so it must run after Init has looked the buttons
 * up. OnResume repeats the enable and visibility checks each time the screen returns to the front,
 * using the datenZuAlt flag that Init sets. If no storage folder is recorded yet, the user is sent
 * to a folder picker whose result arrives in OnActivityResult.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using syteVex.Droid.Klassen;
using syteVex.Interface;
using syteVex.Model;
using syteVex.Klassen;
using syteVex.ModelView;
using syteVex.DatenModel;
using System.Linq;
using Java.Net;
using System.Threading.Tasks;
using Android.Net;
using PortableStorage.Droid;
using Gcm.Client;

namespace syteVex.Droid
{
    /// <summary>
    /// The activity runs in portrait only, handles screen size and orientation changes itself
    /// instead of being recreated, and cannot be started by other apps because it is not exported.
    /// </summary>
    [Activity(Label = "valteDor", Icon = "@drawable/icon", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait, Exported = false)]
    public class MainActivity : Android.App.Activity
    {
        /// <summary>
        /// Passed to the folder picker, and used in OnActivityResult to tell that picker's result
        /// apart from any other activity result.
        /// </summary>
        private const int REQUEST_CODE_FOLDER = 100;

        /// <summary>
        /// All views below stay null until Init looks them up, so OnPostResume, OnResume and
        /// EventsSetzen depend on OnCreate having called Init first.
        /// </summary>
        private ImageView imageViewLogo;
        private Button buttonBeenden;
        private Button buttonTierinfo;
        private Button buttonBelegen;
        private Button buttonAbferkeln;
        private Button buttonAbsetzen;
        private Button buttonTK;
        private Button buttonSetup;
        private Button buttonArzneibuch;
        private Button buttonRauschekontrolle;
        private Button buttonSau;
        private Button buttonZucht;
        private Button buttonSauKond;
        /// <summary>
        /// Holds the data date shown in the about box; it is set to "Kein Datenbestand" whenever no
        /// usable farm data is found.
        /// </summary>
        private string datenStand = "";
        /// <summary>
        /// Only Init sets this, and only to true, when the farm data date is more than 14 days old;
        /// OnResume then keeps the work buttons disabled for the life of this activity instance.
        /// </summary>
        private bool datenZuAlt = false;
        /// <summary>
        /// Init opens the WebLogin screen only while this is true, and clears it at its end.
        /// </summary>
        private bool runFirstTime = true;
        /// <summary>
        /// Numeric package version code, read in OnCreate and printed after " Build " in the about
        /// box.
        /// </summary>
        private int versionsCode = 0;

        private static MainActivity instance = null;
        public static bool bDebug;

        public static MainActivity CurrentActivity
        {
            get
            {
                return instance;
            }
        }
        /// <summary>
        /// Runs after OnResume and reapplies every button label from ModelLocalize, so the labels
        /// follow whatever language ModelLocalize currently holds.
        /// </summary>
        protected override void OnPostResume()
        {
            base.OnPostResume();
            buttonTierinfo.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Tierinformationen", "");
            buttonBelegen.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Belegen", "");
            buttonAbferkeln.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Abferkeln", "");
            buttonAbsetzen.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Absetzen", "");
            buttonTK.Text = ModelLocalize.GetString("F_Menue_Beschriftung_TK_Kontrolle", "");
            buttonSetup.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Einstellungen", "");
            buttonArzneibuch.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Arzneibuch", "");
            buttonRauschekontrolle.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Rauschekontrolle", "");
            buttonSau.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Sau_bearbeiten", "");
            buttonBeenden.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Beenden", "");
            buttonZucht.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Zucht", "");
            buttonSauKond.Text = ModelLocalize.GetString("F_Menue_Beschriftung_SauKond", "");
        }
        protected override void OnCreate(Bundle bundle)
        {
            // Window features have to be requested before the content view is set, so this call
            // comes before SetContentView.
            RequestWindowFeature(WindowFeatures.ActionBar);
            base.OnCreate(bundle);
            MainActivity.bDebug = false;
            // Push registration failures are caught and ignored, so the menu still opens when
            // device or manifest checks throw.
            try
            {
                GcmClient.CheckDevice(this);
                GcmClient.CheckManifest(this);
                GcmClient.Register(this, PushHandlerBroadcastReceiver.SENDER_IDS);
            }
            catch (Java.Net.MalformedURLException) { }
            catch (Exception) { }
            // The layout must be in place before Init calls FindViewById on any button.
            SetContentView(Resource.Layout.Main);

            versionsCode = Convert.ToInt32(PackageManager.GetPackageInfo(this.PackageName, 0).VersionCode);
            
            Xamarin.Forms.Forms.Init(this, bundle);

            //Initialisierung der Global Platform Settings
            Klassen.ServiceLocator_Android.Context  = this;
            // These static fields give the platform classes the activity context, the saved state
            // and the version name; showUeber prints that version name.
            Klassen.ServiceLocator_Android.Bundle   = bundle;
            Klassen.ServiceLocator_Android.Version  = PackageManager.GetPackageInfo(this.PackageName, 0).VersionName;

            //Initialisierung der globalen Plattformprojektien
            syteVex.Interface.ServiceLocator.Datenbank       = new Datenbank_Droid();
            // Init and OnResume reach the database through ServiceLocator.Datenbank, so these
            // assignments must happen before Init runs.
            syteVex.Interface.ServiceLocator.Settings        = new Settings_Droid();
            syteVex.Interface.ServiceLocator.iDatentransfer  = new Datentransfer_Droid();
            syteVex.Interface.ServiceLocator.iPlattform      = new Platform_Droid();
            
            // RequestPermissions only shows the system dialog and returns at once, so Init below
            // runs before the user has answered.
            checkPermission();

            Init();
            EventsSetzen();
            // The storage folder URI is kept in memory; when it is unset, the value saved earlier
            // by OnActivityResult is read back from the settings.
            if (Klassen.Settings.StorageUri == null)
            {
                String pfad = syteVex.Klassen.Settings.getSettings("StorageUri");
                // An empty stored value means no folder has been chosen yet, so the user is asked
                // to pick one.
                if (pfad.Length > 0)
                {
                    Klassen.Settings.StorageUri = new System.Uri(pfad);
                }
                else
                {
                    // Only after the user confirms this notice does the folder picker open; its
                    // result arrives in OnActivityResult under REQUEST_CODE_FOLDER.
                    MessageBox.showMessage(this, "Hinweis", "Um die Sicherheit von valteDor weiter zu erhöhen, benötigen wir ihre Zustimmung, um weiterhin eine Sicherungsdatei für die Übertragung der Daten anlegen zu können. \n\rBitte legen Sie im nächsten Fenster einen Ordner (z.B. DRATENOR) an und bestätigen Sie das wir auf diesen Ordner zugreifen dürfen und dort Dateien anlegen können. Vielen Dank!", "Weiter", delegate (object sender, DialogClickEventArgs e)
                    {
                        String pfadAndroid = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/DRATENOR";
                        SafStorageHelper.BrowserFolder(this, REQUEST_CODE_FOLDER);
                    });
                }
            }
        }
        /// <summary>
        /// Only a successful folder pick is acted on. The resolved URI is kept in memory and also
        /// saved under "StorageUri", so the next OnCreate can read it back. If the user cancels,
        /// the URI stays null and the notice appears again on the next start. Exceptions thrown
        /// here are caught and dropped.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            try
            {
                if (requestCode == REQUEST_CODE_FOLDER)
                {
                    if (resultCode == Result.Ok)
                    {
                        Klassen.Settings.StorageUri = SafStorageHelper.ResolveFromActivityResult(this, data);
                        syteVex.Klassen.Settings.setSettings("StorageUri", Klassen.Settings.StorageUri.ToString());
                    }
                }
            } catch (Exception e)
            { 
            }
        }
        /// <summary>
        /// Does nothing when all four permissions are granted. If any one of them is missing, all
        /// four are requested together under request code 1.
        /// </summary>
        public void checkPermission()
        {
            if(ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadPhoneState) == Android.Content.PM.Permission.Granted &&
               ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) == Android.Content.PM.Permission.Granted &&
               ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage ) == Android.Content.PM.Permission.Granted && 
               ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) == Android.Content.PM.Permission.Granted)
            {

            }
            else
            {
                ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.ReadPhoneState, Android.Manifest.Permission.Camera, Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage }, 1);
            }
        }
        /// <summary>
        /// Builds and shows a dialog with a title and a message but no buttons.
        /// </summary>
        private void CreateAndShowDialog(string message, string title)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetMessage(message);
            builder.SetTitle(title);
            builder.Create().Show();
        }
        /// <summary>
        /// Only the about item gets a localized title; the other menu items keep the titles from
        /// the menu resource.
        /// </summary>
        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.main, menu);
            menu.FindItem(Resource.Id.muMain_Ueber).SetTitle(ModelLocalize.GetString("F_Menu_Ueber", ""));
            return base.OnCreateOptionsMenu(menu);
        }
        /// <summary>
        /// Dispatches on the tapped item's resource id, then still returns the base class result.
        /// </summary>
        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.muMain_TeamviewerStart:
                    startTeamviewer();
                    break;
                case Resource.Id.muMain_Ueber:
                    showUeber();
                    break;
                case Resource.Id.muMain_Support:
                    shareDB();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Erstellt ein Einmalpasswort für das Absenden einer Datensicherung vom Tablet
        /// Das Einmalpasswort Besteht aus dem aktuellen Datum und der aktuellen Zeit in Stunden z.B. 2015062313 für den 23.6. um 13:00
        /// Damit können die Daten nur in der aktuellen Stunde versandt werden.
        /// </summary>
        private void shareDB()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Zugangscode");
            alert.SetMessage("");
            EditText input = new EditText(this);
            alert.SetView(input);
            alert.SetPositiveButton("OK", (sender, e) => {
                // The code is compared as an exact string with the device's local time at the
                // moment OK is pressed. Extra spaces fail the check, and so does a code typed in
                // one hour and confirmed in the next.
                if (input.Text == DateTime.Now.ToString("yyyyMMddHH"))
                {
                    sendeSupport();
                }
                else
                {
                    MessageBox.showMessage(this, "Fehler", "Kein Zugriff", "OK", (f, s) => {
                    });
                }
            });

            // Cancel only closes the dialog.
            alert.SetNegativeButton("Abbrechen", (sender, e) => {
            });
            
            AlertDialog alertP = alert.Create();
            alertP.Show();
            // The message view is looked up after Show, once the dialog's views exist, and is then
            // centered.
            TextView messageText = (TextView)alertP.FindViewById(Android.Resource.Id.Message);
            messageText.Gravity = GravityFlags.Center;
        }
        private void sendeSupport()
        {
            // The progress dialog cannot be cancelled, so the user waits until the task's
            // continuation dismisses it.
            ProgressDialog progress_dialog = new Android.App.ProgressDialog(this);
            progress_dialog.SetIconAttribute(Android.Resource.Attribute.AlertDialogIcon);
            progress_dialog.SetTitle("Bitte warten");
            progress_dialog.SetMessage("Daten werden abgerufen");
            progress_dialog.SetProgressStyle(ProgressDialogStyle.Horizontal);
            progress_dialog.Progress = 0;
            progress_dialog.Max = 1;
            progress_dialog.SetProgressNumberFormat("%1d von %2d Datensätzen");
            progress_dialog.SetCancelable(false);

            var myHandler = new Android.OS.Handler();
            progress_dialog.Show();
            // The email is sent on a thread-pool task so the UI thread is not blocked while the
            // settings file is attached and handed off.
            Task.Run(() =>
            {
                // Only the settings database file (pfadSettings) is attached; the farm database at
                // pfad is not.
                BaseActivity.emailSenden("datensicherung@support.example", "Datensicherung valtedor", "Datensicherung Tablet", new string[1] { syteVex.Klassen.Settings.pfadSettings }, true);
            }).ContinueWith((t) =>
            {
                progress_dialog.Dismiss();
                AndroidHUD.AndHUD.Shared.ShowSuccess(this, "Daten erfolgreich gesendet", AndroidHUD.MaskType.Black, TimeSpan.FromSeconds(3));
            });
        }
        private void showUeber()
        {
            // The text is built as "Version ", then the version name, then " Build ", then the
            // numeric version code.
            string version = "Version " + ServiceLocator_Android.Version + " Build "+ versionsCode.ToString();

            // The placeholder "Kein Datenbestand" is not blank either, so the data line also
            // appears when no farm data exists.
            if(datenStand.Trim().Length > 0)
            {
                version += "\n\r"+ ModelLocalize.GetString("F_Haupt_Datenbestand","") + ": " + datenStand;
            }
                
            MessageBox.showMessage(this, ModelLocalize.GetString("F_Haupt_Version", ""), version, ModelLocalize.GetString("F_OK", ""), (sender, e) => {
            });
        }
        /// <summary>
        /// The empty body never calls the base class, so the back key does not leave the main menu;
        /// the Beenden button is the way out.
        /// </summary>
        public override void OnBackPressed()
        {
        
        }
        /// <summary>
        /// Gecallt wenn die Aktivität erneut aufgerufen wird. 
        /// Es wird geprüft ob der Datenbestand exisitiert und die Buttons evtl. ausgegraut werden müssen
        /// </summary>
        protected override void OnResume()
        {
            // Android calls OnResume right after OnCreate, so on a first start these checks run
            // once more after Init.
            base.OnResume();

            // The enabled state here depends on the farm database file: it must exist and not be
            // empty, and Init must not have found its data older than 14 days.
            if (!File.Exists(syteVex.Klassen.Settings.pfad))
            {
                // With no farm database, Setup is the only button left enabled, and the title and
                // data date switch to the no-data texts.
                buttonTierinfo.Enabled = false;
                buttonBelegen.Enabled = false;
                buttonAbferkeln.Enabled = false;
                buttonAbsetzen.Enabled = false;
                buttonTK.Enabled = false;
                buttonSau.Enabled = false;
                buttonSauKond.Enabled = false;
                buttonRauschekontrolle.Enabled = false;
                buttonArzneibuch.Enabled = false;
                buttonZucht.Enabled = false;
                buttonSetup.Enabled = true;
                this.Title = ModelLocalize.GetString("F_Haupt_DB_Betrieb_keiner", "");
                datenStand = "Kein Datenbestand";
            }
            else
            {
                FileInfo f = new FileInfo(syteVex.Klassen.Settings.pfad);
                // A zero-length database file is treated the same way as a missing one; see the
                // else branch below.
                if (f.Length > 0)
                {
                    // When Init found the data older than 14 days, datenZuAlt disables every work
                    // button here even though the file exists.
                    buttonTierinfo.Enabled = !datenZuAlt;
                    buttonBelegen.Enabled = !datenZuAlt;
                    buttonAbferkeln.Enabled = !datenZuAlt;
                    buttonAbsetzen.Enabled = !datenZuAlt;
                    buttonTK.Enabled = !datenZuAlt;
                    buttonSau.Enabled = !datenZuAlt;
                    buttonSauKond.Enabled = !datenZuAlt;
                    buttonRauschekontrolle.Enabled = !datenZuAlt;
                    buttonArzneibuch.Enabled = !datenZuAlt;
                    buttonSetup.Enabled = true;
                    buttonZucht.Enabled = !datenZuAlt;

                    try
                    {
                        SQLite.Net.SQLiteConnection conn = ServiceLocator.Datenbank.GetConnectionDB();
                        // The breeding button is shown only if the farm database contains the
                        // table valtedor_AfETier. If the query throws, the button is hidden.
                        IEnumerable<sqlite_master> query = (conn.Query<sqlite_master>("SELECT * FROM sqlite_master WHERE type='table' AND name='valtedor_AfETier';"));
                        // sqlite_master holds one row per table, so any row at all means the table
                        // exists.
                        if (query.Count() > 0)
                        {
                            buttonZucht.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            buttonZucht.Visibility = ViewStates.Invisible;
                        }
                    }
                    catch
                    {
                        buttonZucht.Visibility = ViewStates.Invisible;
                    }

                    try
                    {
                        SQLite.Net.SQLiteConnection conn = ServiceLocator.Datenbank.GetConnectionDB();
                        // The sow condition button is shown only if the table valtedor_SaKond
                        // exists. It is hidden if the query throws.
                        IEnumerable<sqlite_master> query = (conn.Query<sqlite_master>("SELECT * FROM sqlite_master WHERE type='table' AND name='valtedor_SaKond';"));
                        if (query.Count() > 0)
                        {
                            buttonSauKond.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            buttonSauKond.Visibility = ViewStates.Invisible;
                        }
                    }
                    catch
                    {
                        buttonSauKond.Visibility = ViewStates.Invisible;
                    }


                    // Reloads the farm number, name and data date into Settings, so a database
                    // replaced while this screen was away shows up in the title.
                    syteVex.Klassen.Settings.setBtrData();
                    try
                    {
                        // The title is the localized caption, then the farm number, a space, and
                        // the farm name.
                        this.Title = ModelLocalize.GetString("F_Haupt_Caption_Betrieb", "") + syteVex.Klassen.Settings.Btr_Nr + " " + syteVex.Klassen.Settings.Btr_Name;
                        datenStand = syteVex.Klassen.Settings.datenStand;
                    }
                    catch
                    {
                        // If reading the farm data fails, the screen is put in the same state as
                        // when the file is missing.
                        buttonTierinfo.Enabled = false;
                        buttonBelegen.Enabled = false;
                        buttonAbferkeln.Enabled = false;
                        buttonAbsetzen.Enabled = false;
                        buttonTK.Enabled = false;
                        buttonSau.Enabled = false;
                        buttonSauKond.Enabled = false;
                        buttonRauschekontrolle.Enabled = false;
                        buttonArzneibuch.Enabled = false;
                        buttonSetup.Enabled = true;
                        buttonZucht.Enabled = false;
                        this.Title = ModelLocalize.GetString("F_Haupt_DB_Betrieb_keiner", "");
                        datenStand = "Kein Datenbestand";
                    }
                }
                else
                {
                    buttonTierinfo.Enabled = false;
                    buttonBelegen.Enabled = false;
                    buttonAbferkeln.Enabled = false;
                    buttonAbsetzen.Enabled = false;
                    buttonTK.Enabled = false;
                    buttonSau.Enabled = false;
                    buttonSauKond.Enabled = false;
                    buttonRauschekontrolle.Enabled = false;
                    buttonArzneibuch.Enabled = false;
                    buttonSetup.Enabled = true;
                    buttonZucht.Enabled = false;
                    this.Title = ModelLocalize.GetString("F_Haupt_DB_Betrieb_keiner", "");
                    datenStand = "Kein Datenbestand";
                }
            }
            // The data-date row is repainted on every resume, because its text and colour depend
            // on the current database.
            checkDatenstand();
        }
        private void Init()
        {
            // Makes sure the library directory exists before the settings and database files are
            // moved, generated or opened.
            if (!Directory.Exists(syteVex.Klassen.Settings.libaryDirectory))
            {
                Directory.CreateDirectory(syteVex.Klassen.Settings.libaryDirectory);
            }
            // Each file found in the fixed SD card folder is moved to the path that Settings names
            // for it. File.Move throws if the target file already exists.
            if (File.Exists("/mnt/sdcard/DRATENOR/valtedor_btr.sdf")) File.Move("/mnt/sdcard/DRATENOR/valtedor_btr.sdf", syteVex.Klassen.Settings.pfad);
            if (File.Exists("/mnt/sdcard/DRATENOR/valtedor.sdf")) File.Move("/mnt/sdcard/DRATENOR/valtedor.sdf", syteVex.Klassen.Settings.pfadSettings);
            if (File.Exists("/mnt/sdcard/DRATENOR/valtedor_vorgaenge.csv")) File.Move("/mnt/sdcard/DRATENOR/valtedor_vorgaenge.csv", syteVex.Klassen.Settings.pfadVorgaengeCSV);

            // The settings database is created only when it is missing, but updateSettingsDb runs
            // on every start, for new and existing files alike.
            if (!File.Exists(syteVex.Klassen.Settings.pfadSettings))
            {
                Klassen.Settings.generateSettingsDb();
            }
            Klassen.Settings.updateSettingsDb();
            
            if (!File.Exists(syteVex.Klassen.Settings.pfad))
            {
                // With no farm database, the WebLogin screen is started on top. Init keeps going
                // and still builds this screen underneath it.
                if (runFirstTime)
                {
                    StartActivity(typeof(WebLogin));
                }
            }

            Boolean istBtr = false;
            try
            {
                // If reading the settings throws, an error dialog whose button closes this
                // activity is shown, and istBtr stays false.
                syteVex.Klassen.Settings.initSettings();
                // The texts follow the language just read from the settings.
                ModelLocalize.updateLocal();
                // istBtr decides further down whether the work buttons start out enabled.
                istBtr = File.Exists(syteVex.Klassen.Settings.pfad);
            }
            catch (Exception ex)
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler", ""), ModelLocalize.GetString("F_Haupt_Fehler_Datenbank", ""), ModelLocalize.GetString("F_Menue_Beschriftung_Beenden", ""), delegate (object sender, DialogClickEventArgs args)
                {
                    Finish();
                });
            }
            if (istBtr)
            {
                syteVex.Klassen.Settings.setBtrData();
                try
                {
                    this.Title = ModelLocalize.GetString("F_Haupt_Caption_Betrieb", "") + syteVex.Klassen.Settings.Btr_Nr + " " + syteVex.Klassen.Settings.Btr_Name;
                    datenStand = syteVex.Klassen.Settings.datenStand;

                    // The age check runs only when the farm number differs from "44333" and the
                    // name differs from "Demobetrieb"; if either one matches, it is skipped.
                    if (syteVex.Klassen.Settings.Btr_Nr != "44333" && syteVex.Klassen.Settings.Btr_Name != "Demobetrieb")
                    {
                        DateTime dt;
                        DateTime heute = DateTime.Now.AddDays(-7);
                        // A data date that cannot be parsed raises no message and leaves the
                        // buttons enabled.
                        if (DateTime.TryParse(syteVex.Klassen.Settings.datenStand, out dt))
                        {
                            // Example, with today being the 30th: a data date on the 10th (20 days
                            // old) gives the blocking message and disables the buttons; the 20th
                            // (10 days old) only gives the reminder; the 25th gives nothing.
                            if (dt < DateTime.Now.AddDays(-14))
                            {
                                MessageBox.showMessage(this, "Fehler", "Bitte übertragen Sie erst die Daten in den dbPlaner, devor sie fortfahren", "OK", delegate (object sender, DialogClickEventArgs args)
                                {

                                });
                                // Clearing istBtr disables the work buttons that Init sets further
                                // down; datenZuAlt keeps them disabled when OnResume runs.
                                istBtr = false;
                                datenZuAlt = true;
                            }
                            else if (dt < DateTime.Now.AddDays(-7))
                            {
                                // Between 7 and 14 days old, the user only gets a reminder and the
                                // work buttons stay enabled.
                                MessageBox.showMessage(this, "Hinweis", "Sie haben seid 7 Tagen keine Daten mehr an den dbPlaner übermittelt. Bitte holen Sie dies zeitnah nach!", "OK", delegate (object sender, DialogClickEventArgs args)
                                {

                                });
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception while building the title or checking the date is treated as
                    // having no farm data.
                    this.Title = ModelLocalize.GetString("F_Haupt_DB_Betrieb_keiner", "");
                    datenStand = "Kein Datenbestand";
                    istBtr = false;
                }
            }
            else
            {
                this.Title = ModelLocalize.GetString("F_Haupt_DB_Betrieb_keiner", "");
                datenStand = "Kein Datenbestand";
            }
            // The views are looked up here, after SetContentView in OnCreate, and every work
            // button starts out enabled only when istBtr is true.
            imageViewLogo = FindViewById<ImageView>(Resource.Id.imageViewLogo);
            imageViewLogo.SetImageResource(Resource.Drawable.bhzppunkt);

            buttonTierinfo = FindViewById<Button>(Resource.Id.buttonTierinfo);
            buttonTierinfo.Enabled = istBtr;
            buttonTierinfo.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Tierinformationen", "");
            buttonBelegen = FindViewById<Button>(Resource.Id.buttonBelegen);
            buttonBelegen.Enabled = istBtr;
            buttonBelegen.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Belegen", "");
            buttonAbferkeln = FindViewById<Button>(Resource.Id.buttonAbferkeln);
            buttonAbferkeln.Enabled = istBtr;
            buttonAbferkeln.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Abferkeln", "");
            buttonAbsetzen = FindViewById<Button>(Resource.Id.buttonAbsetzen);
            buttonAbsetzen.Enabled = istBtr;
            buttonAbsetzen.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Absetzen", "");
            buttonTK = FindViewById<Button>(Resource.Id.buttonTK);
            buttonTK.Enabled = istBtr;
            buttonTK.Text = ModelLocalize.GetString("F_Menue_Beschriftung_TK_Kontrolle", "");
            // Setup's enabled state is not touched here, so it keeps the layout's default.
            buttonSetup = FindViewById<Button>(Resource.Id.buttonSetup);
            buttonSetup.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Einstellungen", "");
            buttonArzneibuch = FindViewById<Button>(Resource.Id.buttonArzneibuch);
            buttonArzneibuch.Enabled = istBtr;
            buttonArzneibuch.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Arzneibuch", "");
            buttonRauschekontrolle = FindViewById<Button>(Resource.Id.buttonRauschekontrolle);
            buttonRauschekontrolle.Enabled = istBtr;
            buttonRauschekontrolle.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Rauschekontrolle", "");
            buttonSau = FindViewById<Button>(Resource.Id.buttonSau);
            buttonSau.Enabled = istBtr;
            buttonSau.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Sau_bearbeiten", "");
            buttonSauKond = FindViewById<Button>(Resource.Id.buttonSauKond);
            buttonSauKond.Enabled = istBtr;
            buttonSauKond.Text = ModelLocalize.GetString("F_Menue_Beschriftung_SauKond", "");
            buttonBeenden = FindViewById<Button>(Resource.Id.buttonBeenden);
            buttonBeenden.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Beenden", "");
            // Zucht's enabled state is not set here; its visibility is decided just below, from
            // the tables in the database.
            buttonZucht = FindViewById<Button>(Resource.Id.buttonZucht);
            buttonZucht.Text = ModelLocalize.GetString("F_Menue_Beschriftung_Zucht", "");

            try
            {
                // The Zucht button stays visible only when the farm database has the table
                // valtedor_AfETier; if the check throws, the button is hidden.
                if (File.Exists(syteVex.Klassen.Settings.pfad))
                {
                    SQLite.Net.SQLiteConnection conn = ServiceLocator.Datenbank.GetConnectionDB();
                    IEnumerable<sqlite_master> query = (conn.Query<sqlite_master>("SELECT * FROM sqlite_master WHERE type='table' AND name='valtedor_AfETier';"));
                    if (query.Count() > 0)
                    {
                        buttonZucht.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        buttonZucht.Visibility = ViewStates.Invisible;
                    }
                }
            }
            catch
            {
                buttonZucht.Visibility = ViewStates.Invisible;
            }

            try
            {
                // Here the SauKond button becomes visible as soon as the query returns, whatever
                // it returns, and is hidden only if the connection or query throws. OnResume,
                // which runs next, checks the row count instead.
                if (File.Exists(syteVex.Klassen.Settings.pfad))
                {
                    SQLite.Net.SQLiteConnection conn = ServiceLocator.Datenbank.GetConnectionDB();
                    IEnumerable<sqlite_master> query = (conn.Query<sqlite_master>("SELECT * FROM sqlite_master WHERE type='table' AND name='valtedor_SaKond';"));
                    buttonSauKond.Visibility = ViewStates.Visible;
                }
            }
            catch
            {
                buttonSauKond.Visibility = ViewStates.Invisible;
            }


            // Cleared so that any later run of Init no longer opens the WebLogin screen.
            runFirstTime = false;
            checkDatenstand();
        }
        /// <summary>
        /// Prüft und Färbt den Datenstand gem. valteDor-13 (Tablet) - 3-Ampelfunktion (Aus Doku)
        /// </summary>
        private void checkDatenstand()
        {
            // Text and colour both come from ModelViewMain. The colour dictionary needs the keys
            // "red", "green" and "blue", each expected in the range 0 to 255 that Color.Rgb
            // accepts.
            TextView textViewDatenstand = FindViewById<TextView>(Resource.Id.textViewDatenstand);
            textViewDatenstand.Text = ModelViewMain.getTextDatenstand();

            Dictionary<string, int> colors = ModelViewMain.getTextDatenstandBackground();
            TableRow tableRow1 = FindViewById<TableRow>(Resource.Id.tableRow1);
            tableRow1.SetBackgroundColor(Android.Graphics.Color.Rgb(colors["red"], colors["green"], colors["blue"]));
        }
        /// <summary>
        /// Prüft, ob es das Programm TeamViewer Host auf dem Gerät schon gibt und startet diesen.
        /// Wenn nicht wird der dev. App-Store geöffnet um den Teamviewer Host Download
        /// </summary>
        private void startTeamviewer()
        {
            PackageManager pm = this.PackageManager;
            Boolean istInstalliert = false;
            try
            {
                // GetPackageInfo throws when the package is not installed, and the catch below
                // turns that into istInstalliert = false.
                PackageInfo info = pm.GetPackageInfo("com.teamviewer.quicksupport.market", PackageInfoFlags.Activities);
                istInstalliert = true;
            }
            catch
            {
                istInstalliert = false;
            }
            if (istInstalliert)
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Haupt_Programm_Start", ""), ModelLocalize.GetString("F_Haupt_Teamviewer_Start", ""), ModelLocalize.GetString("F_Button_Ja", ""), delegate (object sender, DialogClickEventArgs args)
                {
                    // The intent is limited to the support app's package and started only after
                    // the user answers yes.
                    Intent intent = new Intent();
                    intent.SetPackage("com.teamviewer.quicksupport.market");
                    StartActivity(intent);
                }, ModelLocalize.GetString("F_Button_Nein", ""), delegate (object sender, DialogClickEventArgs args)
                {

                });
            }
            else
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Haupt_Program_nicht_gefunden", ""), ModelLocalize.GetString("F_Haupt_Teamviewer_nicht_gefunden", ""), ModelLocalize.GetString("F_Button_Ja", ""), delegate (object sender, DialogClickEventArgs args)
                {
                    try
                    {
                        // The store link uses the market: scheme. If no app on the device handles
                        // it, ActivityNotFoundException is thrown and the web link to the same
                        // page is opened instead.
                        StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=com.teamviewer.quicksupport.market")));
                    }
                    catch (ActivityNotFoundException ex)
                    {
                        StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=com.teamviewer.quicksupport.market")));
                    }
                }, ModelLocalize.GetString("F_Button_Nein", ""), delegate (object sender, DialogClickEventArgs args)
                {

                });
            }
        }
        private void EventsSetzen()
        {
            // Called once from OnCreate after Init. Each += adds another handler, so a second call
            // would run every action twice.
            imageViewLogo.Click += delegate (object sender, EventArgs e)
            {
                this.showUeber();
            };
            buttonTierinfo.Click += delegate (object sender, EventArgs e)
            {
                // The static tierNr is set to "0" before the screen starts, so TierInfoNeu opens
                // without an animal preselected.
                TierInfoNeu.tierNr = "0";
                StartActivity(typeof(TierInfoNeu));
            };
            buttonBelegen.Click += delegate (object sender, EventArgs e)
            {
                string[] items = { ModelLocalize.GetString("F_Menue_Beschriftung_Belegen_Alle", ""), ModelLocalize.GetString("F_Menue_Beschriftung_Belegen_Zucht", ""), ModelLocalize.GetString("F_Menue_Beschriftung_Belegen_Altsau", "") };
                var dialog = new AlertDialog.Builder(this);
                dialog.SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_Belegen", ""));
                // The position of the tapped item (Which 0, 1 or 2) picks the filter value set on
                // Belegen before that screen starts: all, breeding, or older sows.
                dialog.SetItems(items, (sender2, args) =>
                {
                    switch (args.Which)
                    {
                        case 0:
                            Belegen.Filter = syteVex.Klassen.Settings.Sort_Auswahl_Belegen_Alle;
                            StartActivity(typeof(Belegen));
                            break;
                        case 1:
                            Belegen.Filter = syteVex.Klassen.Settings.Sort_Auswahl_Belegen_Zucht;
                            StartActivity(typeof(Belegen));
                            break;
                        case 2:
                            Belegen.Filter = syteVex.Klassen.Settings.Sort_Auswahl_Belegen_Alt;
                            StartActivity(typeof(Belegen));
                            break;
                    }
                });
                dialog.Show();
            };
            buttonAbferkeln.Click += delegate (object sender, EventArgs e)
            {
                StartActivity(typeof(Abferkeln));
            };
            buttonAbsetzen.Click += delegate (object sender, EventArgs e)
            {
                StartActivity(typeof(Absetzen));
            };
            buttonTK.Click += delegate (object sender, EventArgs e)
            {
                string[] items = { ModelLocalize.GetString("F_Menue_Beschriftung_TK_Einzel", ""), ModelLocalize.GetString("F_Menue_Beschriftung_TK_Liste", "") };
                var dialog = new AlertDialog.Builder(this);
                dialog.SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_TK_Kontrolle", ""));
                // Position 0 opens single entry (TK) and position 1 opens the list (TKListe).
                dialog.SetItems(items, (sender2, args) =>
                {
                    switch (args.Which)
                    {
                        case 0:
                            StartActivity(typeof(TK));
                            break;
                        case 1:
                            StartActivity(typeof(TKListe));
                            break;
                    }
                });
                dialog.Show();
            };
            buttonArzneibuch.Click += delegate (object sender, EventArgs e)
            {
                PackageManager pm = this.PackageManager;
                Boolean istInstalliert = false;
                try
                {
                    // The third item, which starts the other app, is offered only when this
                    // package lookup succeeds.
                    PackageInfo info = pm.GetPackageInfo("ch.qualitas.suissano.ebj", PackageInfoFlags.MatchAll);
                    istInstalliert = true;
                }
                catch
                {
                    istInstalliert = false;
                }
                String[] items;
                if (istInstalliert)
                {
                    items = new String[] { ModelLocalize.GetString("F_Menue_Beschriftung_Arzneibuch_ohne", ""), ModelLocalize.GetString("F_Menue_Beschriftung_Arzneibuch_mit", ""), "EBJ-App starten" };
                }
                else
                {
                    items = new string[] { ModelLocalize.GetString("F_Menue_Beschriftung_Arzneibuch_ohne", ""), ModelLocalize.GetString("F_Menue_Beschriftung_Arzneibuch_mit", "") };
                }
                var dialog = new AlertDialog.Builder(this);
                dialog.SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_Arzneibuch", ""));
                dialog.SetItems(items, (sender2, args) =>
                {
                    switch (args.Which)
                    {
                        // Both of the first two items open ArzneibuchActivity; the static mitident
                        // flag set just before the start tells them apart.
                        case 0:
                            ArzneibuchActivity.mitident = false;
                            StartActivity(typeof(ArzneibuchActivity));
                            break;
                        case 1:
                            ArzneibuchActivity.mitident = true;
                            StartActivity(typeof(ArzneibuchActivity));
                            break;
                        case 2:
                            MessageBox.showMessage(this, ModelLocalize.GetString("F_Haupt_Programm_Start", ""), ModelLocalize.GetString("F_Haupt_EBJ_Start", ""), ModelLocalize.GetString("F_Button_Ja", ""), delegate (object sender3, DialogClickEventArgs args3)
                            {
                                // This opens the store page for that package, not the app itself.
                                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=ch.qualitas.suissano.ebj")));
                            }, ModelLocalize.GetString("F_Button_Nein", ""), delegate (object sender3, DialogClickEventArgs args3)
                            {

                            });
                            break;
                    }
                });
                dialog.Show();
            };
            buttonRauschekontrolle.Click += delegate (object sender, EventArgs e)
            {
                StartActivity(typeof(Rauschekontrolle));
            };
            buttonSau.Click += delegate (object sender, EventArgs e)
            {
                string[] items = { ModelLocalize.GetString("F_Menue_Beschriftung_Sau_bearbeiten_Abgang", ""), ModelLocalize.GetString("F_Menue_Beschriftung_Sau_bearbeiten_Transponder", ""), ModelLocalize.GetString("F_Menue_Beschriftung_Sau_bearbeiten_Einzeltier", ""), ModelLocalize.GetString("F_Menue_Beschriftung_Sau_bearbeiten_Report", "") };
                var dialog = new AlertDialog.Builder(this);
                dialog.SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_Sau_bearbeiten", ""));
                // The four item positions map in order to SauAbgang, SauTransponder, Einzeltier
                // and Report.
                dialog.SetItems(items, (sender2, args) =>
                {
                    switch (args.Which)
                    {
                        case 0:
                            StartActivity(typeof(SauAbgang));
                            break;
                        case 1:
                            StartActivity(typeof(SauTransponder));
                            break;
                        case 2:
                            StartActivity(typeof(Einzeltier));
                            break;
                        case 3:
                            StartActivity(typeof(Report));
                            break;
                    }
                });
                dialog.Show();
            };
            buttonSauKond.Click += delegate (object sender, EventArgs e)
            {
                StartActivity(typeof(Sauenkondition));
            };
            buttonZucht.Click += delegate (object sender, EventArgs e)
            {
                string[] items = { ModelLocalize.GetString("F_Menue_Beschriftung_Zucht_vorab_Test", ""),  ModelLocalize.GetString("F_Menue_Beschriftung_Zucht_regulaer_Test", "") };
                var dialog = new AlertDialog.Builder(this);
                dialog.SetTitle(ModelLocalize.GetString("F_Zucht_Testart", ""));
                dialog.SetItems(items, (sender2, args) =>
                {
                    // Item 0 always opens Zucht_Vorab with testArt "vorab", whatever AnsichtZucht
                    // holds.
                    switch (args.Which)
                    {
                        case 0:
                            if (syteVex.Klassen.Settings.AnsichtZucht == "0")
                            {
                                Zucht_Vorab.testArt = "vorab";
                                StartActivity(typeof(Zucht_Vorab));
                            }
                            else if (syteVex.Klassen.Settings.AnsichtZucht == "1")
                            {
                                Zucht_Vorab.testArt = "vorab";
                                StartActivity(typeof(Zucht_Vorab));
                            }
                            else if (syteVex.Klassen.Settings.AnsichtZucht == "2")
                            {
                                Zucht_Vorab.testArt = "vorab";
                                StartActivity(typeof(Zucht_Vorab));
                            }
                            else if (syteVex.Klassen.Settings.AnsichtZucht == "3")
                            {
                                Zucht_Vorab.testArt = "vorab";
                                StartActivity(typeof(Zucht_Vorab));
                            }
                            else
                            {
                                Zucht_Vorab.testArt = "vorab";
                                StartActivity(typeof(Zucht_Vorab));
                            }
                            break;
                        case 1:
                            // Item 1 picks the screen by AnsichtZucht: "0" opens Zucht_Vorab, "1"
                            // Zucht_VII, "2" Zucht_BZB and "3" Zucht_LPA, and any other value
                            // opens Zucht_BZB. Each gets testArt "regulär".
                            if (syteVex.Klassen.Settings.AnsichtZucht == "0")
                            {
                                Zucht_Vorab.testArt = "regulär";
                                StartActivity(typeof(Zucht_Vorab));
                            }
                            else if (syteVex.Klassen.Settings.AnsichtZucht == "1")
                            {
                                Zucht_VII.testArt = "regulär";
                                StartActivity(typeof(Zucht_VII));
                            }
                            else if (syteVex.Klassen.Settings.AnsichtZucht == "2")
                            {
                                Zucht_BZB.testArt = "regulär";
                                StartActivity(typeof(Zucht_BZB));
                            }
                            else if (syteVex.Klassen.Settings.AnsichtZucht == "3")
                            {
                                Zucht_LPA.testArt = "regulär";
                                StartActivity(typeof(Zucht_LPA));
                            }
                            else
                            {
                                Zucht_BZB.testArt = "regulär";
                                StartActivity(typeof(Zucht_BZB));
                            }
                            break;
                    }
                });
                dialog.Show();
            };
            buttonSetup.Click += delegate (object sender, EventArgs e)
            {
                // Opens the settings tabs; this is the only work screen reachable without farm
                // data.
                StartActivity(typeof(TabBarSettings));
            };
            buttonBeenden.Click += delegate (object sender, EventArgs e)
            {
                // Kills the app's own process at once, with no Finish call and no further
                // lifecycle callbacks.
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
            };
        }
    }
}
