/*
 * Code-behind for a toolbar page typed to CurrentTariffPageViewModel.
 */
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Tariffs
{
    public partial class CurrentTariffPage : ToolbarContentPage<CurrentTariffPageViewModel>
    {
        public CurrentTariffPage() : base(false)
        {
            // Builds the controls declared in the page's XAML markup.
            InitializeComponent();
        }
    }
}
