/*
 * Builds the template that shows each tag as a small rounded, shadowless frame holding its text,
 * with style and colors fetched by resource key.
 */
using Galralio.Core.ViewModels.PostponedPublication;
using Xamarin.Forms;

namespace Galralio.Views.Pages.PostponedPublication
{
    public partial class AdvertCarDetailsPage : Base.TransparentToolbarContentPage<AdvertCarDetailsPageViewModel>
    {
        private DataTemplate CreateTagTemplate()
        {
            // The factory runs per item, so each tag gets its own Label and Frame.
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    Style = (Style)FindResource("MainLevel5LabelStyle"),
                    FontSize = 12,
                    TextColor = (Color)FindResource("TextPrimary")
                };
                // Path "." binds the item itself, so each item is shown as its own text.
                label.SetBinding(Label.TextProperty, ".");

                return new Frame
                {
                    BackgroundColor = (Color)FindResource("BgBasePage"),
                    Margin = new Thickness(0, 4, 4, 8),
                    HasShadow = false,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    Padding = new Thickness(4),
                    CornerRadius = 4,
                    Content = label
                };
            });
        }

    }
}
