/*
 * Shows one service item in a frame bound to its view model, with a background computed by the
 * small-item view's shared helper.
 */
using Galralio.Core.ViewModels.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesBigItemView : Frame
    {
        public ServicesBigItemView(ServicePageItemVm item)
        {
            BindingContext = item;
            InitializeComponent();
            // Set after InitializeComponent, so this background replaces any background the XAML
            // assigns.
            Background = ServicesSmallItemView.GetBackground(item);
        }
    }
}
