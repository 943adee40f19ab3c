/*
 * Registers the app's services and view models and its one Mapster mapping. Proxy and
 * ScannerService are singletons shared by every view model; each view model resolve gives a new
 * instance.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using Mapster;
using RentaRio.Dtos;
using RentaRio.Models;
using RentaRio.ViewModels;
using Scanner;
using SOLRELIO.SOLRELIOFac.Mobile.Common;

namespace RentaRio.Extensions;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddAppServices(this IServiceCollection services)
    {
        // Registered as Proxy, which lets the view models cast IProxy back to Proxy.
        services.AddSingleton<IProxy, Proxy>();
        services.AddSingleton<IScannerService, ScannerService>();
        services.AddTransient<StartViewModel>();
        services.AddTransient<LoginViewModel>();
        services.AddTransient<HomeViewModel>();
        services.AddTransient<CofsListViewModel>();
        services.AddTransient<LockCofViewModel>();
        services.AddTransient<GetArticleViewModel>();
        services.AddTransient<BrowseArtVentilsViewModel>();
        services.AddTransient<GetQuViewModel>();
        services.AddTransient<BlfItemsViewModel>();
        return services;
    }

    public static IServiceCollection AddMappersLocal(this IServiceCollection services)
    {
        TypeAdapterConfig.GlobalSettings.NewConfig<CofItemInfoDto, CofItemInfo>();
        return services;
    }

    /// <summary>
    /// Works only once Ioc.Default has been given a provider holding the AddAppServices
    /// registrations.
    /// </summary>
    public static void InitializedScannerService() => Ioc.Default.GetRequiredService<IScannerService>().Init();
}
