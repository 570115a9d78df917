/*
 * Declares how pages, tabs, popups and toasts are shown and closed, and how view models map to
 * pages and tabs.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using Galralio.Views.Base.Overlay;
using Galralio.Views.Popup;
using Galralio.Views.TabbedPage;
using Galralio.Views.Toast;
using Xamarin.Forms;

namespace Galralio.Navigation
{
    /// <summary>
    /// Places pages, tabs, popups and toasts on the Forms navigation stack (NavigationRouter).
    /// </summary>
    public interface INavigationRouter
    {
        /// <summary>
        /// Paired with SendPageClosing and SendPageClosed below, which take the view model and its
        /// page.
        /// </summary>
        event EventHandler<RouterNavigationEventArgs>? PageClosing;

        event EventHandler<RouterNavigationEventArgs>? PageClosed;

        /// <summary>
        /// Nullable, since the tabbed root may be absent; IsTabbedPageSet and IsTabbedPageAppeared
        /// let callers check its state first.
        /// </summary>
        CustomTabbedPage? TabbedPage { get; set; }

        bool IsTabbedPageSet { get; }

        bool IsTabbedPageAppeared { get; }

        IPopupContainer? MainPopupContainer { get; }

        IPopupContainer? TabbedPagePopupContainer { get; }

        Task<bool> PushAsync(NavigationRequest request);

        Task<bool> PushTabbedPageAsRootAsync(TabMenuItemEnum tab, UriNavigationParameter? uri);

        Task<bool> ShowTabAsync(TabMenuItemEnum tab, UriNavigationParameter? uri);

        /// <summary>
        /// The dismiss timer and container type are optional; the variant below has no timer and
        /// takes a System.Drawing colour rather than a Forms one.
        /// </summary>
        Task ShowToastAsync(string message, TimeSpan? dismissTimer = null, ToastContainerType containerType = ToastContainerType.Default);

        Task<bool> ShowToastWithoutCloseAsync(string message, ToastContainerType containerType = ToastContainerType.Default, System.Drawing.Color? backgroundColor = null);

        Task CloseCurrentToastAsync();

        IOverlayHolder? TopPageOverlayHolder();

        bool CanGoBack();

        bool HasOverlays();

        Task CloseAsync(IBasePageViewModel viewModel);

        /// <summary>
        /// The handler maps a TViewModel to a bool; TViewModel must be a reference type
        /// implementing IBasePageViewModel.
        /// </summary>
        Task RemoveBetweenCurrentAndRootAsync<TViewModel>(IBasePageViewModel viewModel, Func<TViewModel, bool> canDeleteHandler)
            where TViewModel : class, IBasePageViewModel;

        Page CreatePage(IBasePageViewModel viewModel);

        void CheckMainPage(Page? startPage = null);

        TabMenuItemEnum? GetRegisteredViewModelTab(Type viewModelType);

        void RegisterTabViewModel<TViewModel>(TabMenuItemEnum tab)
            where TViewModel : IBasePageViewModel;

        void SendPageClosing(IBasePageViewModel viewModel, Page page);

        void SendPageClosed(IBasePageViewModel viewModel, Page page);
    }
}
