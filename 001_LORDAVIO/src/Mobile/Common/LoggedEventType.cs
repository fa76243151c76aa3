namespace LORDAVIO.Mobile.Common
{
    public enum LoggedEventType
    {
        /// <summary>
        /// Explicit zero anchors the numbering. Later members follow one by one.
        /// </summary>
        LoggedInSucceeded = 0,
        LoggedInFailed,
        LoggedInError,
        LoggedOut,
        LoggedInPasswordExpire,
        ResetPasswordFial,
        ResetPasswordSuccess,
        LoginSSO,
        // Other spellings of the members above, as 011 writes them.
        LoggedSucceed = LoggedInSucceeded,
        SSOInvalid = LoginSSO,
    }
}
