/*
 * Shows two tabs that run WurfInfo and Kommentare as embedded activities. The title uses the
 * number a caller stores in the static sTierNr before starting this activity.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

using syteVex.Droid.Klassen;
using syteVex.Model;

namespace syteVex.Droid
{
	[Activity (Label = "TabBarWurfInfo", Exported= false, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public class TabBarWurfInfo : BaseActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Create your application here
			SetContentView (Resource.Layout.tab_bars_wurfinfo);

			// sTitel is a field initializer, so it is already set even though it is declared
			// below. With sTierNr = "12" the title reads "WurfInfo SauNr 12"; with no number it
			// ends in "SauNr ".
			Title = sTitel + " SauNr " + sTierNr;

			localActivityManager = new LocalActivityManager(this, false);
			// Null when there is no saved state, which starts the embedded activities fresh.
			localActivityManager.DispatchCreate(bundle?.GetBundle(LocalActivityStatesKey));

			var tabHost = FindViewById<TabHost> (Resource.Id.tabHost);
			tabHost.Setup (localActivityManager);

			TabHost.TabSpec tabSpec = null;

			Intent intent = new Intent ();
			intent.SetFlags(ActivityFlags.NewTask);
			intent.SetClass (this, typeof(WurfInfo));

			tabSpec = tabHost.NewTabSpec ("Wurf Info");
			tabSpec.SetContent(intent);
            tabSpec.SetIndicator(ModelLocalize.GetString("F_Tierinfo_Wurfdaten_TabWurfInfo"), Resources.GetDrawable(Resource.Drawable.Settings));
			tabHost.AddTab(tabSpec);

			tabSpec = null;

			intent = new Intent ();
			intent.SetFlags(ActivityFlags.NewTask);
			intent.SetClass (this, typeof(Kommentare));

			tabSpec = tabHost.NewTabSpec("Kommentare");
			tabSpec.SetContent(intent);
            tabSpec.SetIndicator(ModelLocalize.GetString("F_Tierinfo_WurfdatenTabKommentare"), Resources.GetDrawable(Resource.Drawable.zuchticon));
			tabHost.AddTab(tabSpec);
		}
		public override bool OnPrepareOptionsMenu(Android.Views.IMenu menu)
		{
            // Save is hidden and the TierInfo item disabled on every menu preparation, before the
            // base class prepares the menu.
            menu.GetItem(toolbarSave).SetVisible(false);
			menu.GetItem(toolbarTierInfo).SetEnabled(false);
			return base.OnPrepareOptionsMenu(menu);
		}
		public override void felderDisablen() { }
		public override void felderEnablen() { }
		public override void felderLeeren() { }
		public override void toolbarSaveClick() { }

        private string sTitel = "WurfInfo";
		/// <summary>
		/// Static, so the value outlives this activity and stays until overwritten. An unchanged
		/// default leaves the title number empty.
		/// </summary>
		public static string sTierNr = "";

	}
}
