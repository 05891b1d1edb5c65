/*
 * Login page that fills in saved credentials and checks them against a WordPress JWT endpoint.
 * OnAppearing reads the username from Preferences and the password from SecureStorage, moving any
 * password still held in plain Preferences into SecureStorage. Button_Login saves the credentials
 * and opens Home only after a token request succeeds. The register button opens Registrazione as a
 * modal page.
 */
using System;
using System.Net.Http;
using WordPressPCL;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenbeRia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : ContentPage
    {
        public Login()
        {
            InitializeComponent();
        }

        async void Button_Registrati(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new Registrazione());
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            string userName = Preferences.Get("user_save", "");
            string passKey = "";
            try
            {
                passKey = await SecureStorage.GetAsync("pass_save");
                // A null result means there is no secure entry yet, so the older Preferences value
                // is read and migrated. The plain copy is removed only after the secure write
                // succeeds.
                if (passKey == null)
                {
                    passKey = Preferences.Get("pass_save", "");
                    if (passKey.Length > 0)
                    {
                        await SecureStorage.SetAsync("pass_save", passKey);
                        Preferences.Remove("pass_save");
                    }
                }
            }
            catch (Exception)
            {
                // SecureStorage calls can throw, so the password field is left empty instead of
                // failing the page.
                passKey = "";
            }

            usernameEntry.Text = userName;
            passwordEntry.Text = passKey;
        }
        async void Button_Login(object sender, EventArgs e)
        {
            try
            {
                var username = usernameEntry.Text;
                var password = passwordEntry.Text;
                HttpClientHandler handler = new HttpClientHandler();
                using (HttpClient httpClient = new HttpClient(handler))
                {
                    httpClient.BaseAddress = new Uri(Environment.GetEnvironmentVariable("WP_API_URL") ?? "https://www.syvomex.example/wp-json/");
                    var client = new WordPressPCL.WordPressClient(httpClient, "wp/v2/");

                    // This throws on bad credentials or a network failure, which skips saving and
                    // navigation. The client is dropped after the using block, so only success
                    // matters here.
                    await client.Auth.RequestJWTokenAsync(username, password);
                }
                Preferences.Set("user_save", username);
                await SecureStorage.SetAsync("pass_save", password);
                // Clears any leftover plain-text copy once the secure one is written.
                Preferences.Remove("pass_save");
                await Navigation.PushAsync(new Home());
            }
            catch (Exception)
            {
                await this.DisplayAlert("ERRORE DI LOGIN", "Verifica username/password e controlla lo stato della rete", "OK");

            }
        }
    }
}
