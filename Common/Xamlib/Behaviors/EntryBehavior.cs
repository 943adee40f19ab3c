namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib.Behaviors;

public static class EntryBehavior
{
    /// <summary>
    /// The most digits allowed after the decimal separator; -1 (the default) leaves the Entry alone.
    /// </summary>
    public static readonly BindableProperty DecimalsProperty =
        BindableProperty.CreateAttached("Decimals", typeof(int), typeof(EntryBehavior), -1, propertyChanged: OnDecimalsChanged);

    public static int GetDecimals(BindableObject view) => (int)view.GetValue(DecimalsProperty);

    public static void SetDecimals(BindableObject view, int value) => view.SetValue(DecimalsProperty, value);

    static void OnDecimalsChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if ((int)oldValue == -1)
        {
            ((Entry)bindable).TextChanged += OnTextChanged;
        }
    }

    /// <summary>
    /// A keystroke that adds one decimal too many is undone.
    /// </summary>
    static void OnTextChanged(object? sender, TextChangedEventArgs e)
    {
        var entry = (Entry)sender!;
        var text = e.NewTextValue ?? string.Empty;
        var separator = text.IndexOfAny(['.', ',']);
        if (separator >= 0 && text.Length - separator - 1 > GetDecimals(entry))
        {
            entry.Text = e.OldTextValue;
        }
    }
}
