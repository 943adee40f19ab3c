// Stand-in for the CommunityToolkit.Maui package, which NuGet does not serve here: the app calls
// only UseMauiCommunityToolkit, and uses none of the toolkit's views or behaviours.
namespace CommunityToolkit.Maui;

public static class AppBuilderExtensions
{
    public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
}
