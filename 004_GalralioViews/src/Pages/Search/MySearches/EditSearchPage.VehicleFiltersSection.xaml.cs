/*
 * Builds the vehicle-filter section of the saved-search editing page in code, binding each control
 * by a string path against the binding context the returned view inherits from the page.
 * CreateVehicleFiltersSection stacks a price-deviation entry, a price-deviation cell, a mileage
 * from/to row, an ads-type host and the transmission and engine cells. The three cells come from
 * CreateFilterCell, which varies only by property prefix and by whether availability is bound. The
 * paths are plain strings, so renaming a view-model property is not caught by the compiler.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Refit;
using Splat;
using ReactiveUI.XamForms;
using Syncfusion.SfPicker.XForms;
using Xamarin.CommunityToolkit.Markup;

using System.Reactive.Linq;

using Galralio.Core;
using Galralio.Views.Base;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Search.MySearches;

namespace Galralio.Views.Pages.Search.MySearches
{
    /// <summary>
    /// Saved search editing screen
    /// </summary>
    public partial class EditSearchPage : ToolbarContentPage<EditSearchPageViewModel>
    {

        /// <summary>
        /// No BindingContext is set here, so every path resolves against the page's view model.
        /// </summary>
        private View CreateVehicleFiltersSection()
        {
            var priceDeviationInput = new Entry();
            priceDeviationInput.SetBinding(Entry.PlaceholderProperty, "PriceDeviation.Placeholder", BindingMode.TwoWay);
            priceDeviationInput.SetBinding(IsEnabledProperty, "PriceDeviation.IsAvailable", BindingMode.TwoWay);
            // The tap runs PriceDeviation.TapCommand without a CommandParameter.
            var priceDeviationInputTap = new TapGestureRecognizer();
            priceDeviationInputTap.SetBinding(TapGestureRecognizer.CommandProperty, "PriceDeviation.TapCommand");
            priceDeviationInput.GestureRecognizers.Add(priceDeviationInputTap);

            // Passing true ties the cell's enabled state to PriceDeviation.IsAvailable, the same
            // property that gates the entry above.
            var priceDeviationCell = CreateFilterCell("PriceDeviation", true);

            var mileageTitle = new Label();
            mileageTitle.SetBinding(Label.TextProperty, "Mileage.Title");

            // A numeric keyboard only changes the on-screen layout; it does not limit what text
            // reaches the bound value.
            var mileageFrom = new Entry { Keyboard = Keyboard.Numeric };
            mileageFrom.SetBinding(Entry.PlaceholderProperty, "Mileage.FromPlaceholder");
            mileageFrom.SetBinding(Entry.TextProperty, "Mileage.SelectedMinValue", BindingMode.TwoWay);

            var mileageTo = new Entry { Keyboard = Keyboard.Numeric };
            mileageTo.SetBinding(Entry.PlaceholderProperty, "Mileage.ToPlaceholder");
            mileageTo.SetBinding(Entry.TextProperty, "Mileage.SelectedMaxValue", BindingMode.TwoWay);
            // Only the upper-bound field runs AfterEditingCommand on return, so finishing the
            // lower field does not trigger it.
            mileageTo.SetBinding(Entry.ReturnCommandProperty, "Mileage.AfterEditingCommand");

            // Two star columns split the row width evenly between the from and to fields.
            var mileageRange = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            mileageRange.Children.Add(mileageFrom, 0, 0);
            mileageRange.Children.Add(mileageTo, 1, 0);

            var adsType = new ContentView();
            // Everything placed inside this view binds relative to AdsTypeComponent rather than to
            // the page's view model.
            adsType.SetBinding(BindingContextProperty, "AdsTypeComponent");

            // Passing false leaves these cells enabled whatever the filter's availability.
            var transmissionTypeCell = CreateFilterCell("TransmissionType", false);
            var engineTypeCell = CreateFilterCell("EngineType", false);

            return new StackLayout
            {
                Children =
                {
                    priceDeviationInput,
                    priceDeviationCell,
                    mileageTitle,
                    mileageRange,
                    adsType,
                    transmissionTypeCell,
                    engineTypeCell
                }
            };
        }

        /// <summary>
        /// Builds a titled value row with a clear button, all bound under filterPath. For example,
        /// "EngineType" binds "EngineType.Title", "EngineType.Value" and "EngineType.ClearCommand".
        /// </summary>
        private static View CreateFilterCell(string filterPath, bool bindAvailability)
        {
            var title = new Label();
            title.SetBinding(Label.TextProperty, filterPath + ".Title");

            var value = new Entry();
            value.SetBinding(Entry.TextProperty, filterPath + ".Value", BindingMode.TwoWay);

            var clearButton = new Button { Text = "✕" };
            clearButton.SetBinding(Button.CommandProperty, filterPath + ".ClearCommand");

            // The title spans the first row. The second row puts the value in the star column and
            // the clear button in the auto-width column.
            var cell = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            cell.Children.Add(title, 0, 0);
            cell.Children.Add(value, 0, 1);
            cell.Children.Add(clearButton, 1, 1);

            // The recognizer sits on the whole grid, so a tap anywhere in the cell runs the
            // filter's TapCommand.
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, filterPath + ".TapCommand");
            cell.GestureRecognizers.Add(tap);

            if (bindAvailability)
            {
                cell.SetBinding(IsEnabledProperty, filterPath + ".IsAvailable", BindingMode.TwoWay);
            }

            return cell;
        }
    }
}
