/*
 * Code-behind for a XAML page whose base class and PagePresentation attribute both name
 * MyCarEditPageViewModel.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Garage
{
    [PagePresentation(typeof(MyCarEditPageViewModel))]
    public partial class MyCarEditPage : ToolbarContentPage<MyCarEditPageViewModel>
    {
        public MyCarEditPage() : base(false)
        {
            // Builds the controls declared in the page's XAML markup.
            InitializeComponent();
        }
    }
}
