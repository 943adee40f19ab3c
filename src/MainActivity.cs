/*
 * Android launcher activity that hosts the MAUI app and keeps the native night mode off, both at
 * creation and on every resume. The listed configuration changes are declared as handled by the
 * activity, so rotation, density or UI-mode changes don't recreate it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.App;
using Microsoft.Maui;

namespace RentaRio;

[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density)]
public class MainActivity : MauiAppCompatActivity
{
    protected override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        // Set after base creation so the native views follow the light theme that App also forces.
        AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;
    }

    protected override void OnResume()
    {
        base.OnResume();

        if (IsBatterySaverOn())
        {
            AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;
        }
        else
        {
            AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;
        }
    }

    private bool IsBatterySaverOn()
    {
        // Reads IsPowerSaveMode from the power system service, cast to PowerManager.
        return ((PowerManager)GetSystemService(Context.PowerService)).IsPowerSaveMode;
    }
}
