// Stand-in for the OneSignal push service's SDK (Com.OneSignal), which NuGet does not serve here.
// Nothing reaches a push server: EndInit writes one line with the app id and what was set.
using System;
using Com.OneSignal.Abstractions;

namespace Com.OneSignal
{
    public class OneSignal
    {
        public static OneSignal Current { get; } = new OneSignal();

        public Builder StartInit(string appId)
        {
            return new Builder(appId);
        }

        public class Builder
        {
            readonly string appId;
            OSInFocusDisplayOption? inFocusDisplaying;
            Action<OSNotification> notificationReceived;
            Action<OSNotificationOpenedResult> notificationOpened;

            internal Builder(string appId)
            {
                this.appId = appId;
            }

            public Builder InFocusDisplaying(OSInFocusDisplayOption option)
            {
                inFocusDisplaying = option;
                return this;
            }

            public Builder HandleNotificationReceived(Action<OSNotification> handler)
            {
                notificationReceived = handler;
                return this;
            }

            public Builder HandleNotificationOpened(Action<OSNotificationOpenedResult> handler)
            {
                notificationOpened = handler;
                return this;
            }

            /// <summary>
            /// Both handlers are only stored and never called here, whereas the real SDK calls them
            /// when a notification arrives or is opened.
            /// </summary>
            public void EndInit()
            {
                Console.WriteLine("OneSignal: push registered for " + appId
                    + (inFocusDisplaying == null ? "" : ", in focus: " + inFocusDisplaying)
                    + (notificationReceived == null ? "" : ", on received")
                    + (notificationOpened == null ? "" : ", on opened"));
            }
        }
    }
}

namespace Com.OneSignal.Abstractions
{
    public enum OSInFocusDisplayOption
    {
        None,
        InAppAlert,
        Notification
    }

    public class OSNotification
    {
    }

    public class OSNotificationOpenedResult
    {
    }
}
