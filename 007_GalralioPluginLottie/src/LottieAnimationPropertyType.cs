namespace Galralio.Plugin.Lottie
{
	/// <summary>
	/// Which animation property a <see cref="LottieCustomAnimationProperty"/> overrides; its
	/// parameters are the red, green and blue parts, each from 0 to 1.
	/// </summary>
	public enum LottieAnimationPropertyType
	{
		Color,
		ColorFilter,
	}
}
