/*
 * Turns a null string into an empty one; other strings pass through unchanged.
 */
namespace SOLRELIO.Sys;

public static class StringExtensions
{
    public static string GetValueOrEmpty(this string? value) => value ?? string.Empty;
}
