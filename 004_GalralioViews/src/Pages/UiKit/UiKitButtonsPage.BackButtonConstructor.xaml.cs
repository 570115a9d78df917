/*
 * Builds the buttons page for UiKitButtonsViewModel and wires its back button so that a click asks
 * the view model to navigate back, then completes the click's argument.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.UiKit;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.UiKit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(UiKitButtonsViewModel))]
    public partial class UiKitButtonsPage : ToolbarContentPage<UiKitButtonsViewModel>
    {
        public UiKitButtonsPage()
        {
            // Must run first, because it creates BackButton from the XAML that the handler below
            // uses.
            InitializeComponent();
            this.InitImpulseControl();

            BackButton.OnImpulseClickAsync = arg =>
            {
                ViewModel.NavigateBack();

                // Called only after NavigateBack returns.
                arg.SetResult();
            };
        }
    }
}
