/*
 * Forwards each Appearing event of a page to its view model's OnAppearing.
 */
using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib.Behaviors;

public class ViewModelLifecycleBehavior : Behavior<Page>
{
    protected override void OnAttachedTo(Page bindable)
    {
        base.OnAttachedTo(bindable);
        bindable.Appearing += OnAppearing;
    }

    protected override void OnDetachingFrom(Page bindable)
    {
        bindable.Appearing -= OnAppearing;
        base.OnDetachingFrom(bindable);
    }

    /// <summary>
    /// The BindingContext must be a ViewModelBase or the cast throws. Because the handler is async
    /// void, a failure goes to the synchronization context rather than to a caller.
    /// </summary>
    static async void OnAppearing(object? sender, EventArgs e) => await ((ViewModelBase)((Page)sender!).BindingContext).OnAppearing();
}
