// Stand-in for the bound class RU.Lantaro.Pub.Sdk.WelraFenFont of the partner SDK binding,
// which didn't come with part 008: a theme font that WelraFenTheme passes on.
using System;
using Android.Runtime;

namespace RU.Lantaro.Pub.Sdk
{
	[Register("ru/lantaro/pub/sdk/WelraFenFont", DoNotGenerateAcw = true)]
	public sealed class WelraFenFont : Java.Lang.Object
	{
		internal WelraFenFont(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
