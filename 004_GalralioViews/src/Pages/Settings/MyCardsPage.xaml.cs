/*
 * Code-behind for a settings page tied by its PagePresentation attribute to MyCardsPageViewModel,
 * with toolbar-page base behavior.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Settings;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Settings
{
    [PagePresentation(typeof(MyCardsPageViewModel))]
    public partial class MyCardsPage : ToolbarContentPage<MyCardsPageViewModel>
    {
        public MyCardsPage() : base(false)
        {
            // Loads the XAML markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
