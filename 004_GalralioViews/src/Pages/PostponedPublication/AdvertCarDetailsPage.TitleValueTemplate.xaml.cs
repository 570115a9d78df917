
/*
 * Builds a reusable DataTemplate that draws an item as a two-column row: a caption in the
 * secondary text color on the left and its value in the primary color on the right, each half the
 * width. All bindings resolve against the item's BindingContext, so the row hides itself when
 * IsEvaluateVisible is false.
 */
using Galralio.Views.Base;
using Xamarin.Forms;
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Common.Helpers;
using Xamarin.Forms.Xaml;
using System.Reactive.Disposables;
using Galralio.Core.ViewModels.Auction;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Views.Controls;

namespace Galralio.Views.Pages.PostponedPublication
{
    public partial class AdvertCarDetailsPage : TransparentToolbarContentPage<AdvertCarDetailsPageViewModel>
    {

        private static DataTemplate CreateTitleVisibleValueItemTemplate()
        {
            // The factory runs once for each realized item, so every row gets its own grid and
            // labels.
            return new DataTemplate(() =>
            {
                var grid = new LightGrid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };
                // Bound on the grid so that hiding the row collapses both labels together.
                grid.SetBinding(VisualElement.IsVisibleProperty, nameof(TitleVisibleValueItemViewModel.IsEvaluateVisible));

                var titleLabel = new Label
                {
                    FontSize = 14,
                    TextColor = (Color)Application.Current.Resources["TextSecondary"],
                    FontFamily = "InterRegular"
                };
                Grid.SetColumn(titleLabel, 0);
                titleLabel.SetBinding(Label.TextProperty, nameof(TitleVisibleValueItemViewModel.Text));
                grid.Children.Add(titleLabel);

                var valueLabel = new Label
                {
                    FontSize = 14,
                    TextColor = (Color)Application.Current.Resources["TextPrimary"],
                    FontFamily = "InterRegular"
                };
                Grid.SetColumn(valueLabel, 1);
                valueLabel.SetBinding(Label.TextProperty, nameof(TitleVisibleValueItemViewModel.Value));
                // AutomationId takes the caption text, so a value can be found by its title.
                valueLabel.SetBinding(Element.AutomationIdProperty, nameof(TitleVisibleValueItemViewModel.Text));
                grid.Children.Add(valueLabel);

                return grid;
            });
        }
    }
}
