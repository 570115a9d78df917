/*
 * Turns view models into Xamarin.Forms pages and routes them onto a root navigation stack wrapped
 * in a popup container, or into the tabs of a single tabbed page. Pages are built by looking up
 * the page type registered for the view model's type, constructing it through the IoC container
 * and assigning the view model to it. Tab pages are created the first time a tab is shown, from
 * the view model type registered for that tab, and are reused on later selections. Toasts share
 * one `_currentToast` field, so showing a new toast first closes the previous one, and the dismiss
 * timer only closes a toast that is still current. Push operations need `CheckMainPage` to have
 * run with a start page: until `MainNavigationPage` exists, the push helpers return false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Galralio.Core;
using Galralio.Core.Enums;
using Galralio.Core.IoC.Base;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.ViewModelLoader;
using Galralio.Core.Services.Network;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Main;
using Galralio.Core.Views.Base;
using Galralio.Views.Base.Overlay;
using Galralio.Views.Popup;
using Galralio.Views.Popup.Pages;
using Galralio.Extensions.Popup;
using Galralio.Views.TabbedPage;
using Galralio.Views.Toast;
using Serilog;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Navigation
{
    /// <summary>
    /// Implements `INavigationRouter`. Closing and root replacement report each removed page
    /// through the `PageClosing` and `PageClosed` events.
    /// </summary>
    public class NavigationRouter : INavigationRouter
    {
        /// <summary>
        /// Raised by `SendPageClosing` before a page leaves a stack, from `CloseAsync` and
        /// `PushAsRootAsync`.
        /// </summary>
        public event EventHandler<RouterNavigationEventArgs>? PageClosing;
        public event EventHandler<RouterNavigationEventArgs>? PageClosed;

        #region Properties

        /// <summary>
        /// Set together with `MainNavigationPage` only by `CheckMainPage` when it is given a start
        /// page. This wrapper becomes `Application.MainPage`.
        /// </summary>
        private PopupContainerPage? MainPopupContainerPage { get; set; }
        private RootNavigationPage? MainNavigationPage { get; set; }
        /// <summary>
        /// Assigned by `PushTabbedPageAsRootAsync`. `PushAsRootAsync` resets it to null when it
        /// removes this same tabbed page from the main stack.
        /// </summary>
        public CustomTabbedPage? TabbedPage { get; set; }
        public bool IsTabbedPageSet => TabbedPage != null;
        /// <summary>
        /// True only while the tabbed page is the top entry of the main stack. Once any page is
        /// pushed over it, this turns false and toasts go to the main popup container.
        /// </summary>
        public bool IsTabbedPageAppeared => TabbedPage != null && MainNavigationPage?.Navigation.NavigationStack.LastOrDefault() == TabbedPage;
        public IPopupContainer? MainPopupContainer => MainPopupContainerPage;
        public IPopupContainer? TabbedPagePopupContainer => TabbedPage?.GetPopupContainer();

        private readonly IViewModelLoaderService _viewModelLoaderService;
        private readonly INetworkService _networkService;
        private readonly ILogger _logger;
        /// <summary>
        /// Dismiss delay that `ShowToastAsync` uses when the caller passes no timer.
        /// </summary>
        private readonly TimeSpan DefaultToastTimer = TimeSpan.FromSeconds(2);
        /// <summary>
        /// Holds one view model type per tab. Filled by `RegisterTabViewModel` and read when a tab
        /// page is first created.
        /// </summary>
        private readonly Dictionary<TabMenuItemEnum, Type> _tabViewModels = new Dictionary<TabMenuItemEnum, Type>();
        
        #endregion
        
        #region Private fields

        /// <summary>
        /// The single toast the router tracks. Cleared when that toast is closed, so a later close
        /// of an older toast leaves it untouched.
        /// </summary>
        private ToastPopupPage? _currentToast;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Dependencies come from the static composition root, so its container must be built
        /// before the router is constructed.
        /// </summary>
        public NavigationRouter()
        {
            _viewModelLoaderService = BaseCompositionRoot.Container.Resolve<IViewModelLoaderService>();
            _networkService = BaseCompositionRoot.Container.Resolve<INetworkService>();
            _logger = this.Logger();
        }
        
        #endregion
        
        #region Public methods

        /// <summary>
        /// `CheckMainPage` runs first so the application's main page is in place. The page is
        /// created before the switch, so a missing page registration throws for every navigation
        /// type. Any unhandled navigation type returns false.
        /// </summary>
        public Task<bool> PushAsync(NavigationRequest request)
        {
            CheckMainPage();
            var page = CreatePage(request.ViewModel);
            switch (request.NavigationType)
            {
                case NavigationType.AsRoot:
                    return PushAsRootAsync(page);
                case NavigationType.Push:
                    return PushAsync(page);
                case NavigationType.Insert:
                    return InsertPageAsync(page, request.BeforeViewModel!);
            }
            return Task.FromResult(false);
        }

        /// <summary>
        /// Builds the `MainPageViewModel` page as the tabbed page and fills the requested tab
        /// before pushing it, so it appears with content. If the tab can't be shown, false is
        /// returned and nothing is pushed. The view model's initialization is awaited only after
        /// the push, so loading runs while the page is visible.
        /// </summary>
        public async Task<bool> PushTabbedPageAsRootAsync(TabMenuItemEnum tab, UriNavigationParameter? uri)
        {
            var viewModel = _viewModelLoaderService.LoadViewModel(typeof(MainPageViewModel));
            TabbedPage = (CustomTabbedPage?)CreatePage(viewModel);
            var isSuccss = await ShowTabAsync(tab, uri);
            if (!isSuccss)
            {
                return false;
            }
            await PushAsRootAsync(TabbedPage!);
            await viewModel.InitializeTask.ConfigureAwait(false);
            return true;
        }
        
        public async Task<bool> ShowTabAsync(TabMenuItemEnum tab, UriNavigationParameter? uri)
        {
            var tabbed = TabbedPage;
            if (tabbed == null)
            {
                return false;
            }

            // The current tab's view model can veto leaving it. A true result blocks the call,
            // even when the same tab is requested again.
            if (TabIntersectsSelection(tabbed.CurrentTab))
            {
                return false;
            }

            // Captured before `ShowTab` changes `CurrentTab`, so the unselect notification goes to
            // the previously shown tab.
            var isSelectedSameTab = tabbed.CurrentTab == tab;
            
            // An existing tab is reused. A given uri re-prepares its current view model, and the
            // old tab is told it was unselected only when the tab actually changes. The selected
            // tab then learns whether it was re-selected.
            if (tabbed.IsTabSet(tab))
            {
                if (uri != null)
                {
                    (tabbed.GetPage(tab)?.BindingContext as IBasePageViewModel)?.Prepare(uri);
                }

                if (!isSelectedSameTab)
                {
                    NotifyTabPagesAboutUnselecting(tabbed.CurrentTab);
                }
                
                tabbed.ShowTab(tab);
                NotifyTabPagesAboutSelecting(tab, isSelectedSameTab);

                return true;
            }

            // Throws `ArgumentOutOfRangeException` when no view model type is registered for the
            // tab.
            var viewModelType = GetTabViewModelType(tab);
            var viewModel = _viewModelLoaderService.LoadViewModel(viewModelType);
            var pageType = RegistrationViews.GetPageType(viewModelType);
            
            viewModel.IsRootPage = true;
            if (uri != null)
            {
                viewModel.Prepare(uri);
            }
            
            // Without a registered page type, false is returned and the loaded view model is not
            // attached to any page.
            if (pageType != null)
            {
                var page = CreatePage(viewModel);
                tabbed.SetTab(tab, page);

                if (!isSelectedSameTab)
                {
                    NotifyTabPagesAboutUnselecting(tabbed.CurrentTab);
                }
                
                tabbed.ShowTab(tab);
                // A newly created tab is always notified with `sameTab` false, even if
                // `CurrentTab` already equalled the tab.
                NotifyTabPagesAboutSelecting(tab, false);
                
                // Awaited after the tab is shown, so the page is visible while its view model
                // initializes.
                await viewModel.InitializeTask.ConfigureAwait(false);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Closes any current toast first, then picks a container. `Default` and `InTab` use the
        /// tab container only while the tabbed page is on top of the main stack; other cases use
        /// the main container. For example, with a detail page pushed over the tabs,
        /// `IsTabbedPageAppeared` is false and the toast goes to the main container.
        /// </summary>
        public async Task ShowToastAsync(string message, TimeSpan? dismissTimer = null, ToastContainerType containerType = ToastContainerType.Default)
        {
            if (_currentToast != null)
            {
                await CloseToastAsync(_currentToast);
            }

            IPopupContainer? popupContainer = MainPopupContainer;
            var displayInTabs = false;
            if (containerType == ToastContainerType.Default || containerType == ToastContainerType.InTab)
            {
                if (TabbedPage != null && IsTabbedPageAppeared)
                {
                    displayInTabs = true;
                    popupContainer = TabbedPage.GetPopupContainer();
                }
            }
            
            if (popupContainer != null)
            {
                try
                {
                    // The second argument is true when the toast sits in the main container. When
                    // the toast is dismissed, the callback records on the network service whether
                    // tabs were visible, then closes it.
                    _currentToast = new ToastPopupPage(message, !displayInTabs, _ =>
                    {
                        _networkService.ShowNetworkIssueToastWithTabs = IsTabbedPageAppeared;
                        CloseToastAsync(_);
                    });
                
                    if (_currentToast != null)
                    {
                        // The push runs on the main thread. The timer starts only after the push
                        // has completed.
                        await MainThread.InvokeOnMainThreadAsync(() => popupContainer.PushPopupPageAsync(_currentToast, true));
                        StartToastTimer(_currentToast, dismissTimer ?? DefaultToastTimer);
                    }
                }
                catch(Exception ex)
                {
                    // Failures are logged and swallowed, so callers never see an exception from
                    // showing a toast.
                    _logger.InformationEx("ShowToastAsync exception: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Clears `_currentToast` only when it is this toast, so closing an older toast keeps a
        /// newer one tracked. Removal happens only while the toast is still in its container's
        /// stack, which makes a second close a no-op.
        /// </summary>
        Task CloseToastAsync(ToastPopupPage toast)
        {
            if (_currentToast == toast)
            {
                _currentToast = null;
            }
            
            var currentToastContainer = toast.GetPopupContainer();
            if (currentToastContainer != null && currentToastContainer.PopupStack.Contains(toast))
            {
                return HProvider.Shared.InvokeOnMainThreadAsync(() => currentToastContainer.RemovePopupPageAsync(toast, true));
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Fire-and-forget timer. Example: toast A is shown with 2 s and toast B at 1 s;
        /// `ShowToastAsync` closes A, and at 2 s A's timer sees B as current and does nothing.
        /// </summary>
        async void StartToastTimer(ToastPopupPage toast, TimeSpan delay)
        {
            await Task.Delay(delay);
            if (_currentToast == toast)
            {
                await CloseToastAsync(toast);
            }
        }

        /// <summary>
        /// When the tabbed page is on top, the current tab page is returned if it holds overlays;
        /// otherwise the top page of the main stack is returned. Requires `MainNavigationPage` to
        /// have been created by `CheckMainPage`.
        /// </summary>
        public IOverlayHolder? TopPageOverlayHolder()
        {
            var navigation = MainNavigationPage!.Navigation;
            if (navigation.NavigationStack.LastOrDefault() == TabbedPage &&
                TabbedPage!.CurrentPage is IOverlayHolder tabbedPageOverlayHolder)
            {
                return tabbedPageOverlayHolder;
            }

            return navigation.NavigationStack.LastOrDefault() as IOverlayHolder;
        }
        
        /// <summary>
        /// Back navigation is possible when either popup container holds entries that pass
        /// `OnlyPopups`, when the main stack is deeper than its root, or when the top page shows
        /// overlays. The checks short-circuit in that order.
        /// </summary>
        public bool CanGoBack()
        {
            return (MainPopupContainer?.PopupStack.OnlyPopups().Any() ?? false) ||
                       MainNavigationPage?.Navigation.NavigationStack.Count > 1 ||
                       (TabbedPagePopupContainer?.PopupStack.OnlyPopups().Any() ?? false) ||
                       (TopPageOverlayHolder()?.HasShownOverlays ?? false);
        }

        /// <summary>
        /// Unlike `CanGoBack`, this counts every popup stack entry without the `OnlyPopups` filter,
        /// and it ignores stack depth.
        /// </summary>
        public bool HasOverlays()
        {
            return (MainPopupContainer?.PopupStack.Any() ?? false) ||
                (TabbedPagePopupContainer?.PopupStack.Any() ?? false) ||
                (TopPageOverlayHolder()?.HasShownOverlays ?? false);
        }

        /// <summary>
        /// Searches tab stacks before the main stack for the page bound to the view model. The top
        /// page is popped; a page lower in the stack is removed in place. The closing and closed
        /// events surround either path, and nothing happens if the page is not found.
        /// </summary>
        public async Task CloseAsync(IBasePageViewModel viewModel)
        {
            var navigation = GetViewModelNavigation(viewModel);
            if (navigation != null)
            {
                var pageToRemove = GetViewModelPage(navigation, viewModel);
                if (pageToRemove != null)
                {
                    SendPageClosing(viewModel, pageToRemove);
                    if (pageToRemove == navigation.NavigationStack.LastOrDefault())
                    {
                        await navigation.PopAsync();
                    }
                    else
                    {
                        navigation.RemovePage(pageToRemove);
                    }
                    SendPageClosed(viewModel, pageToRemove);
                }
            }
        }
        
        /// <summary>
        /// Snapshots the pages to close before closing them, because the loop changes the stack.
        /// Example: for `[Root, A, B, Current]`, `Skip(1)` keeps the root, `TakeWhile` stops at
        /// `Current`, and A and B are closed if `canDeleteHandler` accepts them. `OfType` runs
        /// before `TakeWhile`, so if the given view model is not a `TViewModel` nothing stops the
        /// take and pages above it are included.
        /// </summary>
        public async Task RemoveBetweenCurrentAndRootAsync<TViewModel>(IBasePageViewModel viewModel, Func<TViewModel, bool> canDeleteHandler)
            where TViewModel : class, IBasePageViewModel
        {
            var navigation = GetViewModelNavigation(viewModel);
            if (navigation == null)
            {
                return;
            }

            var itemsToRemove = navigation.NavigationStack
                .Skip(1)
                .Select(p => p.BindingContext)
                .OfType<TViewModel>()
                .TakeWhile((TViewModel vm) => vm != viewModel)
                .Where(canDeleteHandler)
                .Distinct()
                .VerifyToArray();

            foreach (var item in itemsToRemove!)
            {
                await CloseAsync(item);
            }
        }
        
        #endregion
        
        #region Private methods

        /// <summary>
        /// Returns the first navigation whose stack holds a page bound to the view model, or null.
        /// </summary>
        private INavigation? GetViewModelNavigation(IEnumerable<INavigation> navigations, IBasePageViewModel viewModel)
        {
            foreach (var navigation in navigations)
            {
                if (IsViewModelInNavigation(navigation, viewModel))
                {
                    return navigation;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Tab stacks take priority over the main stack when the same view model could be found in
        /// both.
        /// </summary>
        private INavigation? GetViewModelNavigation(IBasePageViewModel viewModel)
        {
            if (TabbedPage != null)
            {
                var navigations = TabbedPage.GetAllPages().Select(p => p.Navigation);
                var tabNavigation = GetViewModelNavigation(navigations, viewModel);
                if (tabNavigation != null)
                {
                    return tabNavigation;
                }
            }

            if (MainNavigationPage != null && IsViewModelInNavigation(MainNavigationPage.Navigation, viewModel))
            {
                return MainNavigationPage.Navigation;
            }

            return null;
        }
        
        private bool IsViewModelInNavigation(INavigation navigation, IBasePageViewModel viewModel)
        {
            return GetViewModelPage(navigation, viewModel) != null;
        }
        
        /// <summary>
        /// Matches by reference on `IBasePage.ViewModel`. Pages that don't implement `IBasePage`
        /// never match.
        /// </summary>
        private Page? GetViewModelPage(INavigation navigation, IBasePageViewModel viewModel)
        {
            return navigation.NavigationStack.FirstOrDefault(page =>
                page is IBasePage basePage && basePage.ViewModel == viewModel);
        }

        /// <summary>
        /// Pushes the new page first, then removes every page below it from the top down. Example:
        /// `[L, T, P]` plus N gives `[L, T, P, N]`; index 2 removes P, then index 1 removes T, then
        /// index 0 removes L. Working downward keeps the lower indexes valid as pages are removed.
        /// </summary>
        async Task<bool> PushAsRootAsync(Page page)
        {
            if (MainNavigationPage == null)
            {
                return false;
            }

            await MainNavigationPage.PushAsync(page);
            // A single page means the new page is already the only root, so there is nothing to
            // remove.
            if (MainNavigationPage.Navigation.NavigationStack.Count == 1)
            {
                return true;
            }

            for (var i = MainNavigationPage.Navigation.NavigationStack.Count - 2; i >= 0; i--)
            {
                var pageToRemove = MainNavigationPage.Navigation.NavigationStack[i];
                if (pageToRemove is IBasePage basePage)
                {
                    if (basePage.ViewModel != null)
                    {
                        // Each removed view model gets the closing event, then the loader's close,
                        // then the closed event, in that order.
                        SendPageClosing(basePage.ViewModel, pageToRemove);
                        _viewModelLoaderService.CloseViewModel(basePage.ViewModel);
                        SendPageClosed(basePage.ViewModel, pageToRemove);
                    }
                }

                // A removed tabbed page also closes the view models of all its tabs and clears
                // them. The router forgets it if it was the current `TabbedPage`.
                if (pageToRemove is CustomTabbedPage tabbedPage)
                {
                    foreach (var tabToRemove in tabbedPage.GetAllPages())
                    {
                        if (tabToRemove is IBasePage tabBasePage)
                        {
                            if (tabBasePage.ViewModel != null)
                            {
                                SendPageClosing(tabBasePage.ViewModel, tabToRemove);
                                _viewModelLoaderService.CloseViewModel(tabBasePage.ViewModel);
                                SendPageClosed(tabBasePage.ViewModel, tabToRemove);
                            }
                        }
                    }

                    tabbedPage.ClearTabs();
                    if (TabbedPage == tabbedPage)
                    {
                        TabbedPage = null;
                    }
                }
                
                MainNavigationPage.Navigation.RemovePage(pageToRemove);
            }
            return true;
        }

        /// <summary>
        /// Plain push onto the main stack; it does not look at tab stacks.
        /// </summary>
        async Task<bool> PushAsync(Page page)
        {
            if (MainNavigationPage == null)
            {
                return false;
            }

            await MainNavigationPage.PushAsync(page);
            return true;
        }

        /// <summary>
        /// Inserts directly below the page bound to `beforeViewModel`, in whichever stack holds it,
        /// which can be a tab's stack. The work is synchronous, so the result is wrapped in a
        /// completed task.
        /// </summary>
        Task<bool> InsertPageAsync(Page page, IBasePageViewModel beforeViewModel)
        {
            if (beforeViewModel == null)
            {
                return Task.FromResult(false);
            }
            
            var navigation = GetViewModelNavigation(beforeViewModel);
            if (navigation == null)
            {
                return Task.FromResult(false);
            }

            var pageToInsertBefore = GetViewModelPage(navigation, beforeViewModel);
            if (pageToInsertBefore == null)
            {
                return Task.FromResult(false);
            }
            
            navigation.InsertPageBefore(page, pageToInsertBefore);
            return Task.FromResult(true);
        }
        
        #endregion

        #region INavigationRouter implementation

        /// <summary>
        /// Throws when no page type is registered for the view model type, or when the constructed
        /// page does not implement `IBasePage`. The view model is assigned only after both checks
        /// pass.
        /// </summary>
        public Page CreatePage(IBasePageViewModel viewModel)
        {
            var viewModelType = viewModel.GetType();
            var view = CreatePage(RegistrationViews.GetPageType(viewModelType), viewModelType);
            var page = CheckPage(view);
            
            _logger.InformationEx($"{view.GetType()}.ViewModel = viewModel;");
            
            page.ViewModel = viewModel;
            
            _logger.InformationEx($"{view.GetType()}.ViewModel = viewModel; - Finished");
            return view;

            Page CreatePage(Type? viewType, Type viewModelType)
            {
                if (viewType == null)
                {
                    throw new Exception(
                        $"Cannot found Page for '{viewModelType}'. Check that you use PagePresentation attribute for your Page");
                }

                var page = BaseCompositionRoot.Container.IocConstruct<Page>(viewType);
                // Every page built here has the navigation bar hidden.
                Xamarin.Forms.NavigationPage.SetHasNavigationBar(page, false);
                return page;
            }

            IBasePage CheckPage(Page? pageObject)
            {
                if (pageObject is not IBasePage basePage)
                {
                    throw new Exception($"{pageObject?.GetType()} should implement interface IBasePage");
                }

                return basePage;
            }
        }

        /// <summary>
        /// Shows a toast with no dismiss timer; `isClose: true` lets `CloseCurrentToastAsync`
        /// remove it. When the network service asks for toasts with tabs while tabs are visible,
        /// false is returned without pushing. Otherwise the toast is pushed and true is returned.
        /// </summary>
        public async Task<bool> ShowToastWithoutCloseAsync(string message, ToastContainerType containerType = ToastContainerType.Default, System.Drawing.Color? backgroundColor = null)
        {
            if (_currentToast != null)
            {
                await CloseToastAsync(_currentToast);
            }

            IPopupContainer? popupContainer = MainPopupContainer;
            var displayInTabs = false;
            if (containerType == ToastContainerType.Default || containerType == ToastContainerType.InTab)
            {
                if (TabbedPage != null && IsTabbedPageAppeared)
                {
                    displayInTabs = true;
                    popupContainer = TabbedPage.GetPopupContainer();
                }
            }
            
            if (popupContainer != null)
            {
                _currentToast = new ToastPopupPage(message, !displayInTabs, toast =>
                    {
                        if (IsTabbedPageAppeared && _networkService != null)
                        {
                            _networkService.ShowNetworkIssueToastWithTabs = true;
                        }
                        CloseToastAsync(toast);
                    },
                    backgroundColor, isClose: true);

                if (_networkService != null)
                {
                    _networkService.IsNetworkIssueToastShown = IsTabbedPageAppeared;
                    if (_networkService.ShowNetworkIssueToastWithTabs && IsTabbedPageAppeared)
                    {
                        await CloseCurrentToastAsync();
                        return false;
                    }
                }

                await popupContainer.PushPopupPageAsync(_currentToast, true);
                return true;
            }

            return true;
        }
        
        /// <summary>
        /// Acts only on a current toast whose `IsClose` is true, and clears it only when it is
        /// found in its container's stack.
        /// </summary>
        public Task CloseCurrentToastAsync()
        {
            if (_currentToast is not { IsClose: true })
            {
                return Task.CompletedTask;
            }

            var popupContainer = _currentToast.GetPopupContainer();
            if (popupContainer != null && popupContainer.PopupStack.Contains(_currentToast))
            {
                popupContainer.RemovePopupPageAsync(_currentToast, animate: true);
                _currentToast = null;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Does nothing without an application or when a main page is already set. Only a call with
        /// a start page builds the navigation and popup container; without one, the existing
        /// `MainPopupContainerPage` is assigned even if it is null.
        /// </summary>
        public void CheckMainPage(Xamarin.Forms.Page? startPage = null)
        {
            if (Xamarin.Forms.Application.Current == null || Xamarin.Forms.Application.Current.MainPage != null)
            {
                return;
            }
            
            if (startPage != null)
            {
                MainNavigationPage = new RootNavigationPage(startPage);
                MainPopupContainerPage = new PopupContainerPage(MainNavigationPage);
            }
            
            Xamarin.Forms.Application.Current.MainPage = MainPopupContainerPage;
        }

        /// <summary>
        /// Reverse lookup. If several tabs share one type, the first match in dictionary
        /// enumeration order wins.
        /// </summary>
        public TabMenuItemEnum? GetRegisteredViewModelTab(Type viewModelType)
        {
            if (_tabViewModels.ContainsValue(viewModelType))
            {
                return _tabViewModels.First(pair => pair.Value == viewModelType).Key;
            }

            return null;
        }
        
        /// <summary>
        /// Registering a tab again replaces its earlier view model type.
        /// </summary>
        public void RegisterTabViewModel<TViewModel>(TabMenuItemEnum tab)
            where TViewModel : IBasePageViewModel
        {
            _tabViewModels[tab] = typeof(TViewModel);
        }
        
        #endregion

        #region For Xaml

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SendPageClosing(IBasePageViewModel viewModel, Xamarin.Forms.Page page)
        {
            // The page is passed as `IBasePage`, which is null when the page does not implement
            // it.
            PageClosing?.Invoke(this, new RouterNavigationEventArgs(viewModel, page as IBasePage));
        }   
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SendPageClosed(IBasePageViewModel viewModel, Xamarin.Forms.Page page)
        {
            PageClosed?.Invoke(this, new RouterNavigationEventArgs(viewModel, page as IBasePage));
        }

        #endregion

        #region Tabs
        
        private Type GetTabViewModelType(TabMenuItemEnum tab)
        {
            if (!_tabViewModels.ContainsKey(tab))
            {
                throw new ArgumentOutOfRangeException(tab.ToString(), "Tab ViewModel must be registered");
            }

            return _tabViewModels[tab];
        }
        
        /// <summary>
        /// Only tab pages whose view model implements `ITabSelectionViewModelAware` are notified. A
        /// tab with no page is skipped silently.
        /// </summary>
        private void NotifyTabPagesAboutSelecting(TabMenuItemEnum tab, bool sameTab)
        {
            var page = TabbedPage?.GetPage(tab) as IBasePage;
            if (page != null)
            {
                if (page.ViewModel is ITabSelectionViewModelAware selectionAware)
                {
                    selectionAware.OnCurrentTabSelected(sameTab);
                }
            }
        }  
                
        private void NotifyTabPagesAboutUnselecting(TabMenuItemEnum tab)
        {
            var page = TabbedPage?.GetPage(tab) as IBasePage;
            if (page != null)
            {
                if (page.ViewModel is ITabSelectionViewModelAware selectionAware)
                {
                    selectionAware.OnCurrentTabUnselected();
                }
            }
        }

        /// <summary>
        /// Returns false when the tab has no page or its view model is not selection-aware, so the
        /// tab switch proceeds.
        /// </summary>
        private bool TabIntersectsSelection(TabMenuItemEnum tab)
        {
            var page = TabbedPage?.GetPage(tab) as IBasePage;
            if (page != null)
            {
                if (page.ViewModel is ITabSelectionViewModelAware selectionAware)
                {
                    return selectionAware.OnInterceptTabSelection();
                }
            }

            return false;
        }
        #endregion
    }
}
