/*
 * Popup overlay page whose layout callback puts the primary button in the second grid column
 * beside the secondary buttons when both are visible, or spreads it across both columns otherwise.
 */
using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using System;

namespace Galralio.Views.Pages.Popups {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Galralio.Core.Navigation.Attributes.PagePresentation(typeof(MessageButtonBackdropPageViewModel))]
    public partial class MessageButtonBackdropPage : OverlayView<MessageButtonBackdropPageViewModel> {

        public MessageButtonBackdropPage() {
            InitializeComponent();
        }

        protected override void OnSizeAllocated(Double width, Double height) {
            base.OnSizeAllocated(width, height);
            // A width of -1 means no size has been allocated yet, so the columns are left
            // unchanged.
            if (width == - 1) {
                return;
            }

            // Visibility is checked only on size allocation, so a visibility change applies after
            // the next layout pass.
            if (PrimaryButton.IsVisible && SecondaryButtons.IsVisible) {
                Grid.SetColumn(PrimaryButton, 1);
                Grid.SetColumnSpan(PrimaryButton, 1);
            } else {
                Grid.SetColumn(PrimaryButton, 0);
                Grid.SetColumnSpan(PrimaryButton, 2);
            }
        }
    }
}
