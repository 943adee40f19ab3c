/*
 * A page that builds its XAML layout in its constructor and is tagged with BlfItemsViewModel.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Attributes;
using RentaRio.ViewModels;

namespace RentaRio.Views
{
	[ViewModel(typeof(BlfItemsViewModel))]
	public partial class BlfItemsPage : ContentPage
	{
		public BlfItemsPage()
		{
			InitializeComponent();
		}
	}
}
