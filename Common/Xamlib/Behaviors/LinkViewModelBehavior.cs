using System.Reflection;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Attributes;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib.Behaviors;

/// <summary>
/// Creates the page's [ViewModel] from the app's services and makes it the page's BindingContext.
/// </summary>
public class LinkViewModelBehavior : Behavior<Page>
{
    protected override void OnAttachedTo(Page bindable)
    {
        base.OnAttachedTo(bindable);
        var viewModelType = bindable.GetType().GetCustomAttribute<ViewModelAttribute>()!.ViewModelType;
        bindable.BindingContext = ((IServicesAware)Application.Current!).Services.GetRequiredService(viewModelType);
    }
}
