/*
 * Builds the row template for found checks, drawn in the disabled text color: a two-column grid
 * with a fixed glyph on the left and the item's text on the right. Styles and colors come from
 * application-level resources through GetResource, so those keys must exist before any row is
 * created.
 */
#pragma warning disable RCS1213 // Remove unused member declaration.
using System.Reactive.Linq;

using ReactiveUI;
using ReactiveUI.XamForms;

using Galralio.Core.Common;
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Base;

using Xamarin.Forms;
using Galralio.Core.ViewModels.Checks.Car;

namespace Galralio.Views.Pages.CarChecks
{
    public partial class AutotekaFoundChecksPage
        : ToolbarContentPage<AutotekaFoundChecksPageViewModel>
    {
        private static DataTemplate CreateFoundCheckItemTemplate()
        {
            // The factory runs once for each row, so every item gets its own grid and labels.
            return new DataTemplate(() =>
            {
                // The Auto column fits the icon, and the Star column gives the title the remaining
                // width.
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

                var icon = new Label
                {
                    Style = (Style)GetResource("IconLabelStyle"),
                    Margin = new Thickness(4),
                    FontSize = 12,
                    TextColor = (Color)GetResource("TextDisabled"),
                    Text = "\uE835"
                };
                grid.Children.Add(icon, 0, 0);

                var title = new Label
                {
                    Style = (Style)GetResource("MainLevel3LabelStyle"),
                    Margin = new Thickness(4),
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = (Color)GetResource("TextDisabled")
                };
                // The path "." binds to the item itself, and OneTime reads it only once, when the
                // binding context is set.
                title.SetBinding(Label.TextProperty, new Binding(".", BindingMode.OneTime));
                grid.Children.Add(title, 1, 0);

                return grid;
            });
        }

        /// <summary>
        /// Only the application's dictionary is searched, not the page's, so the keys must be
        /// defined at app level.
        /// </summary>
        private static object GetResource(string key)
        {
            return Application.Current.Resources[key];
        }
    }
}
