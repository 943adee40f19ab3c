/*
 * Settings page. Its ViewModel attribute names the type that LinkViewModelBehavior resolves as the
 * BindingContext.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Attributes;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Views;

[ViewModel(typeof(AppSettingsViewModel))]
public partial class AppSettingsPage : ContentPage
{
    public AppSettingsPage()
    {
        InitializeComponent();
    }
}
