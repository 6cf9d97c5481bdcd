/*
 * Shows a two-tab screen whose tabs run the Setting and WebLogin activities inside this activity
 * through a LocalActivityManager. The static activeTab chooses which tab opens, and the two
 * constants name its valid indices.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

using syteVex.Droid.Klassen;

namespace syteVex.Droid
{
	/// <summary>
	/// Tabs Einstellungen & Web
	/// </summary>
	[Activity (Label = "Setup", Exported= false, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class Setup : BaseActivity
	{
		public const int EINSTELLUNGEN = 0;
		public const int WEB = 1;

		/// <summary>
		/// Static, so a caller can set it before starting this activity. It defaults to 0, the
		/// first tab, and is read here only in OnCreate.
		/// </summary>
		public static int activeTab;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.tab_bars_2);

			#region LocalActivityManager

			localActivityManager = new LocalActivityManager(this, false);
			localActivityManager.DispatchCreate(bundle?.GetBundle(LocalActivityStatesKey));

			#endregion

			#region TabHost

			var tabHost = FindViewById<TabHost> (Resource.Id.tabHost);
			tabHost.Setup (localActivityManager);

			TabHost.TabSpec tabSpec = null;

			Intent intent = new Intent ();
			intent.SetFlags(ActivityFlags.NewTask);
			intent.SetClass(this, typeof(Setting));

			tabSpec = tabHost.NewTabSpec ("Einstellungen");
			tabSpec.SetContent(intent);
			tabSpec.SetIndicator("Einstellungen");
			tabHost.AddTab(tabSpec);

			tabSpec = null;

			intent = new Intent ();
			intent.SetFlags(ActivityFlags.NewTask);
			intent.SetClass(this, typeof(WebLogin));

			tabSpec = tabHost.NewTabSpec("Web");
			tabSpec.SetContent(intent);
			tabSpec.SetIndicator("Web");
			tabHost.AddTab(tabSpec);

			// This is set after both AddTab calls because TabHost ignores an index beyond the tabs
			// added so far. Setting activeTab = WEB (1) any earlier would leave the first tab
			// showing.
			tabHost.CurrentTab = activeTab;

			#endregion

			Init ();
		}

		public override bool OnPrepareOptionsMenu(Android.Views.IMenu menu)
		{
			menu.GetItem(toolbarEinstellung).SetEnabled(false);
			return base.OnPrepareOptionsMenu(menu);
		}

		private void Init()
		{
		}

		/// <summary>
		/// Empty overrides: this screen has no input fields or save action of its own.
		/// </summary>
		public override void felderDisablen() { }
		public override void felderEnablen() { }
		public override void felderLeeren() { }
		public override void toolbarSaveClick() { }
	}
}
