/*
 * Shows a landscape screen with three tabs, each hosting its own ReportContent activity that
 * learns which list it serves from the "tab" intent extra. A LocalActivityManager runs these child
 * activities and restores their saved state from the incoming bundle. The static activeTab picks
 * the tab shown first.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using syteVex.Droid.Klassen;
using syteVex.Model;

namespace syteVex.Droid
{
    [Activity(Label = "Sau bearbeiten", Exported = false, ScreenOrientation = ScreenOrientation.Landscape)]
    public class Report : BaseActivity
    {
        /// <summary>
        /// Tab index read in OnCreate: 0 is Belegt, 1 Abgesetzt, 2 Ferkelführend. Being static, one
        /// value is shared by every instance of this activity.
        /// </summary>
        public static int activeTab = 0;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Report);

            localActivityManager = new LocalActivityManager(this, false);
            // On a first start bundle is null, so the null-conditional passes null and the child
            // activities start without saved state.
            localActivityManager.DispatchCreate(bundle?.GetBundle(LocalActivityStatesKey));

            TabHost host = FindViewById<TabHost>(Resource.Id.tabHost);
            // Tabs whose content is an Intent are started through this manager, so Setup must
            // receive it before any AddTab call.
            host.Setup(localActivityManager);

            TabHost.TabSpec spec = null;
            Intent intent = new Intent();

            intent.SetFlags(ActivityFlags.NewTask);
            intent.PutExtra("tab", "Belegt");
            intent.SetClass(this, typeof(ReportContent));
            spec = host.NewTabSpec("Belegt");
            spec.SetContent(intent);
            spec.SetIndicator(ModelLocalize.GetString("F_SauAuswahl_Einstellungen_belegt", ""));
            host.AddTab(spec);

            spec = null;
            intent = new Intent();
            intent.SetFlags(ActivityFlags.NewTask);
            intent.PutExtra("tab", "Abgesetzt");
            intent.SetClass(this, typeof(ReportContent));
            spec = host.NewTabSpec("Abgesetzt");
            spec.SetContent(intent);
            spec.SetIndicator(ModelLocalize.GetString("F_SauAuswahl_Einstellungen_abgesetzt", ""));
            host.AddTab(spec);

            spec = null;
            intent = new Intent();
            intent.SetFlags(ActivityFlags.NewTask);
            // ReportContent receives the extra "Ferkelfuehrend", while the tab tag below is
            // spelled "Ferkelführend".
            intent.PutExtra("tab", "Ferkelfuehrend");
            intent.SetClass(this, typeof(ReportContent));
            spec = host.NewTabSpec("Ferkelführend");
            spec.SetContent(intent);
            spec.SetIndicator(ModelLocalize.GetString("F_SauAuswahl_Einstellungen_ferkelfuehrend", ""));
            host.AddTab(spec);

            // Set only after all three tabs exist, so activeTab must stay within 0 to 2.
            host.CurrentTab = activeTab;
            Init();
        }

        private void Init()
        {

        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // toolbarSau is used as a position in the menu, and that item is disabled every time
            // the menu is prepared.
            menu.GetItem(toolbarSau).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }

        public override void felderDisablen()
        {

        }

        public override void felderEnablen()
        {

        }

        public override void felderLeeren()
        {

        }

        public override void toolbarSaveClick()
        {

        }
    }
}
