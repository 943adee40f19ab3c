namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Views;

/// <summary>
/// Shows the "Message" navigation parameter it is opened with.
/// </summary>
public class ErrorPage : ContentPage, IQueryAttributable
{
    readonly Label _message = new() { Margin = 20 };

    public ErrorPage()
    {
        Title = Properties.Resources.Error;
        Content = _message;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query) =>
        _message.Text = query.TryGetValue("Message", out var message) ? message?.ToString() : null;
}
