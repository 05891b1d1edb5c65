/*
 * Content page that sends an analytics event each time it appears, naming the screen Home.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenbeRia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Tab01 : ContentPage
    {
        public Tab01()
        {
            InitializeComponent();
        }
		
		protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Exceptions from the tracker are caught and discarded, so an analytics failure
                // never stops the page appearing.
                Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendEvent("Visualizzazione Schermata", "Home");
            }
            catch (Exception)
            {
            }
        }
    }
}
