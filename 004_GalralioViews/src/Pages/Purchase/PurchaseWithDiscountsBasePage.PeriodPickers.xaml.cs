/*
 * Binds a purchase-with-discounts view model to the page's period buttons, custom date pickers,
 * summary labels, charts and price-changes picker, pie chart and legend. Inside WhenActivated,
 * BindUI passes each command and binding to the disposal callback so they are released on
 * deactivation. View model observables open the custom period and price-change pickers. XAML event
 * handlers send date and month changes to SelectCustomPeriod, map the picker's string selection
 * back to a PriceChangesItemVm, open a date picker from a tapped label, and disable future dates.
 * SetAccessibilityIdentifiers sets automation ids and localized texts, and it reads ViewModel,
 * which must already be set.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Purchase;
using Galralio.Extensions;
using Galralio.Helpers;
using Galralio.Messenger.Base;
using Galralio.Resources;
using Galralio.ViewModels.Base;
using Galralio.Views.Base;
using Splat;
using Syncfusion.XForms.Picker;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Purchase
{
    [Xamarin.Forms.Xaml.XamlFilePath("Views/Pages/Purchase/PurchaseWithDiscountsBasePage.xaml")]
    public partial class PurchaseWithDiscountsBasePage : ToolbarContentPage<IPurchaseWithDiscountsBasePageVM>
    {
        public PurchaseWithDiscountsBasePage()
        {
            InitializeComponent();
        }

        protected override void BindUI()
        {
            base.BindUI();
            // Everything handed to d is disposed when the page deactivates, so commands and
            // bindings do not outlive the visible page.
            this.WhenActivated(
                d =>
                {
                    d(ViewModel.RefreshCommand);
                    d(ViewModel.SelectCurrentPeriodCommand);
                    d(ViewModel.SelectLastPeriodsCommand);

                    // Each emission only opens the picker, and its payload is ignored.
                    d(ViewModel.ShowCustomPeriodPicker.Subscribe(_ => PeriodPicker.IsOpen = true));
                    d(ViewModel.ShowPriceChangePicker.Subscribe(_ => PriceChangesPicker.IsOpen = true));

                    d(ViewModel.CloseCustomPeriodCommand);

                    d(ViewModel.SelectCustomPeriodCommand);
                    d(ViewModel.CloseSuggestPeriodCommand);

                    // This is a two-way binding, so the pull-to-refresh gesture sets IsRefreshing
                    // and the view model can clear it to stop the spinner.
                    d(this.Bind(
                        ViewModel,
                        vm => vm.IsRefreshing,
                        v => v.PurchasesRefreshView.IsRefreshing));
                    d(this.Bind(ViewModel, vm => vm.StartDate, v => v.StartDateLabel.Text));
                    d(this.Bind(ViewModel, vm => vm.EndDate, v => v.EndDateLabel.Text));
                    d(this.Bind(
                        ViewModel,
                        vm => vm.StartCustomDate,
                        v => v.StartDatePicker.Date));
                    d(this.Bind(
                        ViewModel,
                        vm => vm.EndCustomDate,
                        v => v.EndDatePicker.Date));
                    d(this.BindCommand(
                        ViewModel,
                        vm => vm.SelectCustomPeriodCommand,
                        v => v.CustomPeriodPickerButton));
                    d(this.BindCommand(
                        ViewModel,
                        vm => vm.ResetCustomPeriodCommand,
                        v => v.ResetCustomPeriodButton));
                    // The parameter factory runs on each tap, so dates follow the current day.
                    // AddDays(-6) gives seven days including today: on the 10th the range is the
                    // 4th to the 10th.
                    d(this.BindCommand(
                        ViewModel,
                        vm => vm.SelectLastPeriodsCommand,
                        v => v.LastSevenDaysButton,
                        () => new SelectLastPeriodsCommandParameter(
                            DateTime.Now.Date.AddDays(-6),
                            DateTime.Now.Date)));
                    // AddDays(-29) gives thirty days including today: on the 30th of a month the
                    // range starts on the 1st.
                    d(this.BindCommand(
                        ViewModel,
                        vm => vm.SelectLastPeriodsCommand,
                        v => v.LastThirtyDaysButton,
                        () => new SelectLastPeriodsCommandParameter(
                            DateTime.Now.Date.AddDays(-29),
                            DateTime.Now.Date)));

                    d(this.Bind(
                        ViewModel,
                        vm => vm.StartCustomDate,
                        v => v.StartDatePicker.Date));
                    d(this.Bind(ViewModel, vm => vm.EndCustomDate, v => v.EndDatePicker.Date));
                    d(ViewModel.SelectCustomPeriodCommand);

                    d(this.OneWayBind(ViewModel, vm => vm.IsChartVisible, v => v.ChartHost.IsVisible));
                    d(this.OneWayBind(ViewModel, vm => vm.ChartVm, v => v.ChartHost.Model));

                    d(this.OneWayBind(ViewModel, vm => vm.CurrentPeriodSessions, v => v.SessionsLabel.Text));
                    d(this.OneWayBind(ViewModel, vm => vm.CurrentPeriodOffers, v => v.OffersLabel.Text));
                    d(this.OneWayBind(ViewModel, vm => vm.CurrentPeriodSpent, v => v.SpentLabel.Text));

                    d(this.OneWayBind(ViewModel, vm => vm.CatalogItems, v => v.CatalogItems.ItemsSource));
                    // The picker receives (Name, flag) tuples, where the flag is false for a null
                    // entry, so a null item becomes (null, false).
                    d(this.OneWayBind(
                        ViewModel,
                        vm => vm.PriceChangesItems,
                        v => v.PriceChangesPicker.ItemsSource,
                        priceChnagesItems =>
                            priceChnagesItems.Select(selector: a => (a?.Name, a != null))));

                    // The first converter passes the view model's selection to the view unchanged.
                    // The second turns a PriceChangesItemVm coming from the view into a (Name,
                    // true) tuple and turns anything else into default.
                    d(this.Bind(
                        ViewModel,
                        vm => vm.SelectedPriceChangesItem,
                        view => view.PriceChangesPicker.SelectedItem,
                        selectedPriceChnageItem => selectedPriceChnageItem,
                        selectedPriceChnageItem =>
                            selectedPriceChnageItem is PriceChangesItemVm nonNullableObject
                                ? (nonNullableObject.Name, true)
                                : default));

                    // This binding uses the same converter pair so the pie chart's selected slice
                    // follows the same SelectedPriceChangesItem as the picker.
                    d(this.Bind(
                        ViewModel,
                        vm => vm.SelectedPriceChangesItem,
                        view => view.PriceChangesPieChart.SelectedChartItem,
                        selectedPriceChnageItem => selectedPriceChnageItem,
                        selectedPriceChnageItem =>
                            selectedPriceChnageItem is PriceChangesItemVm nonNullableObject
                                ? (nonNullableObject.Name, true)
                                : default
                    ));

                    // Unlike the picker and the legend, the pie chart receives the raw item view
                    // models rather than tuples.
                    d(this.OneWayBind(ViewModel, vm => vm.PriceChangesItems, v => v.PriceChangesPieChart.ItemsSource));

                    // Legend entries are (Name, Value, flag) tuples, and the flag is false for
                    // null entries.
                    d(this.OneWayBind(
                            ViewModel,
                            vm => vm.PriceChangesItems,
                            v => v.PriceChangesChartLegend.ItemsSource,
                            priceChnagesItems => priceChnagesItems.Select(a => (a?.Name, a?.Value, a != null))
                        )
                    );

                    d(ViewModel.NavigateToProductCardCommand);
                    d(ViewModel.ClosePriceChangePickerCommand);

                    // The view model item is boxed to object for the legend. A non-null value
                    // coming back becomes a (Name, object) tuple, and null becomes default.
                    d(this.Bind(
                        ViewModel,
                        vm => vm.SelectedPriceChangesItem,
                        v => v.PriceChangesChartLegend.SelectedItem,
                        a => (object)a,
                        a => a != null
                            ? (a.Name, (object)a)
                            : default));
                });
        }

        protected override void SetAccessibilityIdentifiers()
        {
            base.SetAccessibilityIdentifiers();

            ToolbarItemButton.AutomationId = AccessibilityIdentifiers.ForBasePages.ToolbarItemButton;
            PurchasesRefreshView.AutomationId = AccessibilityIdentifiers.ForBasePages.SwipeToRefresh;

            // Button texts come from the view model's resources, so ViewModel must be assigned
            // before this method runs.
            ToolbarItemButton.Text = ViewModel.Resources.GetString(StringKey.Filter);

            LastSevenDaysButton.Text = ViewModel.Resources.GetString(StringKey.LastSevenDays);
            LastThirtyDaysButton.Text = ViewModel.Resources.GetString(StringKey.LastThirthtyDays);
            CustomPeriodPickerButton.Text = ViewModel.Resources.GetString(StringKey.ToSpecifyAnotherPeriod);

            ResetCustomPeriodButton.Text = ViewModel.Resources.GetString(StringKey.Reset);

            ResetCustomPeriodButton.AutomationId = AccessibilityIdentifiers.ForPurchaseWithDiscountsPage.ResetCustomPeriod;

            // Each time the custom period picker is shown, its header is rebuilt on the UI thread
            // as "start - end" from the date labels, so it uses whatever text the StartDate and
            // EndDate bindings last produced.
            ViewModel.ShowCustomPeriodPicker.ObserveOn(DispatcherHelper.UIThread)
                .Subscribe(_ => CurrentSelectedPeriodLabel.Text = $"{StartDateLabel.Text} - {EndDateLabel.Text}");

            PriceChangesPicker.Title = ViewModel.Resources.GetString(StringKey.PriceChangesByCatalogs);

            LastSevenDaysButton.AutomationId = AccessibilityIdentifiers.ForPurchaseWithDiscountsPage.LastSevenDays;
            LastThirtyDaysButton.AutomationId = AccessibilityIdentifiers.ForPurchaseWithDiscountsPage.LastThirtyDays;
            CustomPeriodPickerButton.AutomationId = AccessibilityIdentifiers.ForPurchaseWithDiscountsPage.CustomPeriod;
            PriceChangesPicker.AutomationId = AccessibilityIdentifiers.ForPurchaseWithDiscountsPage.PriceChanges;
        }

        /// <summary>
        /// The event args are ignored, and any date change makes the view model re-apply the custom
        /// period.
        /// </summary>
        private void DatePicker_OnValueChanged(object sender, ValueEventArgs e)
        {
            ViewModel.SelectCustomPeriod();
        }

        /// <summary>
        /// Selecting a month name is handled the same way as a date change.
        /// </summary>
        private void MonthView_OnMonthNameSelected(object sender, MonthNameSelectedEventArgs e)
        {
            ViewModel.SelectCustomPeriod();
        }

        private void PriceChangePickerView_OnValueChanged(object sender, ValueEventArgs e)
        {
            // Only a string selection is acted on, and any other item type leaves the view model
            // unchanged.
            var catalogItem = PriceChangesPicker.SelectedItem;

            // The selection is replaced only when the picker holds a non-blank name and either
            // no PriceChangesItemVm is selected yet or the names differ. This skips redundant sets
            // that would feed back through the two-way bindings.
            if (catalogItem is string name
                && !string.IsNullOrWhiteSpace(name)
                && (ViewModel.SelectedPriceChangesItem is not PriceChangesItemVm priceChangesItemVm
                    || !priceChangesItemVm.Name.Equals(name)))
            {
                // The first item whose Name equals the picked name wins when names repeat, and no
                // match sets the selection to null.
                ViewModel.SelectedPriceChangesItem =
                    ViewModel.PriceChangesItems.FirstOrDefault(a => a.Name.Equals(name));
            }
        }

        private void DateLabel_OnTapped(object sender, EventArgs e)
        {
            // Both date labels share this handler, and the label's AutomationId decides which
            // picker opens. Senders that are not a Label are ignored.
            if (sender is not Label { AutomationId: var automationId })
            {
                return;
            }

            // A label whose id matches neither the start nor the end identifier does nothing.
            if (string.Equals(
                automationId,
                AccessibilityIdentifiers.ForPurchaseWithDiscountsPage.StartSelectedDate,
                StringComparison.InvariantCulture))
            {
                // The picker is reset to the view model's start date before it opens, so it shows
                // that value, and is then focused and opened.
                StartDatePicker.Date = ViewModel.StartCustomDate;
                StartDatePicker.Focus();
                StartDatePicker.IsOpen = true;
            }
            else if (string.Equals(
                automationId,
                AccessibilityIdentifiers.ForPurchaseWithDiscountsPage.EndSelectedDate,
                StringComparison.InvariantCulture))
            {
                // The end picker follows the same sequence using EndCustomDate.
                EndDatePicker.Date = ViewModel.EndCustomDate;
                EndDatePicker.Focus();
                EndDatePicker.IsOpen = true;
            }
        }

        private void DatePicker_OnQueryDateInfo(object? sender, QueryDateInfoEventArgs e)
        {
            // Only days strictly after today's local date are disabled, so today stays selectable:
            // on the 10th, the 11th and later cannot be picked.
            if (e.Date > DateTime.Now.Date)
            {
                e.IsEnable = false;
            }
        }
    }
}
