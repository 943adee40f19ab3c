/*
 * Stores the service provider handed in at startup, forces the light theme, and opens every window
 * on a newly created AppShell.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib;
using Microsoft.Maui.Controls.Xaml;

namespace RentaRio;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class App : IServicesAware
{
    public IServiceProvider Services { get; private set; }

    public App(IServiceProvider serviceProvider)
    {
        InitializeComponent();

        this.Services = serviceProvider;
        Current!.UserAppTheme = AppTheme.Light;
    }

    protected override Window CreateWindow(IActivationState? activationState)
    {
        return new Window(new AppShell());
    }
}
