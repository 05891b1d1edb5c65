/*
 * Starts the app on a navigation stack rooted at the public home page and initializes OneSignal
 * push notifications.
 */
using Com.OneSignal;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenbeRia
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // Wrapping the page in a NavigationPage gives child pages the stack that PushAsync and
            // RemovePage work on.
            MainPage = new NavigationPage(new HomePubblica());

            OneSignal.Current.StartInit("YOUR_ONESIGNAL_APP_ID").EndInit();
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
