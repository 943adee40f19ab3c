using SOLRELIO.SOLRELIOFac.Mobile.Common.ViewModels;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib.Behaviors;

/// <summary>
/// Hands NavigatedTo to the view model's OnNavigatedTo with the parameters the page was opened with.
/// </summary>
public class ViewModelNavigationBehavior : Behavior<Page>
{
    protected override void OnAttachedTo(Page bindable)
    {
        base.OnAttachedTo(bindable);
        bindable.NavigatedTo += OnNavigatedTo;
    }

    protected override void OnDetachingFrom(Page bindable)
    {
        bindable.NavigatedTo -= OnNavigatedTo;
        base.OnDetachingFrom(bindable);
    }

    static async void OnNavigatedTo(object? sender, NavigatedToEventArgs e)
    {
        var viewModel = (ViewModelBase)((Page)sender!).BindingContext;
        await viewModel.OnNavigatedTo(viewModel.Parameters);
    }
}
