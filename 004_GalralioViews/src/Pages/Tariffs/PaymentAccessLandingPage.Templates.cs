/*
 * Builds, in code, the two item templates of the payment access page. Each template class keeps a
 * root page that every Style, Color and double resource lookup goes through, so root must be set
 * before LoadDataTemplate runs. Each call returns a new Grid whose children bind to properties of
 * the item in their BindingContext.
 */
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Effects;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Galralio.Views.Pages.Tariffs;

/// <summary>
/// The names and item templates that the code-built layout (PaymentAccessLandingPage.cs) uses.
/// bf is the feature row of PaymentAccessLandingPage.xaml, bg the "not included" row of the
/// DataTemplate in PaymentAccessLandingPage.FeaturesList.xaml; both are PaymentAccessFeaturesModel
/// items.
/// </summary>
public partial class PaymentAccessLandingPage : TransparentToolbarContentPage<PaymentAccessLandingPageViewModel>
{
	private PaymentAccessLandingPage Page;
	private ScrollView ScrollView;
	private Grid Button;

	private sealed partial class bh
	{
		internal PaymentAccessLandingPage root;
		internal object[] parentValues;
	}

	/// <summary>
	/// The item is a 2×2 grid. The image spans both Auto rows in the Auto-width left column. The
	/// message sits on top and the description below it in the star column.
	/// </summary>
	private sealed class bf
	{
		internal PaymentAccessLandingPage root;
		internal object[] parentValues;

		internal object LoadDataTemplate()
		{
			var grid = new Grid
			{
				RowDefinitions = { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } },
				ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Star } }
			};

			var image = new Image
			{
				Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 12, 0, 9) : new Thickness(0, 10, 0, 5),
				Aspect = Aspect.AspectFit,
				VerticalOptions = LayoutOptions.Start
			};
			// Spanning both rows keeps the image beside the message and the description, so both
			// labels start at the image's right edge.
			Grid.SetRowSpan(image, 2);
			image.SetBinding(Image.SourceProperty, new Binding("Image"));
			grid.Children.Add(image);

			var messageLabel = new Label
			{
				Margin = new Thickness(10, 12, 0, 0),
				Style = root.GetResource<Style>("BodyLarge"),
				TextColor = root.GetResource<Color>("TextPrimary"),
				LineHeight = root.GetResource<double>("SparceLineHeight")
			};
			Grid.SetColumn(messageLabel, 1);
			messageLabel.SetBinding(Label.TextProperty, new Binding("Message"));
			grid.Children.Add(messageLabel);

			var descriptionLabel = new Label
			{
				Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(10, 1, 0, 9) : new Thickness(10, 1, 0, 5),
				Style = root.GetResource<Style>("BodyMedium"),
				LineHeight = root.GetResource<double>("SparceLineHeight"),
				TextColor = root.GetResource<Color>("TextSecondary")
			};
			Grid.SetRow(descriptionLabel, 1);
			Grid.SetColumn(descriptionLabel, 1);
			descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
			grid.Children.Add(descriptionLabel);

			return grid;
		}
	}

	/// <summary>
	/// The item is a single row. The message fills the star column, a 20×20 ImageButton sits in the
	/// Auto right column, and a 1-unit separator spans both columns along the bottom edge.
	/// </summary>
	private sealed class bg
	{
		internal PaymentAccessLandingPage root;
		internal object[] parentValues;

		internal object LoadDataTemplate()
		{
			var grid = new Grid
			{
				Margin = new Thickness(16, 0),
				ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star }, new ColumnDefinition { Width = GridLength.Auto } }
			};

			var messageLabel = new Label
			{
				Style = root.GetResource<Style>("LabelMedium"),
				TextColor = root.GetResource<Color>("TextPrimary"),
				Margin = new Thickness(0, 10, 0, 16),
				VerticalTextAlignment = TextAlignment.Center
			};
			messageLabel.SetBinding(Label.TextProperty, new Binding("Message"));
			grid.Children.Add(messageLabel);

			var icon = new ImageButton
			{
				HeightRequest = 20,
				WidthRequest = 20,
				Margin = new Thickness(0, 6, 0, 12),
				BackgroundColor = Color.Transparent
			};
			Grid.SetColumn(icon, 1);
			// The icon's image comes from the item's Description rather than from an image
			// property, so for these items Description supplies the icon source.
			icon.SetBinding(ImageButton.SourceProperty, new Binding("Description"));
			// The icon's tint is set through the IconTintColorEffect attached property, bound to
			// the item's TextColor.
			icon.SetBinding(IconTintColorEffect.TintColorProperty, new Binding("TextColor"));
			grid.Children.Add(icon);

			var separator = new BoxView
			{
				BackgroundColor = root.GetResource<Color>("BorderDefault"),
				HeightRequest = 1,
				VerticalOptions = LayoutOptions.End
			};
			Grid.SetColumnSpan(separator, 2);
			// Each item decides through IsElementVisible whether its separator line is drawn.
			separator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsElementVisible"));
			grid.Children.Add(separator);

			return grid;
		}
	}
}
