namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib;

/// <summary>
/// The application that holds the app's services; behaviours and parts reach them through
/// Application.Current.
/// </summary>
public interface IServicesAware
{
    IServiceProvider Services { get; }
}
