/*
 * Base for animation sources: holds the source text and a size in dp, checks both when they are
 * assigned, and converts the size to pixels for subclasses that build the native drawable.
 */
using System;
using RLottie.Android;

namespace Galralio.Plugin.Lottie
{        
	public class LottieSource
	{
		public string Value
		{
			get => value;
			protected internal set
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					throw ExceptionHelper.EmptySourceValue;
				}

				this.value = value;
			}
		}

		public ushort Width
		{
			get => width;
			set
			{
				// Because the type is ushort, only 0 fails this check.
				if (value <= 0)
				{
					throw ExceptionHelper.InvalidWidthOrHeight;
				}

				width = value;
			}
		}

		public ushort Height
		{
			get => height;
			set
			{
				if (value <= 0)
				{
					throw ExceptionHelper.InvalidWidthOrHeight;
				}

				height = value;
			}
		}

		public override string ToString() => Value;

		internal virtual RLottieDrawable GetAnimation()
			=> throw ExceptionHelper.SourceNotSupported(this);

		internal int WidthPx => DpToPx(Width);

		internal int HeightPx => DpToPx(Height);

		/// <summary>
		/// Scales dp by display density and rounds up, so 3 dp at density 1.5 gives 4.5, which
		/// becomes 5 px.
		/// </summary>
		private static int DpToPx(ushort dp) => (int)Math.Ceiling(Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, dp, Android.App.Application.Context.Resources.DisplayMetrics));

		private string value;
		private ushort width = 512;
		private ushort height = 512;

		protected internal LottieSource()
		{
		}
	}
}
