/*
 * Checks the shared App with no platform behind it. Startup registers push and shows the public
 * home in a NavigationPage, and the home's button opens Login. Sign-up opens registration modally,
 * the bottom bar swaps pages without changing the stack's depth, and each MainPage tab sends its
 * own analytics event, even when writing that event fails.
 */
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace ZenbeRia.Tests
{
    public class AppTests
    {
        [Fact]
        public void StartRegistersPushAndShowsThePublicHomeInANavigationPage()
        {
            App app = null;
            // The lambda assigns app, so the instance created while output is captured can be
            // inspected afterwards.
            var output = Screen.Output(() => app = new App());

            Assert.Contains("OneSignal: push registered for YOUR_ONESIGNAL_APP_ID", output);
            var navigation = Assert.IsType<NavigationPage>(app.MainPage);
            Assert.IsType<HomePubblica>(navigation.CurrentPage);
        }

        [Fact]
        public void PublicHomeShowsItsPageAndItsButtonOpensLogin()
        {
            var navigation = (NavigationPage)new App().MainPage;
            var home = navigation.CurrentPage;
            Assert.Equal("https://www.portale-clienti.example/home-pubblica/",
                ((UrlWebViewSource)Screen.Views(home).OfType<WebView>().Single().Source).Url);

            Screen.Press(home, "ACCEDI O ISCRIVITI");

            Assert.IsType<Login>(navigation.CurrentPage);
        }

        [Fact]
        public void SignUpOpensRegistrationModallyAndItsArrowClosesIt()
        {
            var navigation = (NavigationPage)new App().MainPage;
            Screen.Press(navigation.CurrentPage, "ACCEDI O ISCRIVITI");
            var login = navigation.CurrentPage;

            Screen.Tap(login, "Non sei ancora registrato? - Registrati ADESSO!");
            var registration = Assert.IsType<Registrazione>(Assert.Single(navigation.Navigation.ModalStack));
            Assert.Equal("https://www.syvomex.example/wp-login.php?action=register",
                ((UrlWebViewSource)Screen.Views(registration).OfType<WebView>().Single().Source).Url);

            Screen.Tap(registration, "Web_Left.png");

            Assert.Empty(navigation.Navigation.ModalStack);
            Assert.Same(login, navigation.CurrentPage);
        }

        [Fact]
        public async System.Threading.Tasks.Task BottomBarSwapsPagesWithoutGrowingTheStack()
        {
            var navigation = (NavigationPage)new App().MainPage;
            Screen.Press(navigation.CurrentPage, "ACCEDI O ISCRIVITI");
            // Home is pushed directly, skipping sign-in, so the stack starts as [HomePubblica,
            // Login, Home].
            await navigation.PushAsync(new Home());

            foreach (var (icon, page) in new[] { ("blog.png", typeof(Desc)), ("video.png", typeof(Agen)), ("social.png", typeof(Info)), ("home.png", typeof(Home)) })
            {
                Screen.Tap(navigation.CurrentPage, icon);

                Assert.IsType(page, navigation.CurrentPage);
                // Each tap replaces the top page instead of adding one. After blog.png the stack
                // is [HomePubblica, Login, Desc], and after home.png it is back to [HomePubblica,
                // Login, Home].
                Assert.Equal(new[] { typeof(HomePubblica), typeof(Login), page }, navigation.Navigation.NavigationStack.Select(p => p.GetType()));
            }
        }

        [Fact]
        public void EachTabOfMainPageSendsItsOwnEventWhenItAppears()
        {
            var tabs = new MainPage().Children;
            Assert.Equal(new[] { "HOME", "STORY", "BOOK", "MAP" }, tabs.Select(t => t.Title));

            // Zip pairs the tabs, in order, with the name each one's Appearing must send, so a tab
            // that sends another tab's name fails.
            foreach (var (tab, name) in tabs.Zip(new[] { "Home", "Story", "Book", "Map" }))
                Assert.Equal("GoogleAnalytics: Visualizzazione Schermata / " + name + Environment.NewLine, Screen.Output(tab.SendAppearing));
        }

        [Fact]
        public void AnAnalyticsFailureLeavesTheTabShowing()
        {
            var tab = new MainPage().Children[0];
            var previous = Console.Out;
            Console.SetOut(new BrokenWriter());
            try
            {
                // There is no assertion: the test passes only if SendAppearing returns, that is,
                // only if the tab catches the analytics failure.
                tab.SendAppearing();
            }
            finally
            {
                // Restoring Console.Out in finally keeps later output captures working even when
                // this test fails.
                Console.SetOut(previous);
            }
        }

        class BrokenWriter : StringWriter
        {
            public override void WriteLine(string value) => throw new IOException("analytics unreachable");
        }
    }
}
