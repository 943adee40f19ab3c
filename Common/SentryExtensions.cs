// Stand-in for the crash-report service (Sentry): not rebuilt here; it reports nothing and
// returns the builder unchanged.
namespace SOLRELIO.SOLRELIOFac.Mobile.Common;

public static class SentryExtensions
{
    public static MauiAppBuilder UserAppSentry(this MauiAppBuilder builder, string appName) => builder;
}
