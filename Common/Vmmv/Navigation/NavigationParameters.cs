/*
 * String-keyed dictionaries carried along Shell navigation. The copying constructor clones the
 * entries of another dictionary.
 */
namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Vmmv.Navigation;

public interface INavigationParameters : IDictionary<string, object>
{
}

public class NavigationParameters : Dictionary<string, object>, INavigationParameters
{
    public NavigationParameters()
    {
    }

    public NavigationParameters(IDictionary<string, object> parameters) : base(parameters)
    {
    }
}
