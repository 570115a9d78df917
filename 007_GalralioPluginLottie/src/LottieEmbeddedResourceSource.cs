/*
 * Loads an animation by resource name from the assembly of TypeFromAssembly's runtime type,
 * passing null when that object is unset.
 */
using RLottie.Android;

namespace Galralio.Plugin.Lottie
{
	public class LottieEmbeddedResourceSource : LottieSource
	{
		public string ResourceName
		{
			get => Value;
			set => Value = value;
		}

		public object TypeFromAssembly { get; set; }

		internal override RLottieDrawable GetAnimation() 
			 => new RLottieDrawable(ResourceName, TypeFromAssembly?.GetType()?.Assembly, WidthPx, HeightPx);
	}
}
