/*
 * Overlay page linked by its attribute to FromLinkPageViewModel, with no logic beyond loading its
 * markup.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage.AddMyCar;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.Garage.AddMyCar
{
    [PagePresentation(typeof(FromLinkPageViewModel))]
    public partial class FromLinkPage : OverlayView<FromLinkPageViewModel>
    {
        public FromLinkPage()
        {
            // Builds the elements declared in this page's XAML.
            InitializeComponent();
        }
    }
}
