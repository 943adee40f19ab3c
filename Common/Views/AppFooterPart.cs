/*
 * A footer view that shows the signed-in user's name and the dossier, joined by ' - '.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.Models;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Views;

/// <summary>
/// Who is signed in, on which dossier.
/// </summary>
public class AppFooterPart : ContentView
{
    public AppFooterPart()
    {
        // The application must implement IServicesAware. The text is built once here, so a later
        // sign-in or settings change does not update an existing footer.
        var services = ((IServicesAware)Application.Current!).Services;
        Content = new Label
        {
            Text = $"{services.GetRequiredService<IMyAppContext>().UserName} - {services.GetRequiredService<AppSettings>().DossierName}",
            FontSize = 12,
            HorizontalOptions = LayoutOptions.Center
        };
    }
}
