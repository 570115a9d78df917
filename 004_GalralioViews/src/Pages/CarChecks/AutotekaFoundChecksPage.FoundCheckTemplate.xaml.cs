/*
 * Builds in code the item template for a list of found checks. Each item becomes a one-row grid
 * with a success icon in an auto-width column and the item itself as text in the column that takes
 * the remaining width. Styles and colours come by key from FindResource, which searches the page's
 * resources before the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Galralio.Core.ViewModels.Checks.Car;
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Pages.CarChecks;
using Galralio.Views.Base;
using Galralio.Common.Helpers;

namespace Galralio.Views.Pages.CarChecks
{
    public partial class AutotekaFoundChecksPage : ToolbarContentPage<AutotekaFoundChecksPageViewModel>
    {
        private const string SuccessIconGlyph = "\uE841";

        private DataTemplate CreateFoundCheckTemplate()
        {
            // Xamarin.Forms runs this factory for each item view it creates, so every item gets
            // its own grid and labels rather than sharing view instances.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };

                var iconLabel = new Label
                {
                    Style = (Style)FindResource("IconLabelStyle"),
                    Margin = new Thickness(4),
                    FontSize = 12,
                    TextColor = (Color)FindResource("TextSuccess"),
                    Text = SuccessIconGlyph
                };
                Grid.SetRow(iconLabel, 0);
                Grid.SetColumn(iconLabel, 0);
                grid.Children.Add(iconLabel);

                var titleLabel = new Label
                {
                    Style = (Style)FindResource("MainLevel3LabelStyle"),
                    Margin = new Thickness(4),
                    HorizontalTextAlignment = TextAlignment.Start
                };
                Grid.SetRow(titleLabel, 0);
                Grid.SetColumn(titleLabel, 1);
                // Path "." binds to the item itself, and OneTime sets the text once when the
                // item's context is assigned, with no later updates.
                titleLabel.SetBinding(Label.TextProperty, new Binding(".", BindingMode.OneTime));
                grid.Children.Add(titleLabel);

                return grid;
            });
        }

        /// <summary>
        /// Page resources win over application resources for the same key; null means neither
        /// dictionary has it.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var pageValue))
                return pageValue;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                return appValue;

            return null;
        }
    }
}
