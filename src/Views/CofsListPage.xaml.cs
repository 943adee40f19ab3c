/*
 * Code-behind page, marked through its ViewModel attribute with CofsListViewModel.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Attributes;

using RentaRio.ViewModels;

namespace RentaRio.Views;

[ViewModel(typeof(CofsListViewModel))]
public partial class CofsListPage : ContentPage
{
	public CofsListPage()
	{
		// Loads the page's XAML markup into this instance.
		this.InitializeComponent();
	}
}
