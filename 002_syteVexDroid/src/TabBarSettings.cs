/*
 * Shows three tabs that run WebLogin, Setting and Settings_Zucht as embedded activities through a
 * LocalActivityManager. Their labels come from ModelLocalize and their icons from drawables. No
 * current tab is set, so the WebLogin tab, added first, opens. The options menu hides the revert
 * and save items and disables the settings item.
 */
using System.Data;

using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;

using syteVex.Droid.Klassen;
using syteVex.Model;

namespace syteVex.Droid
{
	[Activity(Label = "Einstellung", Exported = false, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class TabBarSettings : BaseActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			//Create your application here

			SetContentView(Resource.Layout.tab_bars_1);

			#region LocalActivityManager

			localActivityManager = new LocalActivityManager(this, false);
			// Restores the embedded activities' state saved under LocalActivityStatesKey. Without
			// a saved bundle, null is passed and they start fresh.
			localActivityManager.DispatchCreate(savedInstanceState?.GetBundle(LocalActivityStatesKey));

			#endregion

			#region TabHost

			var tabHost = FindViewById<TabHost>(Resource.Id.tabHost);
			// This must come before AddTab, because tabs whose content is an Intent need the
			// activity manager and TabHost throws without it.
			tabHost.Setup(localActivityManager);

			TabHost.TabSpec tabSpec = null;

			Intent intent = new Intent();
			intent.SetFlags(ActivityFlags.NewTask);
			intent.SetClass(this, typeof(WebLogin));

			tabSpec = tabHost.NewTabSpec("Zugangsdaten");
			tabSpec.SetContent(intent);
			tabSpec.SetIndicator(ModelLocalize.GetString("F_Menu_Einstellung_Zugangsdaten"), Resources.GetDrawable(Resource.Drawable.Account));
			tabHost.AddTab(tabSpec);

			tabSpec = null;

			intent = new Intent();
			intent.SetFlags(ActivityFlags.NewTask);
			// Tab order sets the index: here Setting is index 1, unlike in Setup where it is index
			// 0, so Setup's tab constants do not apply to this host.
			intent.SetClass(this, typeof(Setting));

			tabSpec = tabHost.NewTabSpec("Allgemein");
			tabSpec.SetContent(intent);
			tabSpec.SetIndicator(ModelLocalize.GetString("F_Menu_Einstellung_Allgemein"), Resources.GetDrawable(Resource.Drawable.Settings));
			tabHost.AddTab(tabSpec);

			tabSpec = null;

			intent = new Intent();
			intent.SetFlags(ActivityFlags.NewTask);
			intent.SetClass(this, typeof(Settings_Zucht));

			tabSpec = tabHost.NewTabSpec("Zucht");
			tabSpec.SetContent(intent);
			tabSpec.SetIndicator(ModelLocalize.GetString("F_Menu_Einstellung_Zucht"), Resources.GetDrawable(Resource.Drawable.zuchticon));
			tabHost.AddTab(tabSpec);

			#endregion
		}

        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

		public override bool OnPrepareOptionsMenu(Android.Views.IMenu menu)
		{
            menu.GetItem(toolbarRevert).SetVisible(false);
            menu.GetItem(toolbarSave).SetVisible(false);
			menu.GetItem(toolbarEinstellung).SetEnabled(false);
			return base.OnPrepareOptionsMenu(menu);
		}

		public override void felderDisablen() { }
		public override void felderEnablen() { }
		public override void felderLeeren() { }
		public override void toolbarSaveClick() { }
    }
}
