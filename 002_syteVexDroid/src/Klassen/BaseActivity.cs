/*
 * Base class for the app's portrait screens: it sets up a camera barcode scanner with its own
 * overlay, builds the shared localized toolbar menu and routes menu choices to other screens. It
 * also checks permissions, sends mail over SMTP and applies the orientation setting. Subclasses
 * supply the field-handling hooks that the Revert and Save menu items call. Screens that host
 * tabbed child activities assign localActivityManager, and the lifecycle overrides pass each event
 * on to it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Graphics;
using Android.Widget;
using System;
using syteVex.Model;
using syteVex.Klassen;
using ZXing.Mobile;

using System.Linq;
using MimeKit;
using MailKit.Net.Smtp;
using System.IO;






namespace syteVex.Droid.Klassen
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Exported = false)]

    public abstract class BaseActivity : Activity
    {
        /// <summary>
        /// Built in OnCreate. Subclasses use it together with mobileBarcodeScanningOptions to run
        /// scans.
        /// </summary>
        public MobileBarcodeScanner scanner;
        public MobileBarcodeScanningOptions mobileBarcodeScanningOptions;
        Button flashButton;
        TextView textViewTopText;
        TextView textViewBottomText;
        View zxingOverlay;
        /// <summary>
        /// Hooks each screen must implement. In the shown code, OnOptionsItemSelected calls
        /// felderLeeren for Revert and toolbarSaveClick for Save.
        /// </summary>
        public abstract void felderEnablen();
        public abstract void felderDisablen();
        public abstract void felderLeeren();
        public abstract void toolbarSaveClick();
        /// <summary>
        /// Plain int values; the menu switch matches on Resource.Id values instead. setOrientation
        /// casts toolbarExit and toolbarEinstellung to ScreenOrientation, so changing those two
        /// values changes the orientation it requests.
        /// </summary>
        public const int toolbarRevert = 0;
        public const int toolbarSave = 1;
        public const int toolbarTierInfo = 2;
        public const int toolbarBelegen = 3;
        public const int toolbarAbferkeln = 4;
        public const int toolbarAbsetzen = 5;
        public const int toolbarTK = 6;
        public const int toolbarArznei = 7;
        public const int toolbarRausche = 8;
        public const int toolbarSau = 9;
        public const int toolbarZucht = 10;
        public const int toolbarEinstellung = 11;
        public const int toolbarExit = 12;
        /// <summary>
        /// A screen that shows activities in tabs keeps their manager here; the lifecycle below is
        /// handed on to it, and its tabs' saved state is kept under this key.
        /// </summary>
        protected const string LocalActivityStatesKey = "android:states";
        /// <summary>
        /// Stays null unless a subclass assigns it, so every forward below uses ?. and does nothing
        /// on screens without tabs.
        /// </summary>
        protected LocalActivityManager localActivityManager;

        protected override void OnResume()
        {
            // The base call runs first, then the hosted activities are resumed.
            base.OnResume();
            localActivityManager?.DispatchResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
            // IsFinishing tells the hosted activities whether this pause is part of the screen
            // closing for good.
            localActivityManager?.DispatchPause(IsFinishing);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // SaveInstanceState on the manager may yield null, and a null manager does too. The
            // bundle is only written when there is state to keep.
            Bundle states = localActivityManager?.SaveInstanceState();
            if (states != null)
                outState.PutBundle(LocalActivityStatesKey, states);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The hosted activities are destroyed after this screen's own teardown, passing on
            // whether it is finishing.
            localActivityManager?.DispatchDestroy(IsFinishing);
        }

        protected override void OnCreate(Bundle bundle)
        {
            // Window features have to be requested before base.OnCreate and before any content is
            // set. Moving this line later would make the call fail.
            RequestWindowFeature(WindowFeatures.ActionBar);
            base.OnCreate(bundle);
            if (ContextCompat.CheckSelfPermission
                (this, Android.Manifest.Permission.Camera) != Permission.Granted)
            {
                // The request is asynchronous and its result is not waited for, so the scanner
                // below is set up whether or not camera access has been granted yet. Request code
                // 1 is the same one checkPermission uses.
                ActivityCompat.RequestPermissions(this, new[] { Android.Manifest.Permission.Camera }, 1);
            }
            MobileBarcodeScanner.Initialize(Application);
            mobileBarcodeScanningOptions = new MobileBarcodeScanningOptions();
            scanner = new MobileBarcodeScanner();
            // With a custom overlay the scanner shows the view inflated below in place of its
            // default screen. CustomOverlay is assigned once that view is fully wired up.
            scanner.UseCustomOverlay = true;

            zxingOverlay = LayoutInflater.FromContext(this)
                .Inflate(Resource.Layout.zxingOverlay, null);

            textViewTopText = (TextView)zxingOverlay.FindViewById(Resource.Id.textViewTopText);
            textViewTopText.Text = ModelLocalize.GetString("S_Sanner_TopText", "");

            textViewBottomText = (TextView)zxingOverlay.FindViewById(Resource.Id.textViewBottomText);
            textViewBottomText.Text = ModelLocalize.GetString("S_Sanner_BottomText", "");

            flashButton = (Button)zxingOverlay.FindViewById(Resource.Id.flashButton);
            flashButton.Text = ModelLocalize.GetString("S_Sanner_FlashButtonTextAn", "");

            // Torch state is not read back; the button's label alone tracks it. Starting from the
            // "An" label, a tap toggles the torch and switches to the "Aus" label, and the next
            // tap switches back. Any label that does not equal the "An" text counts as "Aus".
            flashButton.Click += (sender2, e2) =>
            {
                scanner.ToggleTorch();
                if (flashButton.Text == ModelLocalize.GetString("S_Sanner_FlashButtonTextAn", ""))
                {
                    flashButton.Text = ModelLocalize.GetString("S_Sanner_FlashButtonTextAus", "");
                }
                else
                {
                    flashButton.Text = ModelLocalize.GetString("S_Sanner_FlashButtonTextAn", "");
                }
            };
            scanner.CustomOverlay = zxingOverlay;
            // TryHarder asks the decoder to spend more effort per frame, and AutoRotate lets codes
            // be read in either orientation.
            mobileBarcodeScanningOptions.AutoRotate = true;
            mobileBarcodeScanningOptions.TryHarder = true;


        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Menu titles are replaced with localized strings after inflation. Each FindItem
            // expects that id to exist in toolbar_menu, or SetTitle is called on null.
            MenuInflater.Inflate(Resource.Menu.toolbar_menu, menu);
            menu.FindItem(Resource.Id.toolbarTierInfo).SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_Tierinformationen", ""));
            menu.FindItem(Resource.Id.toolbarBelegen).SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_Belegen", ""));
            menu.FindItem(Resource.Id.toolbarAbferkeln).SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_Abferkeln", ""));
            menu.FindItem(Resource.Id.toolbarAbsetzen).SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_Absetzen", ""));
            menu.FindItem(Resource.Id.toolbarTK).SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_TK_Kontrolle", ""));
            menu.FindItem(Resource.Id.toolbarEinstellung).SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_Einstellungen", ""));
            menu.FindItem(Resource.Id.toolbarArznei).SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_Arzneibuch", ""));
            menu.FindItem(Resource.Id.toolbarRausche).SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_Rauschekontrolle", ""));
            menu.FindItem(Resource.Id.toolbarSau).SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_Sau_bearbeiten", ""));
            menu.FindItem(Resource.Id.toolbarExit).SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_Beenden", ""));
            menu.FindItem(Resource.Id.toolbarZucht).SetTitle(ModelLocalize.GetString("F_Menue_Beschriftung_Zucht", ""));
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Cases switch on the menu resource ids, not on the int constants declared above.
            switch (item.ItemId)
            {
                case Resource.Id.toolbarRevert:
                    felderLeeren();
                    break;
                case Resource.Id.toolbarSave:
                    toolbarSaveClick();
                    break;
                case Resource.Id.toolbarTierInfo:
                    // TierInfoNeu reads its animal number from this static field, so it is set
                    // before the screen starts.
                    TierInfoNeu.tierNr = "0";
                    StartActivity(typeof(TierInfoNeu));
                    // Navigation items start the target screen and then finish this one, so moving
                    // between screens does not pile them up on the back stack.
                    Finish();
                    break;
                case Resource.Id.toolbarBelegen:
                    StartActivity(typeof(Belegen));
                    Finish();
                    break;
                case Resource.Id.toolbarAbferkeln:
                    StartActivity(typeof(Abferkeln));
                    Finish();
                    break;
                case Resource.Id.toolbarAbsetzen:
                    StartActivity(typeof(Absetzen));
                    Finish();
                    break;
                case Resource.Id.toolbarTK:
                    StartActivity(typeof(TK));
                    Finish();
                    break;
                case Resource.Id.toolbarArznei:
                    StartActivity(typeof(Arzneibuch));
                    Finish();
                    break;
                case Resource.Id.toolbarRausche:
                    StartActivity(typeof(Rauschekontrolle));
                    Finish();
                    break;
                case Resource.Id.toolbarSau:
                    // Sau and Zucht only show a toast and leave the screen open.
                    Toast.MakeText(this, "Sau selected", ToastLength.Short).Show();
                    break;
                case Resource.Id.toolbarZucht:
                    Toast.MakeText(this, "Zucht selected", ToastLength.Short).Show();
                    break;
                case Resource.Id.toolbarEinstellung:
                    StartActivity(typeof(TabBarSettings));
                    Finish();
                    break;
                case Resource.Id.toolbarExit:
                    Finish();
                    break;
            }
            // The base result is returned for every item, handled or not.
            return base.OnOptionsItemSelected(item);
        }

        //Methode zum Prüfen der Berechtigungen
        public void checkPermission()
        {
            // Nothing happens when all four permissions are granted. If any one is missing, all
            // four are requested together.
            if (ContextCompat.CheckSelfPermission
              (this, Android.Manifest.Permission.ReadPhoneState) == Permission.Granted
               && ContextCompat.CheckSelfPermission
              (this, Android.Manifest.Permission.ReadExternalStorage) == Permission.Granted
               && ContextCompat.CheckSelfPermission
              (this, Android.Manifest.Permission.WriteExternalStorage) == Permission.Granted
               && ContextCompat.CheckSelfPermission
              (this, Android.Manifest.Permission.Camera) == Permission.Granted)
            {

            }
            else
            {
                ActivityCompat.RequestPermissions
                  (this, new[] { Android.Manifest.Permission.ReadPhoneState, Android.Manifest.Permission.Camera, Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage }, 1);
            }
        }

        public void buttonInfo_Clicked(AutoCompleteTextView tierNr, Spinner tierArt)
        {
            // Blank or whitespace-only input is ignored. Otherwise the untrimmed text is passed
            // on, together with the spinner position as the selection code.
            if (tierNr.Text.Trim() != "")
            {
                TierInfoNeu.tierNr = tierNr.Text;
                TierInfoNeu.selectionCodeArt = tierArt.SelectedItemPosition;
                // Unlike the menu navigation, this screen stays open underneath the info screen.
                StartActivity(typeof(TierInfoNeu));
            }
        }

        /// <summary>
        /// Static and synchronous, so it blocks until the message is sent or an exception is
        /// thrown. Exceptions from connecting, authenticating, sending or opening an attachment are
        /// not caught here.
        /// </summary>
        public static void emailSenden(string adresse, string betreff, string nachricht, string[] attachments = null, bool isHTML = false)
        {
            MimeMessage m = new MimeMessage();
            m.From.Add(new MailboxAddress("valteDor", "noreply@mail.example"));

            // The recipient's display name is built from the current business number and name in
            // Settings.
            m.To.Add(new MailboxAddress("Betrieb " + Settings.Btr_Nr + " " + Settings.Btr_Name, adresse));

            m.Bcc.Add(new MailboxAddress("Max Mustermann", "support@mail.example"));

            m.Subject = betreff;

            var tp = new TextPart(isHTML ? "html" : "plain") { Text = nachricht };

            // A "mixed" multipart holds the text body first and then one part per attachment path,
            // in array order.
            var multipart = new Multipart("mixed");
            multipart.Add(tp);

            // Both null and an empty array mean the message has just the text part.
            if (attachments != null && attachments.Count() > 0)
            {
                foreach (string attachment in attachments)
                {
                    // Each path is opened for reading and sent Base64-encoded, named after the
                    // file part of the path. A missing file throws here, before anything is sent.
                    MimePart attm = new MimePart()
                    {
                        Content = new MimeContent(File.OpenRead(attachment), ContentEncoding.Default),
                        ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                        ContentTransferEncoding = ContentEncoding.Base64,
                        FileName = Path.GetFileName(attachment)
                    };
                    multipart.Add(attm);
                }
            }

            m.Body = multipart;
            using (SmtpClient client = new SmtpClient())
            {
                // Connects on port 587 and upgrades the connection with STARTTLS before
                // authenticating.
                client.Connect("smtp.mail.example", 587, MailKit.Security.SecureSocketOptions.StartTls);

                client.Authenticate("SMTP_USER_PLACEHOLDER", "SMTP_PASSWORD_PLACEHOLDER");

                client.Send(m);
                // Passing true sends QUIT before closing. The using block then disposes the client
                // even if Send throws.
                client.Disconnect(true);
            }

        }

        public void setOrientation()
        {
            // Maps the stored orientation text to a requested orientation. Any unrecognised value
            // falls back to the same setting as "Hochformat".
            switch (Settings.AusrichtungZucht)
            {
                case "Hochformat":
                    RequestedOrientation = (ScreenOrientation)toolbarExit;
                    break;
                case "Querformat":
                    RequestedOrientation = (ScreenOrientation)toolbarEinstellung;
                    break;
                case "Hochformat gespiegelt":
                    RequestedOrientation = ScreenOrientation.ReversePortrait;
                    break;
                case "Querformat gespiegelt":
                    RequestedOrientation = ScreenOrientation.ReverseLandscape;
                    break;
                default:
                    RequestedOrientation = (ScreenOrientation)toolbarExit;
                    break;
            }
        }


    }
}
