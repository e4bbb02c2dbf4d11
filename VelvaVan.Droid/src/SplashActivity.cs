/*
 * Launcher activity, shown with the splash theme, that immediately starts MainActivity. NoHistory
 * keeps it out of the back stack, so going back from the main screen does not return to the
 * splash.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Content.PM;


namespace VelvaVan.Droid
{
    [Activity(Label = "@string/app_name",
        Icon = "@drawable/launchIcon",
        Theme = "@style/Theme.Splash",
        MainLauncher = true,
        NoHistory = true,
        ScreenOrientation = ScreenOrientation.Portrait
    )]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            InvokeMainActivity();
        }

        private void InvokeMainActivity()
        {
            var mainIntent = new Intent(this, typeof(MainActivity));
            StartActivity(mainIntent);
        }

    }
}
