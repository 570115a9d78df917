/*
 * Shows a story slide's title from Model.Title, in the colour from Model.TitleColor, aligned to
 * the top. Setting Item passes the item to the label as its BindingContext.
 */
using Galralio.Core.ViewModels.Story.Items;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Story
{
    /// <summary>
    /// The story slide's title (Model.Title) at the top, in the slide's title colour.
    /// </summary>
    public class StoryTitleView : ContentView
    {
        /// <summary>
        /// Item becomes the label's BindingContext, so both Model paths resolve against it.
        /// </summary>
        public static readonly BindableProperty ItemProperty =
            BindableProperty.Create(nameof(Item), typeof(StoryItemViewModel), typeof(StoryTitleView),
                propertyChanged: (b, o, n) => ((StoryTitleView)b).Content.BindingContext = n);

        public StoryTitleView()
        {
            // The 60 top margin pushes the title down from the top of the slide.
            var title = new Label { FontSize = 26, FontFamily = "InterSemiBold", Margin = new Thickness(16, 60, 16, 16) };
            title.SetBinding(Label.TextProperty, "Model.Title");
            title.SetBinding(Label.TextColorProperty, "Model.TitleColor");

            Content = title;
            VerticalOptions = LayoutOptions.Start;
        }

        public StoryItemViewModel Item
        {
            get => (StoryItemViewModel)GetValue(ItemProperty);
            set => SetValue(ItemProperty, value);
        }
    }
}
