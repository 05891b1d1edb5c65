/*
 * Public start page whose button opens the Login page by pushing it onto the navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenbeRia
{
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class HomePubblica : ContentPage
{
    public HomePubblica()
    {
        InitializeComponent();
    }
    
    
    private async void Button_Login(System.Object sender, System.EventArgs e)
    {
        // Pushing keeps this page beneath Login, so going back returns here.
        await Navigation.PushAsync(new Login());
    }
}
}
