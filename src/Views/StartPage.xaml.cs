/*
 * The ViewModel attribute names StartViewModel; the constructor only loads the XAML.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Attributes;
using RentaRio.ViewModels;

namespace RentaRio.Views;

[ViewModel(typeof(StartViewModel))]
public partial class StartPage : ContentPage
{
	public StartPage()
	{
		InitializeComponent();
	}
}
