/*
 * Shows a story slide's call-to-action button, pinned to the bottom. Its text, background and text
 * colours come from the slide's Model. The button runs the item's ShowStoryInfoCommand and is
 * hidden when ButtonText is null or empty.
 */
using Galralio.Core.ViewModels.Story.Items;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Story
{
    /// <summary>
    /// The story slide's button (Model.ButtonText) at the bottom; it runs ShowStoryInfoCommand and is hidden when the slide has no button text.
    /// </summary>
    public class StoryButtonView : ContentView
    {
        /// <summary>
        /// Each new Item becomes the button's BindingContext. Setting Item to null clears every
        /// binding below.
        /// </summary>
        public static readonly BindableProperty ItemProperty =
            BindableProperty.Create(nameof(Item), typeof(StoryItemViewModel), typeof(StoryButtonView),
                propertyChanged: (b, o, n) => ((StoryButtonView)b).Content.BindingContext = n);

        public StoryButtonView()
        {
            var button = new Button { Margin = new Thickness(16), CornerRadius = 10, TextTransform = TextTransform.None };
            button.SetBinding(Button.TextProperty, "Model.ButtonText");
            button.SetBinding(BackgroundColorProperty, "Model.ButtonColor");
            button.SetBinding(Button.TextColorProperty, "Model.ButtonColorText");
            // This path sits on the item itself, not under Model, so the command belongs to the
            // item view model.
            button.SetBinding(Button.CommandProperty, "ShowStoryInfoCommand");
            // Visibility hangs on the same ButtonText the label shows, so a slide with no text
            // shows no empty button.
            button.SetBinding(IsVisibleProperty, "Model.ButtonText", converter: new Converters.IsNotNullOrEmptyStringConverter());

            Content = button;
            // End alignment puts the button at the bottom of whatever container holds this view.
            VerticalOptions = LayoutOptions.End;
        }

        public StoryItemViewModel Item
        {
            get => (StoryItemViewModel)GetValue(ItemProperty);
            set => SetValue(ItemProperty, value);
        }
    }
}
