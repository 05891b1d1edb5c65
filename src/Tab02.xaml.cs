/*
 * Content page that logs an analytics event whenever it appears, naming the screen Story.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenbeRia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Tab02 : ContentPage
    {
        public Tab02()
        {
            InitializeComponent();
        }
		
		protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Any tracker exception is swallowed by the empty catch, so the page still appears
                // when analytics fails.
                Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendEvent("Visualizzazione Schermata", "Story");
            }
            catch (Exception)
            {
            }
        }
    }
}
