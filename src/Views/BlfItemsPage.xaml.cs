using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Attributes;

using SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib.Behaviors; // pour TextChangedBehavior et LinkViewModelBehavior
using RentaRio.ViewModels;
using Microsoft.Maui.Controls;

using RentaRio.Properties;

namespace RentaRio.Views
{
	[ViewModel(typeof(BlfItemsViewModel))]
	public partial class BlfItemsPage : ContentPage
	{
		public BlfItemsPage()
		{
			// InitializeComponent builds the XAML tree, search bar and page behaviors; without it
			// the page stays empty.
			InitializeComponent();
		}
	}
}
