/*
 * Acts as the launcher entry point and immediately opens MainActivity. NoHistory keeps this splash
 * off the back stack.
 */
using Android.App;
using Android.OS;

namespace syteVex.Droid
{
	[Activity(Theme="@style/Theme.Splash", 
		MainLauncher = true, 
		NoHistory = true, 
		Exported = true, 
		ScreenOrientation=Android.Content.PM.ScreenOrientation.Portrait)]
	public class SplashActivity : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate(bundle);
			StartActivity(typeof(MainActivity));
		}
	}
}
