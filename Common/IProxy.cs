/*
 * The contract through which the app signs a user in with a name and password.
 */
namespace SOLRELIO.SOLRELIOFac.Mobile.Common;

public interface IProxy
{
    Task SignInAsync(string userName, string password);
}
