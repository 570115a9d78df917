/*
 * Builds, in code, the visual for one row of the model-or-generation selection list. Each row is a
 * one-row grid holding a label and a check box, and tapping anywhere on it runs the item's
 * SelectCommand. Data triggers restyle the label for header and sub-header items. Colors and the
 * bool inverter are read by key from the application-wide resources, so those keys must exist
 * before the template is loaded.
 */
using Xamarin.Forms;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Controls;

namespace Galralio.Views.Pages.Search
{
    public partial class SelectModelOrGenerationPage : ToolbarContentPage<SelectModelOrGenerationPageViewModel>
    {
        private sealed class ModelItemTemplate
        {
            internal object LoadDataTemplate()
            {
                var grid = new LightGrid();
                grid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("40"));
                // The columns are a 16-unit left margin, a star column that takes the rest of the
                // width, and a zero-width column. The label and check box share column 1, and the
                // check box's End alignment pushes it to the right edge.
                grid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("16,*,0"));
                grid.SetValue(AutomationProperties.NameProperty, "modelOrGenerationItem");

                var tapGesture = new TapGestureRecognizer();
                // OneTime reads the command once, when the binding context is set. If the item
                // later swaps SelectCommand, the row keeps the old one.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SelectCommand", BindingMode.OneTime));
                grid.GestureRecognizers.Add(tapGesture);

                var label = new Label
                {
                    FontFamily = "InterRegular",
                    FontSize = 16d,
                };
                Grid.SetColumn(label, 1);
                label.SetBinding(Label.TextProperty, "DisplayName");
                label.TextColor = (Color)GetResource("TextPrimary");

                // These setters override the label's base font, color and size only while IsHeader
                // is true, and they revert when it becomes false.
                var headerTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("IsHeader"),
                    Value = "True",
                };
                headerTrigger.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = "InterSemiBold" });
                headerTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetResource("TextPrimary") });
                headerTrigger.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 18d });
                label.Triggers.Add(headerTrigger);

                var subHeaderTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("IsSubHeader"),
                    Value = "True",
                };
                subHeaderTrigger.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = "InterMedium" });
                subHeaderTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetResource("TextSecondary") });
                subHeaderTrigger.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
                label.Triggers.Add(subHeaderTrigger);

                grid.Children.Add(label);

                var checkBox = new CheckBox
                {
                    HorizontalOptions = LayoutOptions.End,
                };
                Grid.SetColumn(checkBox, 1);
                // The InverseBool converter hides the check box on sub-header rows and shows it on
                // headers and plain items.
                checkBox.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSubHeader", converter: (IValueConverter)GetResource("InverseBool")));
                checkBox.SetBinding(CheckBox.IsCheckedProperty, "IsSelected");
                checkBox.SetBinding(VisualElement.IsEnabledProperty, "IsEnable");
                // Taps pass through to the grid's gesture, so the box only displays IsSelected and
                // never toggles it itself.
                checkBox.InputTransparent = true;
                checkBox.AutomationId = "checkBoxItem";

                grid.Children.Add(checkBox);
                return grid;
            }

            private static object GetResource(string key)
            {
                // The dictionary indexer throws if the key is absent.
                return Application.Current.Resources[key];
            }
        }
    }
}
