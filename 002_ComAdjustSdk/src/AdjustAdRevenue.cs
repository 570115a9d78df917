/*
 * Wraps a Java object of class com/adjust/sdk/AdjustAdRevenue so managed code can read and write
 * its fields and call its methods through JNI. The properties read and write Java instance fields
 * directly, by field name and type descriptor. The methods turn managed arguments into JNI
 * references, invoke the Java method and release any local references they created. The static n_
 * functions and Get…Handler methods carry calls the other way, from Java into managed overrides.
 * Every member goes through the one static _members table, and an instance needs a Java handle
 * from a constructor before any member is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Adjust.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustAdRevenue']"
	[global::Android.Runtime.Register ("com/adjust/sdk/AdjustAdRevenue", DoNotGenerateAcw=true)]
	public class AdjustAdRevenue : global::Java.Lang.Object {


		/// <summary>
		/// Reads and writes the Java field adImpressionsCount itself rather than calling
		/// setAdImpressionsCount, so code in the Java setter does not run when this property is
		/// assigned.
		/// </summary>
		[global::Android.Runtime.Register ("adImpressionsCount")]
		public global::Java.Lang.Integer? AdImpressionsCount {
			get {
				// The id is the field name, a dot, then its JNI type descriptor; it must match the
				// Java field exactly or the lookup in _members fails at run time.
				const string __id = "adImpressionsCount.Ljava/lang/Integer;";
			
			try {
				// GetObjectValue returns a new local reference. TransferLocalRef hands it to the
				// returned wrapper, so no DeleteLocalRef is needed here. A null field gives a zero
				// handle and the getter returns null.
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			set {
				const string __id = "adImpressionsCount.Ljava/lang/Integer;";

				try {
					// ToLocalJniHandle makes a local reference to the boxed Java value, or zero
					// for null. Once SetValue has stored it, the field keeps the object reachable
					// from Java. The finally releases the local reference even if SetValue throws,
					// so repeated assignments do not fill the JNI local reference table.
					var __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value); try { _members.InstanceFields.SetValue (__id, this, new JniObjectReference (__value)); } finally {
				JNIEnv.DeleteLocalRef (__value);
			} } finally {
			}
			}
		}


		/// <summary>
		/// String fields are copied across the boundary in both directions. Each read builds a new
		/// managed string from the Java string, and each write builds a new Java string from the
		/// managed one.
		/// </summary>
		[global::Android.Runtime.Register ("adRevenueNetwork")]
		public string? AdRevenueNetwork {
			get {
				const string __id = "adRevenueNetwork.Ljava/lang/String;";
			
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				// GetString copies the characters and, under TransferLocalRef, deletes the local
				// reference it was given; a null field yields null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			set {
				const string __id = "adRevenueNetwork.Ljava/lang/String;";

				try {
					// NewString allocates a Java string as a local reference, which the finally
					// deletes after the field holds it.
					var __value = JNIEnv.NewString (value); try { _members.InstanceFields.SetValue (__id, this, new JniObjectReference (__value)); } finally {
				JNIEnv.DeleteLocalRef (__value);
			} } finally {
			}
			}
		}


		/// <summary>
		/// Follows the same read-copy and write-copy steps as AdRevenueNetwork, against the
		/// adRevenuePlacement field.
		/// </summary>
		[global::Android.Runtime.Register ("adRevenuePlacement")]
		public string? AdRevenuePlacement {
			get {
				const string __id = "adRevenuePlacement.Ljava/lang/String;";
			
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			set {
				const string __id = "adRevenuePlacement.Ljava/lang/String;";

				try {
					var __value = JNIEnv.NewString (value); try { _members.InstanceFields.SetValue (__id, this, new JniObjectReference (__value)); } finally {
				JNIEnv.DeleteLocalRef (__value);
			} } finally {
			}
			}
		}


		/// <summary>
		/// Follows the same copy steps against the adRevenueUnit field; there is no check on the
		/// value written.
		/// </summary>
		[global::Android.Runtime.Register ("adRevenueUnit")]
		public string? AdRevenueUnit {
			get {
				const string __id = "adRevenueUnit.Ljava/lang/String;";
			
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			set {
				const string __id = "adRevenueUnit.Ljava/lang/String;";

				try {
					var __value = JNIEnv.NewString (value); try { _members.InstanceFields.SetValue (__id, this, new JniObjectReference (__value)); } finally {
				JNIEnv.DeleteLocalRef (__value);
			} } finally {
			}
			}
		}


		/// <summary>
		/// Exposes the Java field callbackParameters, of type java.util.Map, as a non-generic
		/// IDictionary; assigning null stores a Java null in the field.
		/// </summary>
		[global::Android.Runtime.Register ("callbackParameters")]
		public global::System.Collections.IDictionary? CallbackParameters {
			get {
				const string __id = "callbackParameters.Ljava/util/Map;";
			
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				// FromJniHandle wraps the Map reference in a JavaDictionary and takes ownership of
				// the local reference; a null field returns null.
				return global::Android.Runtime.JavaDictionary.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			set {
				const string __id = "callbackParameters.Ljava/util/Map;";

				try {
					// ToLocalJniHandle turns the managed dictionary into a local Java Map
					// reference for SetValue, and the finally then deletes it.
					var __value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value); try { _members.InstanceFields.SetValue (__id, this, new JniObjectReference (__value)); } finally {
				JNIEnv.DeleteLocalRef (__value);
			} } finally {
			}
			}
		}


		/// <summary>
		/// Writes go straight to the Java currency field and are not checked here.
		/// </summary>
		[global::Android.Runtime.Register ("currency")]
		public string? Currency {
			get {
				const string __id = "currency.Ljava/lang/String;";
			
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			set {
				const string __id = "currency.Ljava/lang/String;";

				try {
					var __value = JNIEnv.NewString (value); try { _members.InstanceFields.SetValue (__id, this, new JniObjectReference (__value)); } finally {
				JNIEnv.DeleteLocalRef (__value);
			} } finally {
			}
			}
		}


		/// <summary>
		/// Same Map handling as CallbackParameters, applied to the partnerParameters field.
		/// </summary>
		[global::Android.Runtime.Register ("partnerParameters")]
		public global::System.Collections.IDictionary? PartnerParameters {
			get {
				const string __id = "partnerParameters.Ljava/util/Map;";
			
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaDictionary.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			set {
				const string __id = "partnerParameters.Ljava/util/Map;";

				try {
					var __value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value); try { _members.InstanceFields.SetValue (__id, this, new JniObjectReference (__value)); } finally {
				JNIEnv.DeleteLocalRef (__value);
			} } finally {
			}
			}
		}


		/// <summary>
		/// The field holds a boxed java.lang.Double, so the getter returns null when it is unset.
		/// Read the number with DoubleValue(): a field holding 2.5 gives a Double whose
		/// DoubleValue() is 2.5.
		/// </summary>
		[global::Android.Runtime.Register ("revenue")]
		public global::Java.Lang.Double? Revenue {
			get {
				const string __id = "revenue.Ljava/lang/Double;";
			
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			set {
				const string __id = "revenue.Ljava/lang/Double;";

				try {
					var __value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value); try { _members.InstanceFields.SetValue (__id, this, new JniObjectReference (__value)); } finally {
				JNIEnv.DeleteLocalRef (__value);
			} } finally {
			}
			}
		}


		/// <summary>
		/// Read and write copy the string like the other string fields, here for the Java source
		/// field.
		/// </summary>
		[global::Android.Runtime.Register ("source")]
		public string? Source {
			get {
				const string __id = "source.Ljava/lang/String;";
			
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			set {
				const string __id = "source.Ljava/lang/String;";

				try {
					var __value = JNIEnv.NewString (value); try { _members.InstanceFields.SetValue (__id, this, new JniObjectReference (__value)); } finally {
				JNIEnv.DeleteLocalRef (__value);
			} } finally {
			}
			}
		}

		/// <summary>
		/// Handle of the Java class held by _members; callers must not delete it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the Java.Lang.Object base find this type's field and method table, so base
		/// operations resolve against com/adjust/sdk/AdjustAdRevenue.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class the base type uses when deciding how to dispatch calls on this peer.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass; a runtime type that differs from it marks a
		/// managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer says whether this wrapper takes over
		/// the given reference or leaves it with the caller.
		/// </summary>
		protected AdjustAdRevenue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once per type from the JNI class name and the managed type. Every id string in
		/// this class is looked up through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adjust/sdk/AdjustAdRevenue", typeof (AdjustAdRevenue));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustAdRevenue']/constructor[@name='AdjustAdRevenue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe AdjustAdRevenue (string? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the runtime is activating this peer for a Java object
			// that exists; going on would create a second Java object for one managed instance.
			if (Handle != IntPtr.Zero)
				return;

			// Null becomes a zero handle, which Java receives as null; the local reference is
			// deleted in the finally whether or not construction succeeds.
			var __p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (__p0);
				// StartCreateInstance uses GetType(), so a managed subclass gets its own Java
				// class rather than the base class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				// The handle is bound before FinishCreateInstance, so any Java constructor code
				// that calls overridden methods reaches this managed peer instead of finding no
				// peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (__p0);
			}
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of isValid, built on first request and reused
		/// after that.
		/// </summary>
		static Delegate? cb_isValid;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on IsValid; the runtime calls it when binding native
		/// methods for a managed subclass. CreateDelegate wraps n_IsValid so a managed exception is
		/// raised in Java rather than crossing the native boundary.
		/// </summary>
		static Delegate GetIsValidHandler ()
		{
			if (cb_isValid == null)
				cb_isValid = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsValid);
			return cb_isValid;
		}

		static bool n_IsValid (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the caller still owns the JNI references. The lookup returns
			// the managed peer of the Java object, so an overriding subclass receives the call.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Adjust.Sdk.AdjustAdRevenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsValid;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustAdRevenue']/method[@name='isValid' and count(parameter)=0]"
		public virtual unsafe bool IsValid {
			// Links this getter to the Java method isValid with descriptor ()Z, so Java calls on a
			// managed subclass go through GetIsValidHandler.
			[Register ("isValid", "()Z", "GetIsValidHandler")]
			get {
				const string __id = "isValid.()Z";

				// For an object whose runtime type is exactly this class, the call is virtual. For
				// a managed subclass it is non-virtual into the Java implementation, so an
				// override that calls base.IsValid does not loop back into itself. No arguments,
				// so null is passed.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate? cb_addCallbackParameter_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy caching as GetIsValidHandler, with a delegate shape for two object arguments
		/// and no result.
		/// </summary>
		static Delegate GetAddCallbackParameter_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_addCallbackParameter_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_addCallbackParameter_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AddCallbackParameter_Ljava_lang_String_Ljava_lang_String_);
			return cb_addCallbackParameter_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_AddCallbackParameter_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Adjust.Sdk.AdjustAdRevenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The ! only silences nullable warnings; a null Java string still arrives here as
			// null.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.AddCallbackParameter (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustAdRevenue']/method[@name='addCallbackParameter' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("addCallbackParameter", "(Ljava/lang/String;Ljava/lang/String;)V", "GetAddCallbackParameter_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void AddCallbackParameter (string? p0, string? p1)
		{
			// The descriptor lists two String parameters, so the argument array below must hold
			// exactly two references in this order.
			const string __id = "addCallbackParameter.(Ljava/lang/String;Ljava/lang/String;)V";

			// Both strings are converted before the try; each becomes its own local reference and
			// both are deleted in the finally.
			var __p0 = JNIEnv.NewString (p0);
			var __p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// p0 goes in slot 0 and p1 in slot 1, matching the Java parameter order; swapping
				// them would pass the values in reverse.
				__args [0] = new JniArgumentValue (__p0);
				__args [1] = new JniArgumentValue (__p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (__p0);
				JNIEnv.DeleteLocalRef (__p1);
			}
		}

		static Delegate? cb_addPartnerParameter_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the Java-to-managed delegate for addPartnerParameter, built the same way as the
		/// callback-parameter handler.
		/// </summary>
		static Delegate GetAddPartnerParameter_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_addPartnerParameter_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_addPartnerParameter_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AddPartnerParameter_Ljava_lang_String_Ljava_lang_String_);
			return cb_addPartnerParameter_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_AddPartnerParameter_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Unwraps the Java receiver and both strings without taking ownership, then dispatches
			// to the managed virtual method.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Adjust.Sdk.AdjustAdRevenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.AddPartnerParameter (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustAdRevenue']/method[@name='addPartnerParameter' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("addPartnerParameter", "(Ljava/lang/String;Ljava/lang/String;)V", "GetAddPartnerParameter_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void AddPartnerParameter (string? p0, string? p1)
		{
			// Identical marshalling to AddCallbackParameter; only the Java method id differs.
			const string __id = "addPartnerParameter.(Ljava/lang/String;Ljava/lang/String;)V";

			var __p0 = JNIEnv.NewString (p0);
			var __p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (__p0);
				__args [1] = new JniArgumentValue (__p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both local references are released even when the Java call throws.
				JNIEnv.DeleteLocalRef (__p0);
				JNIEnv.DeleteLocalRef (__p1);
			}
		}

		static Delegate? cb_setAdImpressionsCount_Ljava_lang_Integer_;
#pragma warning disable 0169
		static Delegate GetSetAdImpressionsCount_Ljava_lang_Integer_Handler ()
		{
			if (cb_setAdImpressionsCount_Ljava_lang_Integer_ == null)
				cb_setAdImpressionsCount_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAdImpressionsCount_Ljava_lang_Integer_);
			return cb_setAdImpressionsCount_Ljava_lang_Integer_;
		}

		/// <summary>
		/// The Integer wrapper is obtained without taking ownership; a null Java argument arrives
		/// as null despite the !.
		/// </summary>
		static void n_SetAdImpressionsCount_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Adjust.Sdk.AdjustAdRevenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetAdImpressionsCount (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustAdRevenue']/method[@name='setAdImpressionsCount' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
		[Register ("setAdImpressionsCount", "(Ljava/lang/Integer;)V", "GetSetAdImpressionsCount_Ljava_lang_Integer_Handler")]
		public virtual unsafe void SetAdImpressionsCount (global::Java.Lang.Integer? p0)
		{
			const string __id = "setAdImpressionsCount.(Ljava/lang/Integer;)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the wrapper's existing handle and creates no new reference, so nothing
				// needs deleting; null maps to zero. For example, new Java.Lang.Integer(3) passes
				// its own handle.
				__args [0] = new JniArgumentValue ((Java.Lang.Object?) p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps p0 reachable until the Java call returns, so its handle is not released
				// while Java may still be reading it.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_setAdRevenueNetwork_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the Java-to-managed delegate for setAdRevenueNetwork; the single-argument shape
		/// matches the one-argument descriptor.
		/// </summary>
		static Delegate GetSetAdRevenueNetwork_Ljava_lang_String_Handler ()
		{
			if (cb_setAdRevenueNetwork_Ljava_lang_String_ == null)
				cb_setAdRevenueNetwork_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAdRevenueNetwork_Ljava_lang_String_);
			return cb_setAdRevenueNetwork_Ljava_lang_String_;
		}

		static void n_SetAdRevenueNetwork_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Unwraps the receiver and string argument, then calls the managed override.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Adjust.Sdk.AdjustAdRevenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetAdRevenueNetwork (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustAdRevenue']/method[@name='setAdRevenueNetwork' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAdRevenueNetwork", "(Ljava/lang/String;)V", "GetSetAdRevenueNetwork_Ljava_lang_String_Handler")]
		public virtual unsafe void SetAdRevenueNetwork (string? p0)
		{
			// Unlike assigning AdRevenueNetwork, this calls the Java method, so any code in that
			// method runs.
			const string __id = "setAdRevenueNetwork.(Ljava/lang/String;)V";

			// A null p0 becomes a zero handle and Java receives null.
			var __p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (__p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (__p0);
			}
		}

		static Delegate? cb_setAdRevenuePlacement_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the Java-to-managed delegate for setAdRevenuePlacement.
		/// </summary>
		static Delegate GetSetAdRevenuePlacement_Ljava_lang_String_Handler ()
		{
			if (cb_setAdRevenuePlacement_Ljava_lang_String_ == null)
				cb_setAdRevenuePlacement_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAdRevenuePlacement_Ljava_lang_String_);
			return cb_setAdRevenuePlacement_Ljava_lang_String_;
		}

		static void n_SetAdRevenuePlacement_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Unwraps the receiver and string without taking ownership, then dispatches to the
			// managed virtual method.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Adjust.Sdk.AdjustAdRevenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetAdRevenuePlacement (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustAdRevenue']/method[@name='setAdRevenuePlacement' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAdRevenuePlacement", "(Ljava/lang/String;)V", "GetSetAdRevenuePlacement_Ljava_lang_String_Handler")]
		public virtual unsafe void SetAdRevenuePlacement (string? p0)
		{
			// Calls the Java setter rather than writing adRevenuePlacement directly, unlike the
			// property.
			const string __id = "setAdRevenuePlacement.(Ljava/lang/String;)V";

			var __p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (__p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (__p0);
			}
		}

		static Delegate? cb_setAdRevenueUnit_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the Java-to-managed delegate for setAdRevenueUnit.
		/// </summary>
		static Delegate GetSetAdRevenueUnit_Ljava_lang_String_Handler ()
		{
			if (cb_setAdRevenueUnit_Ljava_lang_String_ == null)
				cb_setAdRevenueUnit_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAdRevenueUnit_Ljava_lang_String_);
			return cb_setAdRevenueUnit_Ljava_lang_String_;
		}

		static void n_SetAdRevenueUnit_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Unwraps the receiver and string without taking ownership, then calls
			// SetAdRevenueUnit.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Adjust.Sdk.AdjustAdRevenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetAdRevenueUnit (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustAdRevenue']/method[@name='setAdRevenueUnit' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAdRevenueUnit", "(Ljava/lang/String;)V", "GetSetAdRevenueUnit_Ljava_lang_String_Handler")]
		public virtual unsafe void SetAdRevenueUnit (string? p0)
		{
			// Same one-string marshalling as SetAdRevenueNetwork, aimed at setAdRevenueUnit.
			const string __id = "setAdRevenueUnit.(Ljava/lang/String;)V";

			var __p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (__p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (__p0);
			}
		}

		static Delegate? cb_setRevenue_Ljava_lang_Double_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate shape takes two references, matching the Double and String parameters of
		/// setRevenue.
		/// </summary>
		static Delegate GetSetRevenue_Ljava_lang_Double_Ljava_lang_String_Handler ()
		{
			if (cb_setRevenue_Ljava_lang_Double_Ljava_lang_String_ == null)
				cb_setRevenue_Ljava_lang_Double_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetRevenue_Ljava_lang_Double_Ljava_lang_String_);
			return cb_setRevenue_Ljava_lang_Double_Ljava_lang_String_;
		}

		static void n_SetRevenue_Ljava_lang_Double_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Adjust.Sdk.AdjustAdRevenue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Double arrives as a wrapper and the String as a copy; neither takes ownership of
			// the caller's references.
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.SetRevenue (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adjust.sdk']/class[@name='AdjustAdRevenue']/method[@name='setRevenue' and count(parameter)=2 and parameter[1][@type='java.lang.Double'] and parameter[2][@type='java.lang.String']]"
		[Register ("setRevenue", "(Ljava/lang/Double;Ljava/lang/String;)V", "GetSetRevenue_Ljava_lang_Double_Ljava_lang_String_Handler")]
		public virtual unsafe void SetRevenue (global::Java.Lang.Double? p0, string? p1)
		{
			// Mixes both argument styles: the string becomes a new local reference, while the
			// Double passes its existing handle.
			const string __id = "setRevenue.(Ljava/lang/Double;Ljava/lang/String;)V";

			var __p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// With new Java.Lang.Double(1.5), slot 0 holds that wrapper's handle; a null p0
				// passes zero, so Java sees null.
				__args [0] = new JniArgumentValue ((Java.Lang.Object?) p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (__p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the string's local reference is deleted, since it is the only one created
				// here; p0 is kept alive instead so its handle stays valid through the call.
				JNIEnv.DeleteLocalRef (__p1);
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
