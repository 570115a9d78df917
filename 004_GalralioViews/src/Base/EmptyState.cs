/*
 * Shows a centred title above a smaller message for a list with no items, both texts coming from
 * the control's own Title and Message properties.
 */
using Xamarin.Forms;

namespace Galralio.Views.Base
{
    /// <summary>
    /// What a list shows when it has nothing: a title and a message under it.
    /// </summary>
    public class EmptyState : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(EmptyState));

        public static readonly BindableProperty MessageProperty =
            BindableProperty.Create(nameof(Message), typeof(string), typeof(EmptyState));

        public EmptyState()
        {
            var title = new Label { FontSize = 20, FontFamily = "InterSemiBold", HorizontalTextAlignment = TextAlignment.Center };
            // The binding names this control as its source, so the label follows Title even when
            // the control's BindingContext is a view model; a null Title leaves the label empty.
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));

            var message = new Label { FontSize = 16, FontFamily = "InterRegular", HorizontalTextAlignment = TextAlignment.Center };
            message.SetBinding(Label.TextProperty, new Binding(nameof(Message), source: this));

            // Title sits above message with an 8-unit gap, and the stack is centred vertically in
            // whatever space the list gives the control.
            Content = new StackLayout
            {
                Spacing = 8,
                VerticalOptions = LayoutOptions.Center,
                Children = { title, message }
            };
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }
    }
}
