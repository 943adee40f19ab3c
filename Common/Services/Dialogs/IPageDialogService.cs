/*
 * Shows alerts on the page Shell currently displays. The overload with an accept button returns
 * true when that button is chosen.
 */
namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Services.Dialogs;

public interface IPageDialogService
{
    Task DisplayAlertAsync(string title, string message, string cancelButton);

    Task<bool> DisplayAlertAsync(string title, string message, string acceptButton, string cancelButton);
}

/// <summary>
/// Alerts on the page that Shell shows now.
/// </summary>
public class PageDialogService : IPageDialogService
{
    /// <summary>
    /// Shell.Current and its CurrentPage must exist when this is called.
    /// </summary>
    public Task DisplayAlertAsync(string title, string message, string cancelButton) =>
        Shell.Current.CurrentPage.DisplayAlertAsync(title, message, cancelButton);

    public Task<bool> DisplayAlertAsync(string title, string message, string acceptButton, string cancelButton) =>
        Shell.Current.CurrentPage.DisplayAlertAsync(title, message, acceptButton, cancelButton);
}
