using System.Windows.Input;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib.Behaviors;

/// <summary>
/// Runs TextChangedCommand with the new text. MAUI gives a behaviour no BindingContext, so it
/// follows the one of the view it is attached to.
/// </summary>
public class TextChangedBehavior : Behavior<InputView>
{
    public static readonly BindableProperty TextChangedCommandProperty =
        BindableProperty.Create(nameof(TextChangedCommand), typeof(ICommand), typeof(TextChangedBehavior));

    public ICommand? TextChangedCommand
    {
        get => (ICommand?)GetValue(TextChangedCommandProperty);
        set => SetValue(TextChangedCommandProperty, value);
    }

    protected override void OnAttachedTo(InputView bindable)
    {
        base.OnAttachedTo(bindable);
        BindingContext = bindable.BindingContext;
        bindable.BindingContextChanged += OnBindingContextChanged;
        bindable.TextChanged += OnTextChanged;
    }

    protected override void OnDetachingFrom(InputView bindable)
    {
        bindable.BindingContextChanged -= OnBindingContextChanged;
        bindable.TextChanged -= OnTextChanged;
        base.OnDetachingFrom(bindable);
    }

    void OnBindingContextChanged(object? sender, EventArgs e) => BindingContext = ((BindableObject)sender!).BindingContext;

    void OnTextChanged(object? sender, TextChangedEventArgs e) => TextChangedCommand?.Execute(e.NewTextValue);
}
