namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Models;

/// <summary>
/// The signed-in user: UserId is a GUID string, null when nobody is signed in.
/// </summary>
public interface IMyAppContext
{
    string? UserId { get; set; }

    string? UserName { get; set; }
}

public class MyAppContext : IMyAppContext
{
    public string? UserId { get; set; }

    public string? UserName { get; set; }
}
