/*
 * Code-behind for a Xamarin.Forms view whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.PostponedPublication.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvertStatusWithDeadlineView : ContentView
    {
        public AdvertStatusWithDeadlineView()
        {
            // Builds the XAML-declared children; omitting this call leaves the view empty.
            InitializeComponent();
        }
    }
}
