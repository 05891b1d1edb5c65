/*
 * A content page that lets the user move to other pages, close the app window, or step through the
 * history of an embedded web view. Each page switch replaces this page instead of stacking on top
 * of it.
 */
using Com.OneSignal;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenbeRia
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Agen : ContentPage
    {

        public Agen()
        {
            InitializeComponent();

        }

        private async void Button_Home(System.Object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Home());
            // This runs only after the push completes, so the new page is on top and Count - 2
            // points at this page. For example, a stack [Agen, Home] has Count 2, so index 0 (this
            // page) is removed.
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);

        }

        private async void Button_Desc(System.Object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Desc());
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);

        }
        private async void Button_Info(System.Object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Info());
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
        }

        private void Button_Exit(System.Object sender, EventArgs e)
        {
            Process.GetCurrentProcess().CloseMainWindow();
        }

        void OnBackButtonClicked(System.Object sender, EventArgs e)
        {
            // Checking first makes the button do nothing when there is no earlier entry.
            if (webView.CanGoBack)
            {
                webView.GoBack();
            }
        }

        void OnForwardButtonClicked(System.Object sender, EventArgs e)
        {
            if (webView.CanGoForward)
            {
                webView.GoForward();
            }
        }
    }
}
