using Xamarin.Forms;

namespace Galralio.Common.Forms
{
    /// <summary>
    /// An image to load from an address (Image), with a local image (Placeholder) shown while it
    /// loads, when it fails, or when there is no address.
    /// </summary>
    public class PlaceholderImageSource : ImageSource
    {
        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(nameof(Image), typeof(string), typeof(PlaceholderImageSource), default(string),
                                    propertyChanged: (b, o, n) => ((PlaceholderImageSource)b).OnSourceChanged());

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(FileImageSource), typeof(PlaceholderImageSource), default(FileImageSource),
                                    propertyChanged: (b, o, n) => ((PlaceholderImageSource)b).OnSourceChanged());

        public string Image
        {
            get => (string)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public FileImageSource Placeholder
        {
            get => (FileImageSource)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public override bool IsEmpty => string.IsNullOrWhiteSpace(Image) && (Placeholder == null || Placeholder.IsEmpty);
    }
}
