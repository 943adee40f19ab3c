/*
 * A XAML content page linked to GetQuViewModel by an attribute.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Attributes;
using RentaRio.ViewModels;

namespace RentaRio.Views;

[ViewModel(typeof(GetQuViewModel))]
public partial class GetQuPage : ContentPage
{
	public GetQuPage()
	{
		// Builds the controls declared in the page's XAML markup.
		InitializeComponent();
	}
}
