/*
 * Builds the vehicle-specific filter sections of the search edit page in code rather than XAML.
 * Each control is bound by a path string such as "EngineVolume.Title", which resolves against
 * whatever binding context the views inherit once they are placed on the page. Select-style
 * filters show a read-only value that opens a choice when tapped and has a clear button. Range
 * filters offer two numeric entries that write back to the bound values and run a command when
 * editing ends.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Behaviors;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.MySearches;
using Galralio.Views.Base;
using ReactiveUI.XamForms;

namespace Galralio.Views.Pages.Search.MySearches
{
    public partial class EditSearchPage : ToolbarContentPage<EditSearchPageViewModel>
    {
        /// <summary>
        /// Returns five sections in a fixed order: engine volume, power, body type, body color,
        /// wheel drive. The body color and wheel drive sections are hidden while their IsAvailable
        /// is false.
        /// </summary>
        private View[] CreateVehicleFilterViews()
        {
            var engineVolume = CreateSelectFilterView("EngineVolume", true);

            var powerEngine = CreateMinMaxFilterView("PowerEngine");

            var bodyType = CreateSelectFilterView("BodyType", true);

            // Passing false skips the placeholder binding, so the body color field shows no hint
            // text when it is empty.
            var bodyColor = CreateSelectFilterView("BodyColor", false);
            bodyColor.SetBinding(VisualElement.IsVisibleProperty, "BodyColor.IsAvailable");

            var wheelDriveTitle = new Label();
            wheelDriveTitle.SetBinding(Label.TextProperty, "WheelDrive.Title");

            // This section holds only the bound title label and offers no value control.
            var wheelDrive = new StackLayout { Children = { wheelDriveTitle } };
            wheelDrive.SetBinding(VisualElement.IsVisibleProperty, "WheelDrive.IsAvailable");

            return new View[] { engineVolume, powerEngine, bodyType, bodyColor, wheelDrive };
        }

        private static View CreateSelectFilterView(string filterPath, bool bindPlaceholder)
        {
            var title = new Label();
            title.SetBinding(Label.TextProperty, $"{filterPath}.Title");

            // InputTransparent stops the entry from taking focus or opening a keyboard, so a touch
            // reaches the grid's tap recognizer and runs TapCommand instead.
            var value = new Entry { InputTransparent = true };
            value.SetBinding(Entry.TextProperty, $"{filterPath}.Value");
            if (bindPlaceholder)
            {
                value.SetBinding(Entry.PlaceholderProperty, $"{filterPath}.Placeholder");
            }

            var clearButton = new Button { Text = "×" };
            clearButton.SetBinding(Button.CommandProperty, $"{filterPath}.ClearCommand");

            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, $"{filterPath}.TapCommand");

            // The star column lets the value stretch, while the auto column keeps the clear button
            // at its natural width on the right.
            var field = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            field.Children.Add(value, 0, 0);
            field.Children.Add(clearButton, 1, 0);
            field.GestureRecognizers.Add(tap);

            return new StackLayout { Children = { title, field } };
        }

        private static View CreateMinMaxFilterView(string filterPath)
        {
            var title = new Label();
            title.SetBinding(Label.TextProperty, $"{filterPath}.Title");

            // Each boundary is bound to its own placeholder and selected-value path under the same
            // filter, for example "PowerEngine.SelectedMinValue".
            var from = CreateBoundaryEntry(filterPath, "FromPlaceholder", "SelectedMinValue");
            var to = CreateBoundaryEntry(filterPath, "ToPlaceholder", "SelectedMaxValue");

            var range = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            range.Children.Add(from, 0, 0);
            range.Children.Add(to, 1, 0);

            return new StackLayout { Children = { title, range } };
        }

        private static Entry CreateBoundaryEntry(string filterPath, string placeholderProperty, string valueProperty)
        {
            var entry = new Entry { Keyboard = Keyboard.Numeric };
            entry.SetBinding(Entry.PlaceholderProperty, $"{filterPath}.{placeholderProperty}");
            // TwoWay binding writes the typed text back to the selected min or max value.
            entry.SetBinding(Entry.TextProperty, $"{filterPath}.{valueProperty}", BindingMode.TwoWay);

            // Unfocused fires when the user leaves the field, so AfterEditingCommand runs once per
            // edit instead of on every keystroke.
            var afterEditing = new EventToCommandBehavior { EventName = nameof(Entry.Unfocused) };
            afterEditing.SetBinding(EventToCommandBehavior.CommandProperty, $"{filterPath}.AfterEditingCommand");
            entry.Behaviors.Add(afterEditing);

            return entry;
        }
    }
}
