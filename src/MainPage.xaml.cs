/*
 * Tabbed root page whose tabs and layout are built from its XAML markup.
 */
namespace ZenbeRia
{
    public partial class MainPage :  Xamarin.Forms.TabbedPage
    {
        public MainPage()
        {
            InitializeComponent();
        }

    }
}
