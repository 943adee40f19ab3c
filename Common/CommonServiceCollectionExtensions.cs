/*
 * Registers the shared services in the dependency container. Settings, user context, navigation
 * and dialogs are singletons, and the settings view model is transient. A Mapster mapper is built
 * over the global configuration.
 */
using Mapster;
using MapsterMapper;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Models;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;
using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common;

public static class CommonServiceCollectionExtensions
{
    public static IServiceCollection AddSolrelioCommon(this IServiceCollection services)
    {
        // The settings are read from disk once, when first resolved; every consumer then shares
        // and edits that one instance.
        services.AddSingleton(_ => AppSettings.Load());
        services.AddSingleton<IMyAppContext, MyAppContext>();
        services.AddSingleton<INavigationService, NavigationService>();
        services.AddSingleton<IPageDialogService, PageDialogService>();
        // Transient, so each resolution builds a new view model that copies the values saved at
        // that moment.
        services.AddTransient<AppSettingsViewModel>();
        return services;
    }

    public static IServiceCollection AddMappersCommon(this IServiceCollection services)
    {
        // The mapper uses TypeAdapterConfig.GlobalSettings, so any mapping configured there
        // applies to it.
        services.AddSingleton<IMapper>(new Mapper(TypeAdapterConfig.GlobalSettings));
        return services;
    }
}
