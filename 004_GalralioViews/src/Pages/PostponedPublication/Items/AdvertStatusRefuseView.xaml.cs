/*
 * Code-behind for a XAML content view compiled ahead of time; the constructor only loads the
 * markup through InitializeComponent.
 */
using Galralio.Core.ViewModels.PostponedPublication.Items;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.PostponedPublication.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvertStatusRefuseView : Xamarin.Forms.ContentView
    {
        public AdvertStatusRefuseView()
        {
            InitializeComponent();
        }
    }
}
