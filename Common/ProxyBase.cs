using CommunityToolkit.Mvvm.DependencyInjection;
using MapsterMapper;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Models;
using SOLRELIO.SOLRELIOFac.Mobile.Common.Web;

namespace SOLRELIO.SOLRELIOFac.Mobile.Common;

/// <summary>
/// Reads the endpoint and dossier from the settings on every call. All paths start with
/// "{DossierName}/{appName}".
/// </summary>
public class ProxyBase(AppSettings appSettings, IMyAppContext appContext, IMapper mapper, string appName) : IProxy
{
    public static IProxy Instance => Ioc.Default.GetRequiredService<IProxy>();

    public string EndPointUrl => appSettings.EndPointUrl;

    public string DossierName => appSettings.DossierName;

    /// <summary>
    /// A refusal throws with the server's message and leaves the signed-in user unchanged.
    /// </summary>
    public async Task SignInAsync(string userName, string password)
    {
        var client = new WebApiClient(EndPointUrl);
        var user = await client.PostAsync<UserInfo>($"{DossierName}/{appName}/signin", new { UserName = userName, Password = password });
        appContext.UserId = user.Id.ToString();
        appContext.UserName = user.Name;
    }

    record UserInfo(Guid Id, string Name);
}
