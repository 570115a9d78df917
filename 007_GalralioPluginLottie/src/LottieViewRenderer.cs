/*
 * Android renderer that hosts an RLottieView for a LottieView: on attach it builds the drawable
 * from the source, then applies the repeat count and playback, and afterwards reacts to each
 * property change by reapplying only the part it affects.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using RLottie.Android;
using Galralio.Plugin.Lottie;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Plugin.Lottie.LottieView), typeof(Galralio.Plugin.Lottie.LottieViewRenderer))]

namespace Galralio.Plugin.Lottie
{
	public class LottieViewRenderer : ViewRenderer<LottieView, RLottieView>
	{
		public LottieViewRenderer(Context context) : base(context)
		{
		}

		protected override RLottieView CreateNativeControl() => new RLottieView(Context);

		protected override void OnElementChanged(ElementChangedEventArgs<LottieView> e)
		{
			base.OnElementChanged(e);

			// The native control is created only on the first attach; later element swaps reuse it
			// and just rerun setup.
			if (e.OldElement == null)
			{
				var view = CreateNativeControl();
				SetNativeControl(view);

				if (!Control.IsHardwareAccelerated)
				{
					Control.SetLayerType(LayerType.Hardware, null);
				}
			}

			SetupView(e.NewElement);
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			if (Element == null || Control == null)
				return;

			switch (e.PropertyName)
			{
				case nameof(LottieView.Source):
					SetupAnimationView(Element);
					break;
				case nameof(LottieView.CustomProperties):
					SetupCustomProperties(Element);
					break;
				case nameof(LottieView.RepeatCount):
					SetupRepeatCount(Element);
					break;
				case nameof(LottieView.IsAnimating):
				// Visibility and enabled state also gate playback, so they rerun the same check as
				// IsAnimating.
				case nameof(LottieView.IsVisible):
				case nameof(LottieView.IsEnabled):
					SetupPlayback(Element);
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Stops playback before the base disposes the control.
			Control?.StopAnimation();
			base.Dispose(disposing);
		}

		private void SetupView(LottieView element)
		{
			SetupAnimationView(element);
			SetupRepeatCount(element);
			SetupPlayback(element);
		}

		private void SetupAnimationView(LottieView element)
		{
			var view = Control;
			var source = element?.Source;

			// With no control or an empty source, the current drawable is left in place.
			if (view == null || string.IsNullOrWhiteSpace(source?.Value))
			{
				return;
			}

			var drawable = source.GetAnimation();
			drawable.SetAntiAlias(true);
			Control.Drawable = drawable;

			// Playback and overrides are reapplied after the new drawable is swapped in.
			SetupPlayback(element);
			SetupCustomProperties(element);
		}


		private void SetupCustomProperties(LottieView element)
		{
			var view = Control;
			var customProperties = element?.CustomProperties;

			if (view == null || customProperties == null || customProperties.Length <= 0)
			{
				return;
			}

			foreach (var property in customProperties)
			{
				// Float parameters are boxed into an object array; a null parameter array is
				// passed as null.
				view.OverrideAnimationProperty(property.Type, property.Keypath, property.Parameters?.Cast<object>()?.ToArray());
			}
		}


		private void SetupPlayback(LottieView element)
		{
			var view = Control;
			if (view == null)
				return;

			// Plays only when all three flags are true; a null element stops playback.
			if (element != null && element.IsAnimating && element.IsVisible && element.IsEnabled)
			{
				view.PlayAnimation();
			}
			else
			{
				view.StopAnimation();
			}
		}

		private void SetupRepeatCount(LottieView element)
		{
			var view = Control;
			if (view == null)
				return;

			int repeatCount = element?.RepeatCount ?? 0;
			// Negative counts are clamped, so -1 becomes 0.
			if (repeatCount < 0)
			{
				repeatCount = 0;
			}

			view.RepeatCount = repeatCount;
		}
	}
}
