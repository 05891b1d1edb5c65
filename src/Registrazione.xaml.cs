using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenbeRia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Registrazione : ContentPage
    {
        public Registrazione()
        {
            InitializeComponent();
        }

        // Login opens this page modally, so closing it pops the modal stack.
        async void Button_Chiudi(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }
    }
}
