/*
 * Builds a bottom tab bar holding one item view per tab value, each in its own equal-width star
 * column of a grid, and keeps the items' selected state in step with the bindable SelectedTab.
 * Taps on an item are turned back into their tab value, reported to the clickstream service, then
 * re-raised through TabTapped for the host page. HideTabs and ShowTabs toggle a tab's visibility
 * by removing or re-adding its item and collapsing or restoring its column. Column indexes are
 * fixed in the constructor, and ShowTabs later recovers a column from the tab's position in Items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dorvira.Clickstream.Client;
using Dorvira.Clickstream.Generated.Events;
using DynamicData;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Effects;
using Galralio.Extensions.Forms;
using Galralio.Views.Controls;
using Xamarin.Forms;

namespace Galralio.Views.TabbedPage
{
    public class CustomTabBarView : ContentView
    {
        /// <summary>
        /// Grid whose column N holds the Nth tab added in the constructor; hidden tabs keep their
        /// column at zero width.
        /// </summary>
        private readonly LightGrid _tabBarView;

        /// <summary>
        /// Maps each tab value to its item view; the constructor adds one entry per value, and tap
        /// handling and ShowTabs both look items up here.
        /// </summary>
        public Dictionary<TabMenuItemEnum, CustomTabBarItemView> Items { get; set; } = new();

        public CustomTabBarView()
        {
            _tabBarView = new LightGrid();
            Content = _tabBarView;

            var col = 0;

            // Columns are assigned in enumeration order, so a tab's column index equals its
            // position among the keys of Items.
            foreach (var tab in Galralio.Core.Extensions.EnumExtensions.EnumerateValues<TabMenuItemEnum>())
            {
                var (title, icon, id) = GetTabInfo(tab);
                var item = new CustomTabBarItemView()
                {
                    Icon = icon,
                    Text = title,
                    AutomationId = id,
                    HasMessage = tab == TabMenuItemEnum.Main ||
                                 tab == TabMenuItemEnum.Services,
                    HasBadge = tab == TabMenuItemEnum.Services
                };

                // Sets the accessibility name as well, so UI automation can find each item by the
                // same id.
                AutomationProperties.SetName(item, id);

                item.Tapped += OnTabItem_OnTapped;

                Items.Add(tab, item);

                // Star widths split the bar evenly: with five visible tabs, each takes a fifth of
                // the width.
                _tabBarView.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                _tabBarView.Children.Add(item, col, 0);

                col++;
            }

            // Main must exist in Items here, since every value of the enum was added above; the
            // indexer would throw otherwise.
            var firstTab = Items[TabMenuItemEnum.Main];
            TooltipEffect.SetTooltipTag(firstTab, "SearchStories");
            TooltipEffect.SetTooltipSize(firstTab, new Size(32, 32));

            SetBackground();
            // Applies the default SelectedTab right away, so one item is highlighted before any
            // binding sets a value.
            UpdateSelected();
        }

        public TabMenuItemEnum SelectedTab
        {
            get => (TabMenuItemEnum)GetValue(SelectedTabProperty);
            set => SetValue(SelectedTabProperty, value);
        }

        public static readonly BindableProperty SelectedTabProperty
            = BindableObjectExtensions.Create<TabMenuItemEnum, CustomTabBarView>(
                nameof(SelectedTab),
                defaultValue: TabMenuItemEnum.Search,
                defaultBindingMode: BindingMode.OneWay);

        public event EventHandler<TabMenuItemEnum> TabTapped;

        /// <summary>
        /// Hiding the Market tab of five leaves four star columns that each take a quarter of the
        /// width, because the emptied column is shrunk to zero. Repeating a tab, or hiding one
        /// already hidden, is skipped by the Contains check.
        /// </summary>
        public void HideTabs(params TabMenuItemEnum[] tabs)
        {
            foreach (var tab in tabs)
            {
                var item = Items[tab];

                if (!_tabBarView.Children.Contains(item))
                {
                    continue;
                }

                _tabBarView.Children.Remove(item);
                // Grid.GetColumn still returns the item's column after removal, because the
                // attached value stays on the item.
                _tabBarView.ColumnDefinitions[Grid.GetColumn(item)].Width = new GridLength(0);
            }
        }

        public void ShowTabs(params TabMenuItemEnum[] tabs)
        {
            foreach (var tab in tabs)
            {
                var item = Items[tab];

                if (_tabBarView.Children.Contains(item))
                {
                    continue;
                }

                // This relies on Items enumerating its keys in constructor order, which is what
                // made the key position equal the column index.
                var col = Items.Select(i => i.Key).IndexOf(tab);

                _tabBarView.ColumnDefinitions[col].Width = new GridLength(1, GridUnitType.Star);
                _tabBarView.Children.Add(item, col, 0);
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Runs on every SelectedTab change, including values set through a binding, because
            // SetValue raises OnPropertyChanged.
            if (propertyName == nameof(SelectedTab))
            {
                UpdateSelected();
            }
        }

        /// <summary>
        /// Exactly one item is marked selected when SelectedTab is a key of Items; otherwise none
        /// is.
        /// </summary>
        private void UpdateSelected()
        {
            foreach (var (tab, item) in Items)
            {
                item.IsSelected = tab == SelectedTab;
            }
        }

        /// <summary>
        /// Tapping does not change SelectedTab here; the selection moves only when the host sets it
        /// in response to TabTapped.
        /// </summary>
        private void OnTabItem_OnTapped(object sender, EventArgs e)
        {
            // Matches the sender by reference against the stored item views; only those views are
            // subscribed to this handler.
            var (tab, _) = Items.First(p => p.Value == sender);

            SendTabItemClickedAnalytics(tab);

            TabTapped?.Invoke(this, tab);
        }

        /// <summary>
        /// Tabs with no event in the switch map to null, so nothing is sent for them.
        /// </summary>
        private static void SendTabItemClickedAnalytics(TabMenuItemEnum tab)
        {
            IClickstreamEvent? @event = tab switch
            {
                TabMenuItemEnum.Main => new LorvitraMenuMainV0(),
                TabMenuItemEnum.Search => new LorvitraMenuSearchV0(),
                TabMenuItemEnum.Services => new LorvitraMenuServicesV0(),
                TabMenuItemEnum.Favorite => new LorvitraMenuFavoritesV0(),
                TabMenuItemEnum.Market => new LorvitraMenuMarketV0(),
                _ => null
            };

            if (@event is not null)
            {
                ClickstreamProvider.Instance.Send(@event);
            }
        }

        private void SetBackground()
        {
            BackgroundColor = CoreColors.BgBaseTabBar;

            // Reads the color again whenever the system theme changes, so the bar picks up
            // whatever value it returns under the new theme.
            Application.Current.RequestedThemeChanged += (_, _) =>
            {
                BackgroundColor = CoreColors.BgBaseTabBar;
            };
        }

        /// <summary>
        /// Returns the display text, the icon glyph and the automation id for a tab; an unmapped
        /// value gets three empty strings.
        /// </summary>
        private (string title, string icon, string id) GetTabInfo(TabMenuItemEnum tab)
             => tab switch
             {
                 TabMenuItemEnum.Main => ("Главная", "\uE8BF", "mainMenuHomeBtn"),
                 TabMenuItemEnum.Search => ("Поиск", "\uE8C3", "mainMenuSearchBtn"),
                 TabMenuItemEnum.Services => ("Сервисы", "\uE8C2", "mainMenuServiceBtn"),
                 TabMenuItemEnum.Favorite => ("Избранное", "\uE8C0", "mainMenuFavoriteBtn"),
                 TabMenuItemEnum.Market => ("Рынок", "\uE8C1", "mainMenuMarketBtn"),
                 _ => (string.Empty, string.Empty, string.Empty)
             };
    }
}
