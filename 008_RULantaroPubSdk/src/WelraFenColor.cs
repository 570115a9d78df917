/*
 * Wraps a Kotlin color class and its companion object so managed code can make colors from a hex
 * string or an int and then read or change either form. Instance reads the Java class's static
 * Companion field, and the companion's FromHex and FromInt call the Java factory methods and wrap
 * the objects they return. Every call goes nonvirtually through _members, keyed by a method name
 * plus JNI signature string.
 */
using System;
using System.Dynamic;
using Java.Interop;
using Android.Runtime;
namespace RU.Lantaro.Pub.Sdk {
	[global::Android.Runtime.Register ("ru/lantaro/pub/sdk/WelraFenColor", DoNotGenerateAcw=true)]
	public sealed class WelraFenColor : global::Java.Lang.Object {
		// The following are fields from: RU.Lantaro.Pub.Sdk.WelraFenColor
		[global::Android.Runtime.Register ("Instance")]
		public static global::RU.Lantaro.Pub.Sdk.WelraFenColor.Companion? Instance {
			// Each read fetches the static Companion field again as a local reference, which
			// GetObject takes over through TransferLocalRef.
			get {
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor.Companion> (_members.StaticFields.GetObjectValue ("Companion.Lru/lantaro/pub/sdk/WelraFenColor$Companion;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// Handle of the Java class from _members; new hides the base member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/lantaro/pub/sdk/WelraFenColor", typeof (WelraFenColor));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used to wrap an existing Java object; transfer says whether the wrapper now owns
		/// javaReference.
		/// </summary>
		internal WelraFenColor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
		public unsafe WelraFenColor (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			try {
				// Java construction is skipped when a handle is already present, so an existing
				// Java object is not created a second time.
				if (Handle != IntPtr.Zero)
					return;
				const string __id = "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// StartCreateInstance returns a local reference to the new Java object, which
				// SetHandle takes over before FinishCreateInstance ends the creation with the same
				// signature and arguments.
				var __r = JniPeerMembers.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps p0 reachable until the JNI calls that use its handle have finished.
				GC.KeepAlive (p0);
			}
		}

		// The following are methods from: RU.Lantaro.Pub.Sdk.WelraFenColor

		public unsafe string? HexString {
			[global::Android.Runtime.Register ("getHexString", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getHexString.()Ljava/lang/String;";
				// Nonvirtual call, so the WelraFenColor implementation of the getter is the one
				// that runs.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setHexString", "(Ljava/lang/String;)V", "")]
			set {
				// The local string reference is deleted in finally, so it is freed even if the
				// Java setter throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					const string __id = "setHexString.(Ljava/lang/String;)V";
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public unsafe int IntValue {
			[global::Android.Runtime.Register ("getIntValue", "()I", "")]
			get {
				const string __id = "getIntValue.()I";
				// An int result is returned directly, with no JNI reference to release.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			[global::Android.Runtime.Register ("setIntValue", "(I)V", "")]
			set {
				const string __id = "setIntValue.(I)V";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// The following are nested types in RU.Lantaro.Pub.Sdk.WelraFenColor

		[global::Android.Runtime.Register ("ru/lantaro/pub/sdk/WelraFenColor$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
			static readonly JniPeerMembers _members = new XAPeerMembers ("ru/lantaro/pub/sdk/WelraFenColor$Companion", typeof (Companion));
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
			public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? p0)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				try {
					// Same guard as the outer constructor: an already bound handle means the Java
					// object exists.
					if (Handle != IntPtr.Zero)
						return;
					const string __id = "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V";
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __r = JniPeerMembers.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					JniPeerMembers.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					GC.KeepAlive (p0);
				}
			}

			// The following are methods from: RU.Lantaro.Pub.Sdk.WelraFenColor.Companion

			[global::Android.Runtime.Register ("fromHex", "(Ljava/lang/String;)Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? FromHex (string? hexString)
			{
				// The local reference to hexString is freed in finally whether or not the call
				// throws; a null Java result comes back as null.
				IntPtr native_hexString = JNIEnv.NewString (hexString);
				try {
					const string __id = "fromHex.(Ljava/lang/String;)Lru/lantaro/pub/sdk/WelraFenColor;";
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_hexString);
					var __r = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_hexString);
				}
			}

			[global::Android.Runtime.Register ("fromInt", "(I)Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? FromInt (int intValue)
			{
				// The int goes straight through as a JNI argument, and the returned object is
				// wrapped as in FromHex, taking over its local reference.
				const string __id = "fromInt.(I)Lru/lantaro/pub/sdk/WelraFenColor;";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (intValue);
				var __r = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
