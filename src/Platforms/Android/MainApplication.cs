/*
 * The Android application class; its only work is building the app through
 * MauiProgram.CreateMauiApp.
 */
using Android.App;
using Android.Runtime;

namespace RentaRio;

[Application]
public class MainApplication(IntPtr handle, JniHandleOwnership ownership) : MauiApplication(handle, ownership)
{
    protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
}
