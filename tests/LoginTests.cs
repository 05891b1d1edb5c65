/*
 * Drives Login against the site fixture. A right password opens Home and saves the sign-in, a
 * refused one alerts and saves nothing, and Appearing fills the fields from what was saved.
 * Preferences and SecureStorage outlast a test, so the constructor clears the saved sign-in, and
 * the site collection keeps these tests from running alongside AndroidTests.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace ZenbeRia.Tests
{
    [Collection("site")]
    public class LoginTests
    {
        public LoginTests(Site site)
        {
            Screen.ForgetSavedSignIn();
        }

        // Login as the app opens it, shown on the screen as a renderer would.
        static Login OpenLogin(out NavigationPage navigation)
        {
            navigation = (NavigationPage)new App().MainPage;
            Screen.Press(navigation.CurrentPage, "ACCEDI O ISCRIVITI");
            var login = (Login)navigation.CurrentPage;
            // With no renderer, nothing enables the page or sends Appearing. The tests below rely
            // on Appearing to fill in the saved sign-in, so both steps are done by hand.
            login.IsPlatformEnabled = true;
            login.SendAppearing();
            return login;
        }

        static Entry Field(Page page, string placeholder)
        {
            return Screen.Views(page).OfType<Entry>().Single(e => e.Placeholder == placeholder);
        }

        [Fact]
        public async Task RightPasswordSavesTheSignInAndOpensHome()
        {
            var login = OpenLogin(out var navigation);
            // A stale password left in Preferences must be gone after a successful sign-in,
            // because the password is expected in SecureStorage.
            Preferences.Set("pass_save", "old");
            Field(login, "username").Text = "alice";
            Field(login, "password").Text = "secret";
            var pushed = new TaskCompletionSource<Page>();
            // Sign-in goes over HTTP, so the test waits for the Pushed event, for at most 30
            // seconds, instead of checking right after the press.
            navigation.Pushed += (sender, e) => pushed.TrySetResult(e.Page);

            Screen.Press(login, "ACCEDI");

            Assert.IsType<Home>(await pushed.Task.WaitAsync(TimeSpan.FromSeconds(30)));
            Assert.Equal("alice", Preferences.Get("user_save", null));
            Assert.Equal("secret", await SecureStorage.GetAsync("pass_save"));
            Assert.Null(Preferences.Get("pass_save", null));
            var next = OpenLogin(out _);
            Assert.Equal("alice", Field(next, "username").Text);
            Assert.Equal("secret", Field(next, "password").Text);
        }

        /// <summary>
        /// The null-username case checks that a missing name is also refused with the alert, rather
        /// than making the page throw.
        /// </summary>
        [Theory]
        [InlineData("alice", "wrong")]
        [InlineData(null, "secret")]
        public async Task RefusedSignInAlertsSavesNothingAndStaysOnLogin(string username, string password)
        {
            var login = OpenLogin(out var navigation);
            Field(login, "username").Text = username;
            Field(login, "password").Text = password;
            // NextAlert is taken before the press so that an alert raised quickly is not missed.
            var alert = Screen.NextAlert();

            Screen.Press(login, "ACCEDI");

            Assert.Equal("ERRORE DI LOGIN", await alert.WaitAsync(TimeSpan.FromSeconds(30)));
            Assert.Same(login, navigation.CurrentPage);
            Assert.Null(Preferences.Get("user_save", null));
            Assert.Null(await SecureStorage.GetAsync("pass_save"));
        }

        [Fact]
        public async Task AppearingFillsInTheSavedSignInAndMovesAPasswordLeftInPreferences()
        {
            Preferences.Set("user_save", "alice");
            Preferences.Set("pass_save", "secret");

            var login = OpenLogin(out _);

            Assert.Equal("alice", Field(login, "username").Text);
            Assert.Equal("secret", Field(login, "password").Text);
            Assert.Equal("secret", await SecureStorage.GetAsync("pass_save"));
            Assert.Null(Preferences.Get("pass_save", null));
        }

        [Fact]
        public void AppearingWithNothingSavedLeavesBothFieldsEmpty()
        {
            var login = OpenLogin(out _);

            // The test expects empty strings, not null, so Appearing must set both fields even
            // when nothing is saved.
            Assert.Equal("", Field(login, "username").Text);
            Assert.Equal("", Field(login, "password").Text);
        }
    }
}
