/*
 * Code-behind of the theme resource dictionary; InitializeComponent loads its styles from XAML.
 */
namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib.Theme;

public partial class SolrelioStyle : ResourceDictionary
{
    public SolrelioStyle()
    {
        InitializeComponent();
    }
}
