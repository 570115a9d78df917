/*
 * Builds a one-row title layout with a fixed-width icon glyph on the left and a status label
 * filling the rest of the width on the right. The status label's text comes from the label's
 * inherited binding context.
 */
using Galralio.Core;
using Galralio.Core.Common;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Checks.Car;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.CarChecks
{
    public partial class AutotekaFoundChecksPage: ToolbarContentPage<AutotekaFoundChecksPageViewModel>
    {
        View CreateTitleLayout()
        {
            var status = GetStatusLabel();

            // The glyph is drawn through the font set by IconLabelStyle, and the Auto column takes
            // its width from this label.
            var title = new Label
            {
                Style = (Style) Application.Current.Resources["IconLabelStyle"],
                Margin = new Thickness(4d),
                FontSize = 12,
                TextColor = (Color) Application.Current.Resources["TextViolet"],
                Text = "\uE841",
            };

            var titleLayout = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                },
                Children =
                {
                    title,
                    status,
                }
            };

            // Children added in the initializer all start in cell 0,0, so the status label must be
            // moved into column 1 here.
            Grid.SetColumn(title, 0);
            Grid.SetRow(title, 0);

            Grid.SetColumn(status, 1);
            Grid.SetRow(status, 0);

            return titleLayout;
        }

        Label GetStatusLabel()
        {
            var label = new Label
            {
                Style = (Style) Application.Current.Resources["MainLevel3LabelStyle"],
                Margin = new Thickness(4d),
                HorizontalTextAlignment = TextAlignment.Start,
            };

            // The path "." binds to the binding context object itself rather than one of its
            // properties. OneTime mode does not track property-change notifications.
            label.SetBinding(Label.TextProperty, new Binding(".", BindingMode.OneTime));

            return label;
        }
    }
}
