/*
 * The ViewModel attribute names BrowseArtVentilsViewModel; the constructor only loads the XAML.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Attributes;
using RentaRio.ViewModels;

namespace RentaRio.Views;

[ViewModel(typeof(BrowseArtVentilsViewModel))]
public partial class BrowseArtVentilsPage : ContentPage
{
	public BrowseArtVentilsPage()
	{
		InitializeComponent();
	}
}
