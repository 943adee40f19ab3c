/*
 * Builds the MAUI application by registering the app type, toolkit, audio, UserAppSentry with the
 * app name and two fonts, then adding the service sets. The collection is turned into a provider
 * for the CommunityToolkit Ioc default before the scanner is initialised, and the host builds its
 * own provider on return.
 */
using CommunityToolkit.Maui;
using CommunityToolkit.Mvvm.DependencyInjection;
using SOLRELIO.SOLRELIOFac.Mobile.Common;
using RentaRio.Extensions;
using RentaRio.ViewModels;
using RentaRio.Views;
using Plugin.Maui.Audio;

namespace RentaRio;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .UseMauiCommunityToolkit()
            .AddAudio()
            .UserAppSentry("RentaRio")
            .ConfigureFonts(fonts =>
            {
                // The second argument is the alias that XAML uses to refer to the font file.
                fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
            });

        // Services.
        builder.Services
            .AddSolrelioCommon()
            .AddAppServices()
            .AddMappersCommon()
            .AddMappersLocal();

        // This provider is separate from the one builder.Build creates, so singletons resolved
        // through Ioc.Default are different instances from those the host resolves.
        Ioc.Default.ConfigureServices(builder.Services.BuildServiceProvider());

        ServiceCollectionExtensions.InitializedScannerService();
        
        return builder.Build();
    }
}
