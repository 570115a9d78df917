/*
 * Builds in code the visual for one title/value row and returns it as a grid whose parts are all
 * bound to the item it is shown for. The whole row shows only while that item's IsEvaluateVisible
 * is true. Column 0 holds a lock icon and a dot label, both driven by the item's IsVisible. Column
 * 1 always holds the title. Column 2 holds the value, shown only while IsVisible is true. Styles,
 * colours and the converter come from application-level resources.
 */
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using ReactiveUI;
using NativeMedia;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms;

namespace Galralio.Views.Pages.PostponedPublication
{
    public partial class AdvertCarDetailsPage : TransparentToolbarContentPage<AdvertCarDetailsPageViewModel>
    {
        private sealed class TitleVisibleValueItemTemplate
        {
            internal object LoadDataTemplate()
            {
                var grid = new LightGrid();
                // An Auto first column sizes to the 16-unit marker, and the remaining width is
                // split equally between title and value.
                grid.ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*,*");
                grid.ColumnSpacing = 8d;
                grid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEvaluateVisible"));

                var lockImage = new Image();
                Grid.SetColumn(lockImage, 0);
                // The lock image and the dot share column 0 and the same IsVisible source; only
                // the lock goes through the InverseBool converter, while the dot uses the raw
                // value.
                lockImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible", converter: (IValueConverter)GetResource("InverseBool")));
                lockImage.HeightRequest = 16d;
                lockImage.WidthRequest = 16d;
                lockImage.Source = "ic_24_lock";
                grid.Children.Add(lockImage);

                var dotLabel = new Label();
                dotLabel.Style = (Style)GetResource("MainLevel1LabelStyle");
                Grid.SetColumn(dotLabel, 0);
                dotLabel.WidthRequest = 16d;
                dotLabel.HorizontalTextAlignment = TextAlignment.Center;
                dotLabel.VerticalTextAlignment = TextAlignment.Center;
                dotLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible"));
                dotLabel.Text = "·";
                grid.Children.Add(dotLabel);

                var titleLabel = new Label();
                Grid.SetColumn(titleLabel, 1);
                titleLabel.SetBinding(Label.TextProperty, new Binding("Text"));
                titleLabel.FontSize = 14d;
                titleLabel.FontFamily = "InterRegular";
                grid.Children.Add(titleLabel);

                var valueLabel = new Label();
                Grid.SetColumn(valueLabel, 2);
                valueLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible"));
                valueLabel.SetBinding(Label.TextProperty, new Binding("Value"));
                valueLabel.FontSize = 14d;
                valueLabel.TextColor = (Color)GetResource("TextPrimary");
                valueLabel.FontFamily = "InterRegular";
                // The value label's AutomationId follows the row's title text, not its value.
                valueLabel.SetBinding(Element.AutomationIdProperty, new Binding("Text"));
                grid.Children.Add(valueLabel);

                return grid;
            }

            private static object GetResource(string key)
            {
                // This reads only the application dictionary, so keys defined only in page-level
                // resources are not found here.
                return Application.Current.Resources[key];
            }
        }
    }
}
