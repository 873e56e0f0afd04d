// Stand-in for the OneSignal notification SDK: not its code. Each call is logged; nothing is sent.
using UnityEngine;

public class OneSignal
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public enum OSInFocusDisplayOption
    {
        Notification,
    }

    public static OSInFocusDisplayOption inFocusDisplayType;

    public static UnityBuilder StartInit(string appID, string googleProjectNumber = null)
    {
        Debug.Log("OneSignal.StartInit " + appID);
        return new UnityBuilder();
    }

    public class UnityBuilder
    {
        /// <summary>No notification ever opens here, so the handler is never called.</summary>
        public UnityBuilder HandleNotificationOpened(NotificationOpened handler)
        {
            return this;
        }

        public void EndInit()
        {
            Debug.Log("OneSignal.EndInit");
        }
    }
}

public class OSNotificationOpenedResult
{
}
