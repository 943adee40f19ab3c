/*
 * Attached HideIfEmpty property for labels. When it is set, a label hides itself while its plain
 * or formatted text is blank and shows again once text appears.
 */
namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib.Behaviors;

public static class LabelBehavior
{
    public static readonly BindableProperty HideIfEmptyProperty =
        BindableProperty.CreateAttached("HideIfEmpty", typeof(bool), typeof(LabelBehavior), false, propertyChanged: OnHideIfEmptyChanged);

    public static bool GetHideIfEmpty(BindableObject view) => (bool)view.GetValue(HideIfEmptyProperty);

    public static void SetHideIfEmpty(BindableObject view, bool value) => view.SetValue(HideIfEmptyProperty, value);

    /// <summary>
    /// Subscribes to the label's own property changes so visibility follows later bindings, then
    /// applies the current state at once.
    /// </summary>
    static void OnHideIfEmptyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var label = (Label)bindable;
        label.PropertyChanged += (_, e) =>
        {
            // Both properties are watched because Update prefers FormattedText over Text.
            if (e.PropertyName is nameof(Label.Text) or nameof(Label.FormattedText))
            {
                Update(label);
            }
        };
        Update(label);
    }

    /// <summary>
    /// Blank text counts as empty, so a label made of spaces between empty spans is hidden too.
    /// </summary>
    static void Update(Label label) =>
        label.IsVisible = !GetHideIfEmpty(label) || !string.IsNullOrWhiteSpace(label.FormattedText?.ToString() ?? label.Text);
}
