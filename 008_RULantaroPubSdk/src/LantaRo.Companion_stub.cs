using Android.Runtime;
using Java.Interop;
using System;

namespace RU.Lantaro.Pub.Sdk
{
	/// <summary>
	/// Обёртка для статического поля Companion.
	/// </summary>
	[global::Android.Runtime.Register("ru/lantaro/pub/sdk/LantaRo", DoNotGenerateAcw = true)]
	public abstract class LantaRo : global::Java.Lang.Object
	{
		/// <summary>
		/// Bound to the outer LantaRo class, whose static field holds the companion.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("ru/lantaro/pub/sdk/LantaRo", typeof(LantaRo));

		/// <summary>
		/// With an internal constructor, the abstract class cannot be subclassed outside this
		/// assembly.
		/// </summary>
		internal LantaRo() : base() { }

		// Companion property (static field in Kotlin Companion object → JNI static field)
		[global::Android.Runtime.Register("Instance")]
		public static LantaRoCompanion Instance {
			get {
				// The field is read on every access, and the wrapper takes ownership of the
				// returned local reference.
				var __rm = _members.StaticFields.GetObjectValue("Instance.Lru/lantaro/pub/sdk/LantaRo$Companion;");
				return global::Java.Lang.Object.GetObject<LantaRoCompanion>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
	}
}
