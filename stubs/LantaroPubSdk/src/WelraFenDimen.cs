// Stand-in for the bound class RU.Lantaro.Pub.Sdk.WelraFenDimen of the partner SDK binding,
// which didn't come with part 008: a theme dimension that WelraFenTheme passes on.
using System;
using Android.Runtime;

namespace RU.Lantaro.Pub.Sdk
{
	[Register("ru/lantaro/pub/sdk/WelraFenDimen", DoNotGenerateAcw = true)]
	public sealed class WelraFenDimen : Java.Lang.Object
	{
		internal WelraFenDimen(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
