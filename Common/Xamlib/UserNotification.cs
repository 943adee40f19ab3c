namespace SOLRELIO.SOLRELIOFac.Mobile.Common.Xamlib;

public static class UserNotification
{
    /// <summary>
    /// The innermost exception's message, the one that says what went wrong.
    /// </summary>
    public static string GetExceptionMessage(Exception ex) => ex.GetBaseException().Message;
}
