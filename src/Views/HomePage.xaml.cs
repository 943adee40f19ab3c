/*
 * Home page, tagged with HomeViewModel, whose constructor builds its XAML-declared content.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Attributes;
using RentaRio.ViewModels;

namespace RentaRio.Views;

[ViewModel(typeof(HomeViewModel))]
public partial class HomePage : ContentPage
{
  public HomePage()
  {
    InitializeComponent();
  }
}
