/*
 * Content page built from its compiled XAML; whenever it becomes visible, it sends a screen-view
 * event labelled Map to Google Analytics.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenbeRia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Tab04 : ContentPage
    {
        // Costruttore
        public Tab04()
        {
            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Errors from the tracker are swallowed here, so a failing analytics setup does not
            // interrupt showing the page.
            try
            {
                //Registro sull`analytics
                Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendEvent("Visualizzazione Schermata", "Map");
            }
            catch (Exception)
            {
            }
        }
    }
}
