/*
 * Translates the view model's ButtonSize into the HButtonSize enum used by the button controls,
 * letting a size picked in the view model drive a control in markup; back-conversion is not
 * implemented.
 */
using System;
using System.Globalization;
using Galralio.Core.ViewModels.UiKit;
using Galralio.Views.Controls.UiKit.Buttons;
using Xamarin.Forms;

namespace Galralio.Views.Converter.UiKit
{
#pragma warning disable 618
    public class ButtonSizeToHButtonSizeConverter : IValueConverter
#pragma warning restore 618
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is UiKitButtonsViewModel.ButtonSize buttonSize)
            {
                // Large, Medium and Small map by name; any other value of the enum, such as an
                // undefined cast, is handed back unchanged.
                return buttonSize switch
                {
                    UiKitButtonsViewModel.ButtonSize.Large => HButtonSize.Large,
                    UiKitButtonsViewModel.ButtonSize.Medium => HButtonSize.Medium,
                    UiKitButtonsViewModel.ButtonSize.Small => HButtonSize.Small,
                    var _ => value,
                };
            }

            // Null and values of any other type are returned exactly as they came in.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
