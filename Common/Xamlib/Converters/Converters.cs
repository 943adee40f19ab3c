using System.Globalization;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib.Converters;

public class NotConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => !(bool)value!;

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => !(bool)value!;
}

/// <summary>
/// A quantity with no trailing zeros: 12.500 shows as 12.5, 3.000 as 3.
/// </summary>
public class QuFormatter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        (value as decimal?)?.ToString("0.#####", culture);

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}

/// <summary>
/// Binds a decimal? to an Entry: either separator is read, and text that is no number gives null.
/// </summary>
public class NumberBinder : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        (value as decimal?)?.ToString(CultureInfo.InvariantCulture);

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        decimal.TryParse((value as string)?.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out var number) ? number : null;
}

/// <summary>
/// The parameter names two colours, 'IfTrue|IfFalse'.
/// </summary>
public class BoolToColorConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        Color.Parse(((string)parameter!).Split('|')[(bool)value! ? 0 : 1]);

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}
