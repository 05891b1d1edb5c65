using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.OS;
using Com.OneSignal;
using Com.OneSignal.Abstractions;


namespace ZenbeRia.Android
{
    //You can specify additional application information in this attribute
    [Application]
    public class MainApplication : Application
    {
        /// <summary>
        /// Xamarin.Android needs this constructor to create the managed wrapper for the Java
        /// application object.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transer)
          : base(handle, transer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            // Set up here so the handlers are registered before any activity starts. Notification
            // display shows pushes in the tray even when the app is in the foreground.
            OneSignal.Current.StartInit("YOUR_ONESIGNAL_APP_ID")
                .InFocusDisplaying(OSInFocusDisplayOption.Notification)
                .HandleNotificationReceived(NotificationReceived)
                .HandleNotificationOpened(NotificationOpened)
                .EndInit();
        }


        // Gets called when a notification is recieved while the app is running.
        private void NotificationReceived(OSNotification notification)
        {
        }

        // Gets called when the user taps a notification or takes action on a notification payload.
        private void NotificationOpened(OSNotificationOpenedResult result)
        {
        }
    }
}
