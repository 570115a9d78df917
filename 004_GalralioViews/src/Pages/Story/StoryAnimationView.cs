/*
 * Plays a story slide's Lottie animation from the JSON string in Model.Lotty, turned into a source
 * by LottieJsonConverter. The same path, run through IsNotNullOrEmptyStringConverter, hides the
 * view when that string is empty.
 */
using Galralio.Core.ViewModels.Story.Items;
using Galralio.Plugin.Lottie;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Story
{
    /// <summary>
    /// The story slide's Lottie animation (Model.Lotty, its JSON), hidden when the slide has none.
    /// </summary>
    public class StoryAnimationView : ContentView
    {
        /// <summary>
        /// Setting Item makes the new item the inner view's BindingContext, so paths like
        /// "Model.Lotty" resolve against the item. Content already exists when this runs, because
        /// the constructor sets it.
        /// </summary>
        public static readonly BindableProperty ItemProperty =
            BindableProperty.Create(nameof(Item), typeof(StoryItemViewModel), typeof(StoryAnimationView),
                propertyChanged: (b, o, n) => ((StoryAnimationView)b).Content.BindingContext = n);

        public StoryAnimationView()
        {
            var animation = new LottieView();
            animation.SetBinding(LottieView.SourceProperty, "Model.Lotty", converter: new Converters.LottieJsonConverter());
            animation.SetBinding(IsVisibleProperty, "Model.Lotty", converter: new Converters.IsNotNullOrEmptyStringConverter());

            Content = animation;
        }

        public StoryItemViewModel Item
        {
            get => (StoryItemViewModel)GetValue(ItemProperty);
            set => SetValue(ItemProperty, value);
        }
    }
}
