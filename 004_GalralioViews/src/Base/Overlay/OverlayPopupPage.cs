/*
 * Hosts an overlay stack as the only content of a popup page and forwards page lifecycle events
 * and keyboard-height changes to it. Showing and hiding go through the holder layout. When the
 * holder reports a hidden overlay, the page removes itself from the popup container.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using Galralio.Extensions.Popup;
using Galralio.Views.Popup.Pages;
using Xamarin.Forms;

namespace Galralio.Views.Base.Overlay
{
    public class OverlayPopupPage : PopupPage, IOverlayHolder
    {
        private readonly OverlayHolderLayout _overlayHolderLayout;
        public bool HasShownOverlays => _overlayHolderLayout.HasShownOverlays;

        public OverlayPopupPage()
        {
            _overlayHolderLayout             = new OverlayHolderLayout();
            _overlayHolderLayout.OverlayHidden += OnOverlayHidden;
            Content                          = _overlayHolderLayout;
        }

        /// <summary>
        /// While any overlay is shown, back hides the overlays without waiting and reports the
        /// press as handled, so the page stays open.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            if (HasShownOverlays)
            {
                Task.FromResult(_overlayHolderLayout?.HideOverlays())
                    .FireAndForget();

                return true;
            }

            return base.OnBackButtonPressed();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _overlayHolderLayout.OnAppearing();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            _overlayHolderLayout.OnDisappearing();
        }

        protected override void OnKeyboardHeightChanged()
        {
            base.OnKeyboardHeightChanged();
            _overlayHolderLayout.OnApplyKeyboard(KeyboardHeight);
        }

        /// <summary>
        /// Matches only the view model's exact runtime type, so overlays whose view model is a
        /// subclass of TVm are skipped. The result is null when nothing matches or the cast fails.
        /// </summary>
        public Task<IBaseOverlay<TVm>> GetExistingOverlay<TVm>() where TVm : BaseOverlayVm
        {
            var overlay = _overlayHolderLayout
                ?.OverlayStack?
                .FirstOrDefault(o => o.ViewModel?.GetType() == typeof(TVm));

            return Task.FromResult(overlay as IBaseOverlay<TVm>);
        }

        public Task HideOverlay<TOverlay>()
            where TOverlay : IBaseOverlay
        {
            return _overlayHolderLayout.Hide<TOverlay>();
        }

        public Task ShowOverlay(IBaseOverlay overlay)
        {
            if (overlay == null)
            {
                return Task.CompletedTask;
            }

            return _overlayHolderLayout.Show(overlay);
        }

        /// <summary>
        /// Unsubscribes first so the removal runs at most once. The page is removed only while it
        /// is still on the popup stack, and the removal task is not awaited.
        /// </summary>
        private void OnOverlayHidden(object sender, EventArgs e)
        {
            _overlayHolderLayout.OverlayHidden -= OnOverlayHidden;
            var container = PopupContainerExtension.GetPopupContainer(this);
            if (container == null)
            {
                return;
            }

            if (container.PopupStack.Contains(this))
            {
                _          = container.RemovePopupPageAsync(this);
            }
        }
    }
}
