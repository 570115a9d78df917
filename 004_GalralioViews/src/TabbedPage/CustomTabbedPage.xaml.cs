/*
 * Hosts one page per tab, a popup layer and the custom tab bar inside a single page, and lays them
 * out itself: the tab bar sits at the bottom at its measured height, and the pages and popup layer
 * fill the space above it. Pages are registered with SetTab and only join the visual children when
 * ShowTab first shows them. ShowTab then also forwards appearing and disappearing to the pages and
 * updates CurrentTab, which is pushed to the tab bar's SelectedTab. Taps on the bar go to the
 * tab-selection command of a MainPageViewModel, and lifecycle and back-button events are passed
 * down to the popup layer and the current page. Compound operations on the page map are done under
 * a lock on that map.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Galralio.Common.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Main;
using Galralio.Core.Views.Base;
using Galralio.Extensions.Forms;
using Galralio.Extensions.Popup;
using Galralio.Views.Base;
using Galralio.Views.Popup;
using Galralio.Views.Popup.Views;
using Xamarin.Forms;
using VPageContainer = Xamarin.Forms.IPageContainer<Xamarin.Forms.Page>;

namespace Galralio.Views.TabbedPage
{
    [PagePresentation(typeof(MainPageViewModel))]
    public class CustomTabbedPage : Page, IBasePage, VPageContainer, IPopupContainerProvider
    {
        /// <summary>
        /// Changing ViewModel copies the new value into BindingContext through OnViewModelChanged.
        /// </summary>
        public static readonly BindableProperty ViewModelProperty
            = BindableObjectExtensions.Create<IBasePageViewModel, CustomTabbedPage>(
                nameof(ViewModel),
                propertyChanged: self => self.OnViewModelChanged,
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CurrentPageProperty
            = BindableObjectExtensions.Create<Page, CustomTabbedPage>(
                nameof(CurrentPage),
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Defaults to Search, the same default as the tab bar's SelectedTab, so the two agree
        /// before any tab is shown.
        /// </summary>
        public static readonly BindableProperty CurrentTabProperty
            = BindableObjectExtensions.Create<TabMenuItemEnum, CustomTabbedPage>(
                nameof(CurrentTab),
                defaultValue: TabMenuItemEnum.Search,
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty PageBoundsProperty
            = BindableObjectExtensions.Create<Rectangle, CustomTabbedPage>(
                nameof(PageBounds),
                defaultValue: Rectangle.Zero,
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty TabBarBoundsProperty
            = BindableObjectExtensions.Create<Rectangle, CustomTabbedPage>(
                nameof(TabBarBounds),
                defaultValue: Rectangle.Zero,
                defaultBindingMode: BindingMode.OneWay);

        private readonly PopupContainerView _popupContainerView;
        private readonly CustomTabBarView _tabBarView;

        /// <summary>
        /// Cached measured size of the tab bar; null means it must be measured again on the next
        /// layout pass.
        /// </summary>
        private Size? _tabBarViewSize;

        /// <summary>
        /// Holds the tabs that have been set, which can be more than the pages currently in
        /// InternalChildren.
        /// </summary>
        private readonly ConcurrentDictionary<TabMenuItemEnum, Page> _pages = new();

        public CustomTabbedPage()
        {
            // The layer itself ignores touches while CascadeInputTransparent false still lets its
            // child popups receive them, so pages underneath stay usable.
            _popupContainerView = new PopupContainerView
            {
                InputTransparent = true,
                CascadeInputTransparent = false
            };

            _tabBarView = new CustomTabBarView { SelectedTab = CurrentTab };
            _tabBarView.MeasureInvalidated += OnTabBarViewMeasureInvalidated;
            _tabBarView.TabTapped += OnTabTapped;

            // The tab bar is added after the popup layer and so is drawn above it; tab pages are
            // later inserted at index 0, below both.
            InternalChildren.Add(_popupContainerView);
            InternalChildren.Add(_tabBarView);

            DisplayHelper.Changed += OnDisplayHelperChanged;

            UpdateSafeArea();
        }

        public Page CurrentPage
        {
            get => (Page)GetValue(CurrentPageProperty);
            private set => SetValue(CurrentPageProperty, value);
        }

        public TabMenuItemEnum CurrentTab
        {
            get => (TabMenuItemEnum)GetValue(CurrentTabProperty);
            private set => SetValue(CurrentTabProperty, value);
        }

        public Rectangle PageBounds
        {
            get => (Rectangle)GetValue(PageBoundsProperty);
            private set => SetValue(PageBoundsProperty, value);
        }

        public Rectangle TabBarBounds
        {
            get => (Rectangle)GetValue(TabBarBoundsProperty);
            private set => SetValue(TabBarBoundsProperty, value);
        }

        public IBasePageViewModel ViewModel
        {
            get => (IBasePageViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (ViewModel is not MainPageViewModel)
            {
                return;
            }

            // The Main tab is made visible only once the bound view model is a MainPageViewModel.
            _tabBarView.ShowTabs(TabMenuItemEnum.Main);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            ViewModel?.ViewAppearing();

            _popupContainerView.SendAppearing();
            CurrentPage?.SendAppearing();

            // The current page's status bar style is reapplied each time this container appears.
            if (CurrentPage is BaseContentPage basePage)
            {
                basePage.SetStatusBarStyle();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            ViewModel?.ViewDisappearing();

            _popupContainerView.SendDisappearing();
            CurrentPage?.SendDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // An open popup takes the back press first; then the current page decides, and the
            // base handling is used only when no page is shown.
            if (_popupContainerView.HandleBackButton())
            {
                return true;
            }

            return CurrentPage?.SendBackButtonPressed() ?? base.OnBackButtonPressed();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(CurrentTab))
            {
                _tabBarView.SelectedTab = CurrentTab;
            }
        }

        /// <summary>
        /// With width 400 and height 800 at origin (0,0), and a tab bar measuring 80 high, pages
        /// and popups get (0,0,400,720) and the tab bar gets (0,720,400,80).
        /// </summary>
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            if (!_tabBarViewSize.HasValue)
            {
                // Measured once and then reused until the tab bar invalidates its measure.
                _tabBarViewSize = _tabBarView.Measure(width, height).Request;
            }

            var tabBarHeight = _tabBarViewSize.Value.Height;

            PageBounds = new(x, y, width, height - tabBarHeight);
            TabBarBounds = new(x, height - tabBarHeight, width, tabBarHeight);

            _tabBarView.Layout(TabBarBounds);

            _popupContainerView.Layout(PageBounds);

            lock (_pages)
            {
                foreach (var page in _pages.Values)
                {
                    // Every set page is laid out, including ones not yet added to the visual
                    // children.
                    page.Layout(PageBounds);
                }
            }
        }

        public IPopupContainer GetPopupContainer(string tag = null)
        {
            // Only the untagged request is served; any non-empty tag returns null.
            if (!string.IsNullOrEmpty(tag))
            {
                return null;
            }

            return _popupContainerView;
        }

        public bool IsTabSet(TabMenuItemEnum tab)
        {
            lock (_pages)
            {
                return IsTabSetInternal(tab);
            }
        }

        public Page GetPage(TabMenuItemEnum tab)
        {
            lock (_pages)
            {
                if (!IsTabSetInternal(tab))
                {
                    return null;
                }

                return _pages[tab];
            }
        }

        /// <summary>
        /// Replacing a tab first runs RemoveTab, so the old page also leaves the visual children.
        /// The new page is only stored here and is not shown until ShowTab.
        /// </summary>
        public void SetTab(TabMenuItemEnum tab, Page page)
        {
            if (IsTabSetInternal(tab))
            {
                RemoveTab(tab);
            }

            lock (_pages)
            {
                _pages[tab] = page;
            }
        }

        public void RemoveTab(TabMenuItemEnum tab)
        {
            lock (_pages)
            {
                if (!IsTabSetInternal(tab))
                {
                    return;
                }

                var page = _pages[tab];

                _pages.Remove(tab, out _);

                if (InternalChildren.Contains(page))
                {
                    InternalChildren.Remove(page);
                }
            }
        }

        /// <summary>
        /// Throws for a tab that was never set. Disappearing goes only to a different previous
        /// page, while appearing is sent to the shown page on every call, even when it was already
        /// current.
        /// </summary>
        public void ShowTab(TabMenuItemEnum tab)
        {
            lock (_pages)
            {
                if (!IsTabSetInternal(tab))
                {
                    throw new InvalidOperationException($"{tab} has not been set");
                }

                var page = _pages[tab];

                if (!InternalChildren.Contains(page))
                {
                    // Inserting at index 0 keeps the page beneath the popup layer and the tab bar.
                    InternalChildren.Insert(0, page);
                }

                if (CurrentPage != page)
                {
                    CurrentPage?.SendDisappearing();
                }

                CurrentPage = page;
                // Setting CurrentTab also moves the tab bar's highlight through OnPropertyChanged.
                CurrentTab = tab;

                page.SendAppearing();
            }
        }

        public void ClearTabs()
        {
            lock (_pages)
            {
                foreach (var page in _pages.Values)
                {
                    if (InternalChildren.Contains(page))
                    {
                        InternalChildren.Remove(page);
                    }
                }

                _pages.Clear();
            }
        }

        public IReadOnlyList<Page> GetAllPages()
            => _pages.Values.ToList();

        private bool IsTabSetInternal(TabMenuItemEnum tab)
            => _pages.ContainsKey(tab);

        /// <summary>
        /// Clears the cached size and forces a new layout, for example after UpdateSafeArea changes
        /// the tab bar's bottom padding.
        /// </summary>
        private void OnTabBarViewMeasureInvalidated(object sender, EventArgs e)
        {
            _tabBarViewSize = null;
            ForceLayout();
        }

        private void OnDisplayHelperChanged(object sender, EventArgs e)
        {
            UpdateSafeArea();
        }

        private void UpdateSafeArea()
        {
            // Pads the bottom of the tab bar by the device's bottom safe-area inset, so tab items
            // stay clear of that area.
            _tabBarView.Padding = new Thickness(0, 0, 0, DisplayHelper.BottomSafeArea);
        }

        private void OnTabTapped(object sender, TabMenuItemEnum tab)
        {
            // Taps do nothing unless the view model is a MainPageViewModel whose command accepts
            // the tapped tab.
            var cmd = (ViewModel as MainPageViewModel)?.TabSelectedCommand;

            if (cmd is not null && cmd.CanExecute(tab))
            {
                cmd.Execute(tab);
            }
        }

        private void OnViewModelChanged(IBasePageViewModel oldvalue, IBasePageViewModel newvalue)
        {
            // Skips reassigning BindingContext when the same view model is set again.
            if (oldvalue == newvalue)
            {
                return;
            }

            BindingContext = newvalue;
        }
    }
}
