/*
 * Attached EnableGoBackButton property that shows and enables a page's Shell back button together,
 * or hides and disables it together.
 */
namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib.Behaviors;

public static class ShellBehaviors
{
    public static readonly BindableProperty EnableGoBackButtonProperty =
        BindableProperty.CreateAttached("EnableGoBackButton", typeof(bool), typeof(ShellBehaviors), true, propertyChanged: OnEnableGoBackButtonChanged);

    public static bool GetEnableGoBackButton(BindableObject view) => (bool)view.GetValue(EnableGoBackButtonProperty);

    public static void SetEnableGoBackButton(BindableObject view, bool value) => view.SetValue(EnableGoBackButtonProperty, value);

    /// <summary>
    /// A new BackButtonBehavior is set on each change. The handler runs only when the value changes
    /// from the default true, so a page that never sets false keeps Shell's default back button.
    /// </summary>
    static void OnEnableGoBackButtonChanged(BindableObject bindable, object oldValue, object newValue) =>
        Shell.SetBackButtonBehavior(bindable, new BackButtonBehavior { IsVisible = (bool)newValue, IsEnabled = (bool)newValue });
}
