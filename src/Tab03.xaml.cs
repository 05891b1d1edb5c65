/*
 * Content page whose layout comes from its compiled XAML; each time it appears, it sends a
 * screen-view event labelled Book to Google Analytics.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenbeRia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Tab03 : ContentPage
    {
        // Costruttore
        public Tab03()
        {
            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Any exception from the analytics call is caught and ignored, so a tracking failure
            // does not stop the page from appearing.
            try
            {
                //Registro sull`analytics
                Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendEvent("Visualizzazione Schermata", "Book");
            }
            catch (Exception)
            {
            }
        }
    }
}
