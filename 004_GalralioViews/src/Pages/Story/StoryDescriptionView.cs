/*
 * Lists a story slide's description as a column of word-wrapped labels. There is one label per
 * entry in the item's Description collection, each with its own Text and TextColor. Setting Item
 * gives the collection's owner to the stack as its BindingContext.
 */
using Galralio.Core.ViewModels.Story.Items;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Story
{
    /// <summary>
    /// The story slide's description lines (Description), under the title.
    /// </summary>
    public class StoryDescriptionView : ContentView
    {
        /// <summary>
        /// The new Item becomes the stack's BindingContext, which lets the Description path
        /// resolve.
        /// </summary>
        public static readonly BindableProperty ItemProperty =
            BindableProperty.Create(nameof(Item), typeof(StoryItemViewModel), typeof(StoryDescriptionView),
                propertyChanged: (b, o, n) => ((StoryDescriptionView)b).Content.BindingContext = n);

        public StoryDescriptionView()
        {
            var lines = new StackLayout { Margin = new Thickness(16, 110, 16, 0) };
            // Description is read straight off the item, unlike the Model-based paths in the other
            // story views.
            lines.SetBinding(BindableLayout.ItemsSourceProperty, "Description");
            // The template runs once per entry. Each label binds to that entry's Text and
            // TextColor, so lines can differ in colour.
            BindableLayout.SetItemTemplate(lines, new DataTemplate(() =>
            {
                var line = new Label { FontSize = 20, LineBreakMode = LineBreakMode.WordWrap };
                line.SetBinding(Label.TextProperty, "Text");
                line.SetBinding(Label.TextColorProperty, "TextColor");
                return line;
            }));

            Content = lines;
            VerticalOptions = LayoutOptions.Start;
        }

        public StoryItemViewModel Item
        {
            get => (StoryItemViewModel)GetValue(ItemProperty);
            set => SetValue(ItemProperty, value);
        }
    }
}
