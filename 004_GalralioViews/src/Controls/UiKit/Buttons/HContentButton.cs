/*
 * A button whose body is any view: the ContentProperty attribute lets XAML child elements fill
 * Content, and each new value of Content is handed to the base class's SetButtonContent.
 */
using Galralio.Views.Controls.UiKit.Buttons.Base;
using Xamarin.Forms;

namespace Galralio.Views.Controls.UiKit.Buttons
{
    [ContentProperty(nameof(Content))]
    public class HContentButton : HButtonBase
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(
            nameof(Content),
            typeof(View),
            typeof(HContentButton),
            propertyChanged: OnContentPropertyChanged);

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        private static void OnContentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
            => SetButtonContent(bindable, (View)newValue);
    }
}
