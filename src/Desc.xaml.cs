/*
 * A content page whose buttons replace it with the Home, Agen or Info page, and whose back and
 * forward buttons move the page's webView through its history. Each page switch pushes the new
 * page and then removes this one, so the stack does not grow as the user moves between pages.
 */
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http.Headers;
using System.Net.Http;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace ZenbeRia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Desc : ContentPage
    {
        public Desc()
        {
            InitializeComponent();

        }

        private async void Button_Home(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Home());
            // This runs after the awaited push, so the new page is last and Count - 2 is this
            // page.
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
        }

        private async void Button_Agen(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Agen());
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
        }
        private async void Button_Info(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Info());
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
        }
        private void Button_Exit(object sender, EventArgs e)
        {        
            Process.GetCurrentProcess().CloseMainWindow();
        }

        private void OnBackButtonClicked(object sender, EventArgs e)
        {
            // With no history, clicking back or forward does nothing.
            if (webView.CanGoBack)
            {
                webView.GoBack();
            }
        }

        private void OnForwardButtonClicked(object sender, EventArgs e)
        {
            if (webView.CanGoForward)
            {
                webView.GoForward();
            }
        }

    }

}
