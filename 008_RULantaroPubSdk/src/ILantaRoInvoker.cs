/*
 * Wraps a Java object that implements the SDK interface so managed code can use it as ILantaRo,
 * and lets Java call back into a managed implementation of that interface. Outbound, each property
 * or method looks up its Java method ID on first use, caches it in an id_ field, and invokes it on
 * Handle through JNIEnv, converting strings, listeners, themes and maps between JNI references and
 * managed objects. Inbound, each Get...Handler builds and caches a delegate to an n_ method, which
 * finds the managed peer of the Java receiver and forwards to the interface member. The
 * constructor sets class_ref, which every lookup needs, and Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using Java.Interop;
using Android.Runtime;
namespace RU.Lantaro.Pub.Sdk {
	/// <summary>
	/// Binds this type to the Java interface name; DoNotGenerateAcw means no Android callable
	/// wrapper is produced for it, since it only wraps Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("ru/lantaro/pub/sdk/LantaRo", DoNotGenerateAcw=true)]
	internal class ILantaRoInvoker : Java.Lang.Object, global::RU.Lantaro.Pub.Sdk.ILantaRo {
		/// <summary>
		/// Peer-member table for the Java interface type; java_class_ref is that interface's class
		/// handle, and only Validate uses it, for the instance-of check.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/lantaro/pub/sdk/LantaRo", typeof (ILantaRoInvoker));
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Method lookups and the threshold class use class_ref, the runtime class of the wrapped
		/// object, rather than the interface class held in _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, created in the constructor
		/// and released in Dispose; it is zero after disposal.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed wrapper for a JNI handle, reusing an existing peer or creating one;
		/// transfer tells whether this call takes over the reference.
		/// </summary>
		public static new global::RU.Lantaro.Pub.Sdk.ILantaRo? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.ILantaRo> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument of the base constructor call, so a handle whose object does not
		/// implement the interface is rejected with InvalidCastException before the base
		/// constructor takes the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "ru.lantaro.pub.sdk.LantaRo"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Guarded and then reset to zero, so a second Dispose does not delete the same global
			// reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

	public ILantaRoInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// GetObjectClass returns a local reference that is only valid in the current JNI frame, so
		// it is promoted to a global one for later method lookups and the local one is freed at
		// once.
		IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
		class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

		/// <summary>
		/// Cached delegate for Java's getAppId callback; GetGetAppIdHandler creates it on the first
		/// request and returns the same instance afterwards.
		/// </summary>
		static Delegate? cb_getAppId;
#pragma warning disable 0169
		static Delegate GetGetAppIdHandler ()
		{
			// Created lazily; JNINativeWrapper.CreateDelegate wraps n_GetAppId in a delegate that
			// can be handed to JNI.
			if (cb_getAppId == null)
				cb_getAppId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAppId);
			return cb_getAppId;
		}

		/// <summary>
		/// Java passes the receiver as a borrowed reference, so the managed peer is looked up with
		/// DoNotTransfer and nothing is released here; the result goes back to Java as a new local
		/// string reference.
		/// </summary>
		static IntPtr n_GetAppId (IntPtr jnienv, IntPtr native__this)
		{
			global::RU.Lantaro.Pub.Sdk.ILantaRo __this = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.ILantaRo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.AppId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache: zero means getAppId has not yet been looked up on class_ref.
		/// </summary>
		IntPtr id_getAppId;
		public unsafe string AppId {
			get {
				if (id_getAppId == IntPtr.Zero)
					id_getAppId = JNIEnv.GetMethodID (class_ref, "getAppId", "()Ljava/lang/String;");
				// CallObjectMethod yields a local reference; TransferLocalRef lets GetString free
				// it after copying the characters into a managed string.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAppId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getCampaignListener;
#pragma warning disable 0169
		static Delegate GetGetCampaignListenerHandler ()
		{
			if (cb_getCampaignListener == null)
				cb_getCampaignListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCampaignListener);
			return cb_getCampaignListener;
		}

		/// <summary>
		/// ToLocalJniHandle gives Java a fresh local reference to the Java object behind the
		/// managed listener.
		/// </summary>
		static IntPtr n_GetCampaignListener (IntPtr jnienv, IntPtr native__this)
		{
			global::RU.Lantaro.Pub.Sdk.ILantaRo __this = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.ILantaRo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CampaignListener);
		}
#pragma warning restore 0169

		static Delegate? cb_setCampaignListener_Lru_lantaro_pub_sdk_WelraFenOnEventsListener_;
#pragma warning disable 0169
		static Delegate GetSetCampaignListener_Lru_lantaro_pub_sdk_WelraFenOnEventsListener_Handler ()
		{
			if (cb_setCampaignListener_Lru_lantaro_pub_sdk_WelraFenOnEventsListener_ == null)
				cb_setCampaignListener_Lru_lantaro_pub_sdk_WelraFenOnEventsListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCampaignListener_Lru_lantaro_pub_sdk_WelraFenOnEventsListener_);
			return cb_setCampaignListener_Lru_lantaro_pub_sdk_WelraFenOnEventsListener_;
		}

		/// <summary>
		/// Both incoming references are borrowed, so neither is released; the listener wrapper
		/// found for native_value is assigned through the managed property.
		/// </summary>
		static void n_SetCampaignListener_Lru_lantaro_pub_sdk_WelraFenOnEventsListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::RU.Lantaro.Pub.Sdk.ILantaRo __this = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.ILantaRo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::RU.Lantaro.Pub.Sdk.IWelraFenOnEventsListener? value = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.IWelraFenOnEventsListener> (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.CampaignListener = value;
		}
#pragma warning restore 0169

		IntPtr id_getCampaignListener;
		IntPtr id_setCampaignListener_Lru_lantaro_pub_sdk_WelraFenOnEventsListener_;
		/// <summary>
		/// The getter wraps the returned reference with TransferLocalRef, so the wrapper takes over
		/// that local reference.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.IWelraFenOnEventsListener CampaignListener {
			get {
				if (id_getCampaignListener == IntPtr.Zero)
					id_getCampaignListener = JNIEnv.GetMethodID (class_ref, "getCampaignListener", "()Lru/lantaro/pub/sdk/WelraFenOnEventsListener;");
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.IWelraFenOnEventsListener> (JNIEnv.CallObjectMethod (Handle, id_getCampaignListener), JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				if (id_setCampaignListener_Lru_lantaro_pub_sdk_WelraFenOnEventsListener_ == IntPtr.Zero)
					id_setCampaignListener_Lru_lantaro_pub_sdk_WelraFenOnEventsListener_ = JNIEnv.GetMethodID (class_ref, "setCampaignListener", "(Lru/lantaro/pub/sdk/WelraFenOnEventsListener;)V");
				JValue* __args = stackalloc JValue [1];
				// A null listener is sent to Java as a null reference; any other value must be a
				// Java.Lang.Object so its Handle can be passed, and an implementation that is not
				// one fails this cast with InvalidCastException.
				__args [0] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setCampaignListener_Lru_lantaro_pub_sdk_WelraFenOnEventsListener_, __args);
			}
		}

		static Delegate? cb_getLogListener;
#pragma warning disable 0169
		static Delegate GetGetLogListenerHandler ()
		{
			if (cb_getLogListener == null)
				cb_getLogListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLogListener);
			return cb_getLogListener;
		}

		static IntPtr n_GetLogListener (IntPtr jnienv, IntPtr native__this)
		{
			global::RU.Lantaro.Pub.Sdk.ILantaRo __this = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.ILantaRo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.LogListener);
		}
#pragma warning restore 0169

		static Delegate? cb_setLogListener_Lru_lantaro_pub_sdk_WelraFenOnLogListener_;
#pragma warning disable 0169
		static Delegate GetSetLogListener_Lru_lantaro_pub_sdk_WelraFenOnLogListener_Handler ()
		{
			if (cb_setLogListener_Lru_lantaro_pub_sdk_WelraFenOnLogListener_ == null)
				cb_setLogListener_Lru_lantaro_pub_sdk_WelraFenOnLogListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLogListener_Lru_lantaro_pub_sdk_WelraFenOnLogListener_);
			return cb_setLogListener_Lru_lantaro_pub_sdk_WelraFenOnLogListener_;
		}

		static void n_SetLogListener_Lru_lantaro_pub_sdk_WelraFenOnLogListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::RU.Lantaro.Pub.Sdk.ILantaRo __this = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.ILantaRo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::RU.Lantaro.Pub.Sdk.IWelraFenOnLogListener? value = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.IWelraFenOnLogListener> (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.LogListener = value;
		}
#pragma warning restore 0169

		IntPtr id_getLogListener;
		IntPtr id_setLogListener_Lru_lantaro_pub_sdk_WelraFenOnLogListener_;
		/// <summary>
		/// Same pattern as CampaignListener, using getLogListener and setLogListener on the wrapped
		/// Java object.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.IWelraFenOnLogListener LogListener {
			get {
				if (id_getLogListener == IntPtr.Zero)
					id_getLogListener = JNIEnv.GetMethodID (class_ref, "getLogListener", "()Lru/lantaro/pub/sdk/WelraFenOnLogListener;");
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.IWelraFenOnLogListener> (JNIEnv.CallObjectMethod (Handle, id_getLogListener), JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				if (id_setLogListener_Lru_lantaro_pub_sdk_WelraFenOnLogListener_ == IntPtr.Zero)
					id_setLogListener_Lru_lantaro_pub_sdk_WelraFenOnLogListener_ = JNIEnv.GetMethodID (class_ref, "setLogListener", "(Lru/lantaro/pub/sdk/WelraFenOnLogListener;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setLogListener_Lru_lantaro_pub_sdk_WelraFenOnLogListener_, __args);
			}
		}

		static Delegate? cb_getProperties;
#pragma warning disable 0169
		static Delegate GetGetPropertiesHandler ()
		{
			if (cb_getProperties == null)
				cb_getProperties = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetProperties);
			return cb_getProperties;
		}

		static IntPtr n_GetProperties (IntPtr jnienv, IntPtr native__this)
		{
			global::RU.Lantaro.Pub.Sdk.ILantaRo __this = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.ILantaRo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed dictionary into a Java Map and returns a local reference to it
			// for the Java caller.
			return JavaDictionary<string, string>.ToLocalJniHandle (__this.Properties);
		}
#pragma warning restore 0169

		IntPtr id_getProperties;
		public unsafe global::System.Collections.Generic.IDictionary<string, string> Properties {
			get {
				if (id_getProperties == IntPtr.Zero)
					id_getProperties = JNIEnv.GetMethodID (class_ref, "getProperties", "()Ljava/util/Map;");
				// Wraps the returned java.util.Map as an IDictionary of string keys and values;
				// TransferLocalRef hands the local reference to that wrapper.
				return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getProperties), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getSettings;
#pragma warning disable 0169
		static Delegate GetGetSettingsHandler ()
		{
			if (cb_getSettings == null)
				cb_getSettings = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSettings);
			return cb_getSettings;
		}

		static IntPtr n_GetSettings (IntPtr jnienv, IntPtr native__this)
		{
			global::RU.Lantaro.Pub.Sdk.ILantaRo __this = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.ILantaRo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Settings);
		}
#pragma warning restore 0169

		IntPtr id_getSettings;
		/// <summary>
		/// Only a getter exists: getSettings is the one Java method looked up for this property.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenSettings Settings {
			get {
				if (id_getSettings == IntPtr.Zero)
					id_getSettings = JNIEnv.GetMethodID (class_ref, "getSettings", "()Lru/lantaro/pub/sdk/WelraFenSettings;");
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenSettings> (JNIEnv.CallObjectMethod (Handle, id_getSettings), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getTheme;
#pragma warning disable 0169
		static Delegate GetGetThemeHandler ()
		{
			if (cb_getTheme == null)
				cb_getTheme = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTheme);
			return cb_getTheme;
		}

		static IntPtr n_GetTheme (IntPtr jnienv, IntPtr native__this)
		{
			global::RU.Lantaro.Pub.Sdk.ILantaRo __this = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.ILantaRo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Theme);
		}
#pragma warning restore 0169

		static Delegate? cb_setTheme_Lru_lantaro_pub_sdk_WelraFenTheme_;
#pragma warning disable 0169
		static Delegate GetSetTheme_Lru_lantaro_pub_sdk_WelraFenTheme_Handler ()
		{
			if (cb_setTheme_Lru_lantaro_pub_sdk_WelraFenTheme_ == null)
				cb_setTheme_Lru_lantaro_pub_sdk_WelraFenTheme_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTheme_Lru_lantaro_pub_sdk_WelraFenTheme_);
			return cb_setTheme_Lru_lantaro_pub_sdk_WelraFenTheme_;
		}

		static void n_SetTheme_Lru_lantaro_pub_sdk_WelraFenTheme_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::RU.Lantaro.Pub.Sdk.ILantaRo __this = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.ILantaRo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::RU.Lantaro.Pub.Sdk.WelraFenTheme? value = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenTheme> (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.Theme = value;
		}
#pragma warning restore 0169

		IntPtr id_getTheme;
		IntPtr id_setTheme_Lru_lantaro_pub_sdk_WelraFenTheme_;
		/// <summary>
		/// Follows the listener pattern: null is sent as a Java null, and anything else must be a
		/// Java.Lang.Object.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenTheme Theme {
			get {
				if (id_getTheme == IntPtr.Zero)
					id_getTheme = JNIEnv.GetMethodID (class_ref, "getTheme", "()Lru/lantaro/pub/sdk/WelraFenTheme;");
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenTheme> (JNIEnv.CallObjectMethod (Handle, id_getTheme), JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				if (id_setTheme_Lru_lantaro_pub_sdk_WelraFenTheme_ == IntPtr.Zero)
					id_setTheme_Lru_lantaro_pub_sdk_WelraFenTheme_ = JNIEnv.GetMethodID (class_ref, "setTheme", "(Lru/lantaro/pub/sdk/WelraFenTheme;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
			JNIEnv.CallVoidMethod (Handle, id_setTheme_Lru_lantaro_pub_sdk_WelraFenTheme_, __args);
			}
		}

		static Delegate? cb_startCampaign_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetStartCampaign_Ljava_lang_String_Handler ()
		{
			if (cb_startCampaign_Ljava_lang_String_ == null)
				cb_startCampaign_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StartCampaign_Ljava_lang_String_);
			return cb_startCampaign_Ljava_lang_String_;
		}

		/// <summary>
		/// The event name arrives as a borrowed Java string and is copied into a managed string
		/// before StartCampaign runs on the peer.
		/// </summary>
		static void n_StartCampaign_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName)
		{
			global::RU.Lantaro.Pub.Sdk.ILantaRo __this = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.ILantaRo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer)!;
			__this.StartCampaign (eventName);
		}
#pragma warning restore 0169

		IntPtr id_startCampaign_Ljava_lang_String_;
		public unsafe void StartCampaign (string? eventName)
		{
			if (id_startCampaign_Ljava_lang_String_ == IntPtr.Zero)
				id_startCampaign_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "startCampaign", "(Ljava/lang/String;)V");
			// NewString creates a local reference that is deleted once the call returns, so
			// repeated calls do not fill the JNI local reference table.
			IntPtr native_eventName = JNIEnv.NewString (eventName);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_eventName);
			JNIEnv.CallVoidMethod (Handle, id_startCampaign_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_eventName);
		}

		static Delegate? cb_stopCampaign;
#pragma warning disable 0169
		static Delegate GetStopCampaignHandler ()
		{
			if (cb_stopCampaign == null)
				cb_stopCampaign = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopCampaign);
			return cb_stopCampaign;
		}

		/// <summary>
		/// Forwards a Java stopCampaign call to the managed implementation; nothing is passed in or
		/// returned.
		/// </summary>
		static void n_StopCampaign (IntPtr jnienv, IntPtr native__this)
		{
			global::RU.Lantaro.Pub.Sdk.ILantaRo __this = global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.ILantaRo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopCampaign ();
		}
#pragma warning restore 0169

		IntPtr id_stopCampaign;
		/// <summary>
		/// Takes no arguments, so the cached method ID is the only state the call needs.
		/// </summary>
		public unsafe void StopCampaign ()
		{
			if (id_stopCampaign == IntPtr.Zero)
				id_stopCampaign = JNIEnv.GetMethodID (class_ref, "stopCampaign", "()V");
			JNIEnv.CallVoidMethod (Handle, id_stopCampaign);
		}

	}
}
