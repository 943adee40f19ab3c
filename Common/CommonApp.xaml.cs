/*
 * Code-behind for a XAML resource dictionary; InitializeComponent loads its resources.
 */
namespace SOLRELIO.SOLRELIOFac.Mobile.Common;

public partial class CommonApp : ResourceDictionary
{
    public CommonApp()
    {
        InitializeComponent();
    }
}
