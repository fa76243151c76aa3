/*
 * Pairs a login event type with an event that TriggerEvent raises, doing nothing when no handler
 * is attached.
 */
using System;
namespace LORDAVIO.Mobile.Common
{
    public class LoginEvent
    {
        public LoggedEventType LoginType;

        public LoginEvent(LoggedEventType type)
        {
            this.LoginType = type;
        }

        public event EventHandler Event;

        public void TriggerEvent(object sender, EventArgs e)
        {
            this.Event?.Invoke(sender, e);
        }

    }
}
