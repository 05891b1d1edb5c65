/*
 * Code-behind for a page with a bottom bar and a web view. Each bar button pushes its page and
 * then removes the page beneath it, so the navigation stack keeps its depth and back never returns
 * to the replaced page. The web view's back button steps back only while the web view has history.
 */
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenbeRia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Home : ContentPage
    {
        public Home()
        {
            InitializeComponent();
        }

        async void Button_Desc(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Desc());
            // After the push the new page sits at Count - 1, so Count - 2 is the page that was on
            // top before. For example, [A, B, Home] becomes [A, B, Home, Desc], and index 2 (Home)
            // is removed, leaving [A, B, Desc].
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
        }

        async void Button_Agen(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Agen());
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
        }

        async void Button_Info(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Info());
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
        }

        void Button_Exit(object sender, EventArgs e)
        {
            Process.GetCurrentProcess().CloseMainWindow();
        }

        void OnBackButtonClicked(object sender, EventArgs e)
        {
            if (webView.CanGoBack)
            {
                webView.GoBack();
            }
        }
    }
}
