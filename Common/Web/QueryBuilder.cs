/*
 * Percent-encodes a value so it can go into a URL path segment or query.
 */
namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Web;

public static class QueryBuilder
{
    public static string UrlEncode(string value) => Uri.EscapeDataString(value);
}
