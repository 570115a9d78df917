/*
 * Shows a story slide's picture from Model.Url, filling the space the view is given. Setting Item
 * passes the item to the image as its BindingContext.
 */
using Galralio.Core.ViewModels.Story.Items;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Story
{
    /// <summary>
    /// The story slide's picture (Model.Url), filling the slide.
    /// </summary>
    public class StoryImageView : ContentView
    {
        /// <summary>
        /// Item becomes the image's BindingContext, so "Model.Url" resolves against it.
        /// </summary>
        public static readonly BindableProperty ItemProperty =
            BindableProperty.Create(nameof(Item), typeof(StoryItemViewModel), typeof(StoryImageView),
                propertyChanged: (b, o, n) => ((StoryImageView)b).Content.BindingContext = n);

        public StoryImageView()
        {
            // AspectFit scales the whole picture to fit without cropping, which may leave bars
            // around it.
            var image = new Image { Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.FillAndExpand };
            image.SetBinding(Image.SourceProperty, "Model.Url");

            Content = image;
        }

        public StoryItemViewModel Item
        {
            get => (StoryItemViewModel)GetValue(ItemProperty);
            set => SetValue(ItemProperty, value);
        }
    }
}
