/*
 * Builds a portrait-only screen with two tabs. Each tab hosts ArzneibuchActivity inside a
 * LocalActivityManager: the first tab gets the extra mitIdent set to true and the second gets it
 * set to false. The manager restores the embedded activities from the saved bundle when one
 * exists. The toolbar item at toolbarArznei is disabled on this screen, and the base-class field
 * hooks are overridden as empty.
 */
using Android.App;
using Android.OS;
using Android.SE.Omapi;
using Android.Views;
using Android.Widget;
using syteVex.Droid.Klassen;
using syteVex.Model;
using System.Text;

namespace syteVex.Droid
{
    [Activity(Label = "Arzneibuch", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,  Exported = false)]

    public class Arzneibuch : BaseActivity
    {
              
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);


            SetContentView(Resource.Layout.Arzneibuch);
            Title = ModelLocalize.GetString("F_Arzneibuch_Titel", "");

            localActivityManager = new LocalActivityManager(this, false);
            // On first start bundle is null, so the null-conditional passes null and the embedded
            // activities start fresh. This has to come before tabHost.Setup, which receives the
            // manager.
            localActivityManager.DispatchCreate(bundle?.GetBundle(LocalActivityStatesKey));

            TabHost tabHost = FindViewById<TabHost>(Resource.Id.tabHost1);
            tabHost.Setup(localActivityManager);

            TabHost.TabSpec tabSpec = null;
            var intent = new Android.Content.Intent();
            // The two tabs differ only in the mitIdent extra, which ArzneibuchActivity reads to
            // decide which variant it shows.
            intent.SetFlags(Android.Content.ActivityFlags.NewTask);
            intent.SetClass(this, typeof(ArzneibuchActivity));
            intent.PutExtra("mitIdent", true);

            tabSpec = tabHost.NewTabSpec("mit Ident");

            tabSpec.SetContent(intent);
            tabSpec.SetIndicator("mit Ident");
            tabHost.AddTab(tabSpec);


            tabSpec = null;
            intent = new Android.Content.Intent();
            intent.SetFlags(Android.Content.ActivityFlags.NewTask);
            intent.SetClass(this, typeof(ArzneibuchActivity));
            intent.PutExtra("mitIdent", false);

            tabSpec = tabHost.NewTabSpec("ohne Ident");

            tabSpec.SetContent(intent);
            tabSpec.SetIndicator("ohne Ident");
            tabHost.AddTab(tabSpec);


        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {

            // The item at index toolbarArznei is switched off each time the menu is prepared, so
            // it stays unavailable on this screen.
            menu.GetItem(toolbarArznei).SetEnabled(false);
            


            return base.OnPrepareOptionsMenu(menu);
        }




        /// <summary>
        /// The base class calls these hooks; here they do nothing because this screen has no input
        /// fields of its own.
        /// </summary>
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
