/*
 * Builds the application shell and registers each page type under a string route name, so
 * navigation by those names can create the pages.
 */
using RentaRio.Views;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Views;
using Microsoft.Maui.Controls.Xaml;

namespace RentaRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();

            RegisterRoute("ErrorPage", typeof(ErrorPage));
            // Qualified with Views so this route uses the LoginPage from RentaRio.Views, alongside
            // the common views namespace imported above.
            RegisterRoute("LoginPage", typeof(Views.LoginPage));
            RegisterRoute("AppSettingsPage", typeof(AppSettingsPage));
            RegisterRoute("HomePage", typeof(HomePage));
            RegisterRoute("CofsListPage", typeof(CofsListPage));
            RegisterRoute("BrowseArtVentilsPage", typeof(BrowseArtVentilsPage));
            RegisterRoute("LockCofPage", typeof(LockCofPage));
            RegisterRoute("GetArticlePage", typeof(GetArticlePage));
            RegisterRoute("GetQuPage", typeof(GetQuPage));
            RegisterRoute("BlfItemsPage", typeof(BlfItemsPage));
        }
        
        /// <summary>
        /// Routing.RegisterRoute stores routes in MAUI's static routing table, so these names apply
        /// app-wide rather than to this shell instance alone.
        /// </summary>
        private static void RegisterRoute(string routeName, Type routeType)
        {
            Routing.RegisterRoute(routeName, routeType);
        }
    }
}
