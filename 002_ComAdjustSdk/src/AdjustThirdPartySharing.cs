/*
 * Exposes a Java class to .NET on Android through JNI. Calls from C# to Java turn strings into JNI
 * local references, call the Java method through the shared static `_members` table using its name
 * and descriptor, and delete the references in `finally`. Calls from Java into overridden methods
 * take the reverse path: a `Get…Handler` method builds and caches a delegate to an `n_` method,
 * which finds the managed peer, turns the handles into strings and calls the virtual C# method.
 * The properties read and write Java instance fields directly, and the public constructor creates
 * the Java object in two phases.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Adjust.Sdk {
	/// <java-name>
	/// com/adjust/sdk/AdjustThirdPartySharing
	/// </java-name>
	[global::Android.Runtime.Register ("com/adjust/sdk/AdjustThirdPartySharing", DoNotGenerateAcw=true)]
	public class AdjustThirdPartySharing : global::Java.Lang.Object {

		/// <java-name>
		/// addGranularOption
		/// </java-name>
		[global::Android.Runtime.Register ("addGranularOption", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetAddGranularOption_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual void AddGranularOption (string? p0, string? p1, string? p2)
		{
			// Each `NewString` result is a JNI local reference, so it must be released. The
			// `finally` below releases all three even if the Java call throws.
			IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 = Android.Runtime.JNIEnv.NewString (p2);
			try {
				// The argument slots are filled in the same order as the parameters in the JNI
				// descriptor `(String;String;String)V`.
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [3];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new Java.Interop.JniArgumentValue (native_p1);
				__args [2] = new Java.Interop.JniArgumentValue (native_p2);
				// The lookup key joins the Java method name and its JNI descriptor with a dot, and
				// it must match the `Register` attribute on this method.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addGranularOption.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// This static holds a delegate created on first use, so each later handler request returns
		/// the same instance.
		/// </summary>
		static Delegate? cb_addGranularOption_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAddGranularOption_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_addGranularOption_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_addGranularOption_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_AddGranularOption_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_addGranularOption_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this when it invokes `addGranularOption` on a managed subclass. The handles
		/// belong to the JNI caller, which is why every lookup uses `DoNotTransfer` and none of
		/// them is deleted here.
		/// </summary>
		static void n_AddGranularOption_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Adjust.Sdk.AdjustThirdPartySharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			var p2 = Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			// The call goes through the virtual method, so a subclass override runs.
			__this.AddGranularOption (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <java-name>
		/// addPartnerSharingSetting
		/// </java-name>
		[global::Android.Runtime.Register ("addPartnerSharingSetting", "(Ljava/lang/String;Ljava/lang/String;Z)V", "GetAddPartnerSharingSetting_Ljava_lang_String_Ljava_lang_String_ZHandler")]
		public unsafe virtual void AddPartnerSharingSetting (string? p0, string? p1, bool p2)
		{
			IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = Android.Runtime.JNIEnv.NewString (p1);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [3];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new Java.Interop.JniArgumentValue (native_p1);
				// The bool is passed by value with no JNI reference, so only the two string
				// references are deleted in `finally`.
				__args [2] = new Java.Interop.JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addPartnerSharingSetting.(Ljava/lang/String;Ljava/lang/String;Z)V", this, __args);
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate? cb_addPartnerSharingSetting_Ljava_lang_String_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetAddPartnerSharingSetting_Ljava_lang_String_Ljava_lang_String_ZHandler ()
		{
			if (cb_addPartnerSharingSetting_Ljava_lang_String_Ljava_lang_String_Z == null)
				cb_addPartnerSharingSetting_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZ_V) n_AddPartnerSharingSetting_Ljava_lang_String_Ljava_lang_String_Z);
			return cb_addPartnerSharingSetting_Ljava_lang_String_Ljava_lang_String_Z;
		}

		/// <summary>
		/// This mirrors the three-string callback. The bool arrives already marshalled, and only
		/// the two strings need converting.
		/// </summary>
		static void n_AddPartnerSharingSetting_Ljava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Adjust.Sdk.AdjustThirdPartySharing> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AddPartnerSharingSetting (p0, p1, p2);
		}

#pragma warning restore 0169
		/// <summary>
		/// All members of this class share this per-type table. It resolves and caches method IDs,
		/// field IDs and the Java class from `name.descriptor` keys.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adjust/sdk/AdjustThirdPartySharing", typeof (AdjustThirdPartySharing));

		[global::Android.Runtime.Register ("granularOptions")]
		public global::System.Collections.IDictionary? GranularOptions {
			get {
				// `GetObjectValue` returns a new local reference. `TransferLocalRef` gives it to
				// the returned dictionary wrapper, so nothing here deletes it.
				global::Java.Interop.JniObjectReference value = _members.InstanceFields.GetObjectValue ("granularOptions.Ljava/util/Map;", this);
				return global::Android.Runtime.JavaDictionary.FromJniHandle (value.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The dictionary becomes a local Java `Map` reference that is only needed for the
				// `SetValue` call. The Java field keeps its own reference, so the local one is
				// deleted afterwards.
				IntPtr local_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("granularOptions.Ljava/util/Map;", this, new global::Java.Interop.JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		[global::Android.Runtime.Register ("isEnabled")]
		public global::Java.Lang.Boolean? IsEnabled {
			get {
				// The getter returns the field's `Boolean` object, not a primitive, so `isEnabled`
				// can be null on both sides.
				global::Java.Interop.JniObjectReference value = _members.InstanceFields.GetObjectValue ("isEnabled.Ljava/lang/Boolean;", this);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (value.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A null value gives a zero handle, which stores a Java null in the field.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("isEnabled.Ljava/lang/Boolean;", this, new JniObjectReference (local_value));
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		[global::Android.Runtime.Register ("partnerSharingSettings")]
		public global::System.Collections.IDictionary? PartnerSharingSettings {
			get {
				global::Java.Interop.JniObjectReference value = _members.InstanceFields.GetObjectValue ("partnerSharingSettings.Ljava/util/Map;", this);
				return global::Android.Runtime.JavaDictionary.FromJniHandle (value.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr local_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("partnerSharingSettings.Ljava/util/Map;", this, new global::Java.Interop.JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		internal static IntPtr class_ref {
			get {
				// This is the JNI handle of the Java class that `_members` resolves. Other binding
				// code can use it without making an instance.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// The base `Java.Lang.Object` uses this table for members it calls on this type.
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The base class compares this class handle with the runtime type to tell whether the
			// instance is exactly this type or a managed subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists. `transfer`
		/// states who owns `javaReference`.
		/// </summary>
		protected AdjustThirdPartySharing (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustThirdPartySharing']/constructor[@name='AdjustThirdPartySharing' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
		[Register (".ctor", "(Ljava/lang/Boolean;)V", "")]
		public unsafe AdjustThirdPartySharing (Java.Lang.Boolean? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// `Handle` is already set when the Java object exists and this managed peer is being
			// attached to it. Making a second Java object would leave the peer bound to the wrong
			// one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				// A null `p0` is passed as a zero handle, which the Java constructor receives as
				// null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// `GetType()` lets a managed subclass create its own Java class. `SetHandle` runs
				// before `FinishCreateInstance` so callbacks from the Java constructor can find
				// this peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Boolean;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Boolean;)V", this, __args);
			} finally {
				// `p0` has to stay alive until the Java constructor returns, because only its raw
				// handle sits in the argument buffer.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
