/*
 * Code-behind for a XAML page, tagged with an attribute naming LockCofViewModel.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Attributes;
using RentaRio.ViewModels;


namespace RentaRio.Views;

[ViewModel(typeof(LockCofViewModel))]
public partial class LockCofPage : ContentPage
{
	public LockCofPage()
	{
		// Builds the controls declared in the page's XAML markup.
		InitializeComponent();
	}

}
