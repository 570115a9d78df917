/*
 * Finds the popup container that serves an element and lets the back button close its topmost
 * popup. Popups and toasts share one stack and are told apart by type.
 */
using System.Collections.Generic;
using System.Linq;
using Galralio.Core.Navigation;
using Galralio.Views.Popup;
using Galralio.Views.Popup.Pages;
using Galralio.Views.Toast;
using Xamarin.Forms;

namespace Galralio.Extensions.Popup
{
    public static class PopupContainerExtension
    {
        /// <summary>
        /// Walks up the parent chain. At each level a provider is asked first; after that the
        /// element itself counts if it is a container whose Tag equals tag. A null tag matches only
        /// containers whose Tag is null. The result is null when the root is reached without a
        /// match.
        /// </summary>
        public static IPopupContainer GetPopupContainer(this Element element, string tag = null)
        {
            while (element != null)
            {
                if (element is IPopupContainerProvider popupContainerProvider)
                {
                    IPopupContainer popupContainer = popupContainerProvider.GetPopupContainer(tag);
                    if (popupContainer != null)
                    {
                        return popupContainer;
                    }
                }

                if (element is IPopupContainer popupPage && popupPage.Tag == tag)
                {
                    return popupPage;
                }

                element = element.Parent;
            }

            return null;
        }
        
        /// <summary>
        /// Takes the last non-toast page on the stack. If that page handles the back press itself,
        /// nothing else happens. Otherwise its removal is queued through ThreadSafeNavigation.
        /// Either way true is returned. False means there was no popup, so the caller should handle
        /// the back press.
        /// </summary>
        public static bool HandleBackButton(this IPopupContainer container)
        {
            PopupPage popupPageToRemove = OnlyPopups(container.PopupStack).LastOrDefault();
            if (popupPageToRemove != null)
            {
                if (popupPageToRemove.OnBackButtonPressed())
                {
                    return true;
                }

                ThreadSafeNavigation.Invoke(() => container.RemovePopupPageAsync(popupPageToRemove, true));
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Keeps only ToastPopupPage instances, in stack order.
        /// </summary>
        public static IEnumerable<PopupPage> OnlyToasts(this IEnumerable<PopupPage> pages)
        {
            return pages.Where(p => p is ToastPopupPage);
        }

        /// <summary>
        /// The complement of OnlyToasts, so toasts are never chosen for back-button dismissal.
        /// </summary>
        public static IEnumerable<PopupPage> OnlyPopups(this IEnumerable<PopupPage> pages)
        {
            return pages.Where(p => p is not ToastPopupPage);
        }
    }
}
