/*
 * Builds the exceptions thrown by source validation and by playback setup; each property creates a
 * new exception on every read, so callers can throw it directly.
 */
using System;

namespace Galralio.Plugin.Lottie
{
	internal static class ExceptionHelper
	{
		internal static Exception EmptySourceValue =>
			new ArgumentException($"LottieSource Value can't be empty or null", nameof(LottieSource));

		internal static Exception InvalidWidthOrHeight =>
			new ArgumentException($"LottieSource Width and Height must be > 0", nameof(LottieSource));

		internal static Exception SourceNotSupported(object source) =>
			new NotImplementedException("LottieView does not support " + source.GetType().FullName);
	}
}
