/*
 * Code-behind for a XAML content page, marked with a ViewModel attribute naming
 * GetArticleViewModel.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Attributes;

namespace RentaRio.Views;

[ViewModel(typeof(RentaRio.ViewModels.GetArticleViewModel))]
public partial class GetArticlePage : ContentPage
{
	public GetArticlePage()
	{
		// Loads the controls declared in the page's XAML markup.
		InitializeComponent();
	}
}
