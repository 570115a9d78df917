/*
 * Holds one override (type, keypath, float parameters) that the renderer hands to the native
 * view's property override call.
 */
namespace Galralio.Plugin.Lottie
{
	public class LottieCustomAnimationProperty
	{

		public LottieAnimationPropertyType Type { get; private set; }
		public string Keypath { get; private set; }
		public float[] Parameters { get; private set; }

		public LottieCustomAnimationProperty(LottieAnimationPropertyType type, string keypath, params float[] parameters)
			 => (Type, Keypath, Parameters) = (type, keypath, parameters);
	}
}
