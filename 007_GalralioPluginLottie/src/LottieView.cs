/*
 * Forms view that describes a Lottie animation: source, play state and repeat count are bindable
 * with one-time binding, and custom properties are a plain field that raises change notifications
 * so the renderer reapplies them.
 */
using Xamarin.Forms;

namespace Galralio.Plugin.Lottie
{
	[ContentProperty(nameof(Source))]
	public class LottieView : View
	{
		public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(LottieSource), typeof(LottieView), default(LottieSource), BindingMode.OneTime, ValidateValue);

		public static readonly BindableProperty IsAnimatingProperty = BindableProperty.Create(nameof(IsAnimating), typeof(bool), typeof(LottieView), true, BindingMode.OneTime);

		/// <summary>
		/// Zero is the default, and the renderer clamps negative counts to zero.
		/// </summary>
		public static readonly BindableProperty RepeatCountProperty = BindableProperty.Create(nameof(RepeatCount), typeof(int), typeof(LottieView), 0, BindingMode.OneTime);

		private LottieCustomAnimationProperty[] properties;

		public LottieSource Source => (LottieSource)GetValue(SourceProperty);

		public bool IsAnimating => (bool)GetValue(IsAnimatingProperty);

		public int RepeatCount => (int)GetValue(RepeatCountProperty);

		public LottieCustomAnimationProperty[] CustomProperties
		{
			get => properties;
			set
			{
				properties = value;
				OnPropertyChanged(nameof(CustomProperties));
			}
		}

		/// <summary>
		/// Accepts null; a non-null source with an empty value or a zero size throws instead of
		/// returning false, so the caller sees the specific message.
		/// </summary>
		private static bool ValidateValue(BindableObject bindable, object value)
		{
			if (value is LottieSource lottieSource)
			{
				if (string.IsNullOrWhiteSpace(lottieSource.Value))
				{
					throw ExceptionHelper.EmptySourceValue;
				}

				if (lottieSource.Height <= 0 || lottieSource.Width <= 0)
				{
					throw ExceptionHelper.InvalidWidthOrHeight;
				}

				return true;
			}

			return value == null;
		}
	}
}
