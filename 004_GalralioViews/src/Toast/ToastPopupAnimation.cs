/*
 * Slides a popup page vertically in and out of view. Prepare and finalize park the page one full
 * container height down, appearing jumps it to content height plus bottom margin and eases it up
 * to 0 over 300 ms, and disappearing eases it back down by that distance.
 */
using System.Threading.Tasks;
using Galralio.Common.Helpers;
using Galralio.Views.Popup;
using Galralio.Views.Popup.Pages;
using Xamarin.Forms;

namespace Galralio.Views.Toast
{
    public class ToastPopupAnimation : IPopupAnimation
    {
        private const uint Length = 300;
        private readonly Easing EasingIn = Easing.CubicOut;
        private readonly Easing EasingOut = Easing.CubicIn;

        public async Task AnimateAppearingAsync( PopupPage page, IPopupContainerInfo info )
        {
            var pageContent = page.Content;
            if (pageContent == null)
            {
                page.TranslationY = 0;
                return;
            }

            // Example: content 80 tall with bottom margin 16 starts 96 down, travelling only that
            // far.
            page.TranslationY = pageContent.Height + pageContent.Margin.Bottom;
            await page.TranslateTo( 0, 0, Length, EasingIn );
        }

        public async Task AnimateDisappearingAsync( PopupPage page, IPopupContainerInfo info )
        {
            var pageContent = page.Content;
            if ( pageContent == null )
                return;

            await page.TranslateTo( 0, pageContent.Height + pageContent.Margin.Bottom, Length, EasingOut );
        }

        public Task FinalizeDisappearingAsync( PopupPage page, IPopupContainerInfo info )
        {
            page.TranslationY = info.ContainerSize.Height;
            return Task.CompletedTask;
        }

        public Task PrepareAppearingAsync( PopupPage page, IPopupContainerInfo info )
        {
            page.TranslationY = info.ContainerSize.Height;
            return Task.CompletedTask;
        }
    }
}
