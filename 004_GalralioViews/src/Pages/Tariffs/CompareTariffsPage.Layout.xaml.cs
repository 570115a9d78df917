/*
 * Builds the tariff comparison page in code as a scrolling vertical stack of rows, each row a grid
 * with one equal-width cell per tariff. Every cell is bound by a string path into the page's view
 * model, so the layout holds no data and updates only through bindings. Option cells show an icon
 * and its color taken from a per-tariff option object, while value cells show a property's text
 * directly. Calling BindProperties replaces the page's whole Content.
 */
using Xamarin.Forms;

using Galralio.Core.ViewModels.Tariffs;
using Galralio.Core.ViewModels.Tariffs.Items;
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Tariffs
{
    public partial class CompareTariffsPage : ToolbarContentPage<CompareTariffsPageViewModel>
    {

        private void BindProperties()
        {
            // Each row sizes its own columns, so a three-cell row gives each cell a third of the
            // width and a four-cell row gives each a quarter.
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        CreateOptionRow(
                            CreateOptionIconLabel(nameof(CompareTariffsPageViewModel.InstantStartTariff)),
                            CreateOptionIconLabel(nameof(CompareTariffsPageViewModel.InstantComfortTariff)),
                            CreateOptionIconLabel(nameof(CompareTariffsPageViewModel.InstantBusinessTariff))),

                        CreateOptionRow(
                            CreateOptionIconLabel(nameof(CompareTariffsPageViewModel.TransitionsFreeTariff), false),
                            CreateOptionIconLabel(nameof(CompareTariffsPageViewModel.TransitionsStartTariff)),
                            CreateOptionIconLabel(nameof(CompareTariffsPageViewModel.TransitionsComfortTariff)),
                            CreateOptionIconLabel(nameof(CompareTariffsPageViewModel.TransitioinsBusinessTariff))),

                        CreateOptionRow(
                            CreateOptionIconLabel(nameof(CompareTariffsPageViewModel.InstantStartTariff)),
                            CreateOptionIconLabel(nameof(CompareTariffsPageViewModel.InstantComfortTariff)),
                            CreateOptionIconLabel(nameof(CompareTariffsPageViewModel.InstantBusinessTariff))),

                        CreateOptionRow(
                            CreateOptionIconLabel(nameof(CompareTariffsPageViewModel.NotificationsStartTariff)),
                            CreateOptionIconLabel(nameof(CompareTariffsPageViewModel.NotificationsComfortTariff)),
                            CreateOptionIconLabel(nameof(CompareTariffsPageViewModel.NotificationsBusinessTariff))),

                        CreateOptionRow(
                            CreateValueLabel(nameof(CompareTariffsPageViewModel.SavedSearchesFreeTariff)),
                            CreateValueLabel(nameof(CompareTariffsPageViewModel.SavedSearchesStartTariff)),
                            CreateValueLabel(nameof(CompareTariffsPageViewModel.SavedSearchesComfortTariff)),
                            CreateValueLabel(nameof(CompareTariffsPageViewModel.SavedSearchesBusinessTariff))),

                        CreateToggleHost(nameof(CompareTariffsPageViewModel.FreeAutotekaChecksTariffPeriod)),

                        CreateValueLabel(nameof(CompareTariffsPageViewModel.FreeAutotekaCheckLiteFreeTariff))
                    }
                }
            };
        }

        private static Label CreateOptionIconLabel(string optionPath, bool withColor = true)
        {
            var label = new Label();
            // The path is nested, for example "InstantStartTariff.Icon"; if the option object is
            // null, the binding resolves nothing and the label keeps its default text.
            label.SetBinding(Label.TextProperty, $"{optionPath}.{nameof(OptionSupportedTrueFalseIconFontViewModel.Icon)}");
            // When withColor is false, as for the free-tariff transitions cell, the label keeps
            // the default text color.
            if (withColor)
                label.SetBinding(Label.TextColorProperty, $"{optionPath}.{nameof(OptionSupportedTrueFalseIconFontViewModel.IconColor)}");
            return label;
        }

        private static Label CreateValueLabel(string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        private static View CreateToggleHost(string path)
        {
            var host = new ContentView();
            // Binding BindingContextProperty makes the value at path the host's context, so
            // anything placed inside it binds relative to that value instead of the page view
            // model.
            host.SetBinding(BindingContextProperty, path);
            return host;
        }

        private static View CreateOptionRow(params View[] cells)
        {
            var row = new Grid();
            for (var i = 0; i < cells.Length; i++)
            {
                // Star width splits the row evenly, and cell i goes to column i of row 0; with no
                // cells the grid is returned empty.
                row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                row.Children.Add(cells[i], i, 0);
            }
            return row;
        }
    }
}
