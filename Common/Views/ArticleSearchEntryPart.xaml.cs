/*
 * Code-behind of a reusable XAML view built only from its markup.
 */
namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Views;

public partial class ArticleSearchEntryPart : ContentView
{
    public ArticleSearchEntryPart()
    {
        InitializeComponent();
    }
}
