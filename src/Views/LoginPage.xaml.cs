/*
 * The ViewModel attribute names LoginViewModel; the constructor only loads the XAML.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Attributes;
using RentaRio.ViewModels;

namespace RentaRio.Views;

[ViewModel(typeof(LoginViewModel))]
public partial class LoginPage : ContentPage
{
	public LoginPage()
	{
		InitializeComponent();
	}
}
