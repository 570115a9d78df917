/*
 * Code-behind for the garage cars page: the attribute pairs it with MyCarsPageViewModel under
 * "garage", and the constructor loads its XAML layout.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Garage
{
    [PagePresentation(typeof(MyCarsPageViewModel), "garage")]
    public partial class MyCarsPage : ToolbarContentPage<MyCarsPageViewModel>
    {
        public MyCarsPage() : base(false)
        {
            InitializeComponent();
        }
    }
}
