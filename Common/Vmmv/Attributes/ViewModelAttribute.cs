namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Attributes;

/// <summary>
/// Names the view model that LinkViewModelBehavior creates for the page.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ViewModelAttribute(Type viewModelType) : Attribute
{
    public Type ViewModelType { get; } = viewModelType;
}
