/*
 * Builds the drawable from raw JSON text, passing a new GUID string on every call along with the
 * pixel size.
 */
using System;
using RLottie.Android;

namespace Galralio.Plugin.Lottie
{
	public class LottieJsonSource : LottieSource
	{
		public string Json
		{
			get => Value;
			set => Value = value;
		}

		internal override RLottieDrawable GetAnimation()
			 => new RLottieDrawable(Json, Guid.NewGuid().ToString(), WidthPx, HeightPx);
	}
}
