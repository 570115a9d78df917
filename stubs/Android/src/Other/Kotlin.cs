// Stand-in for Kotlin.Jvm.Internal of the Kotlin standard library binding: the marker type of
// Kotlin's synthetic default-argument constructors.
using System;
using Android.Runtime;

namespace Kotlin.Jvm.Internal
{
	[Register("kotlin/jvm/internal/DefaultConstructorMarker", DoNotGenerateAcw = true)]
	public sealed partial class DefaultConstructorMarker : Java.Lang.Object
	{
		internal DefaultConstructorMarker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
