/*
 * Pairs MyCarDocumentsPageViewModel with this page through the PagePresentation attribute and the
 * generic ToolbarContentPage base.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Garage
{
    [PagePresentation(typeof(MyCarDocumentsPageViewModel))]
    public partial class MyCarDocumentsPage : ToolbarContentPage<MyCarDocumentsPageViewModel>
    {
        public MyCarDocumentsPage() : base(false)
        {
            // Builds the controls declared in this partial class's XAML markup.
            InitializeComponent();
        }
    }
}
