// Stand-in for the Plugin.Maui.Audio package, which NuGet does not serve here: the app calls only
// AddAudio and plays no sound.
namespace Plugin.Maui.Audio;

public static class MauiAppBuilderExtensions
{
    public static MauiAppBuilder AddAudio(this MauiAppBuilder builder) => builder;
}
