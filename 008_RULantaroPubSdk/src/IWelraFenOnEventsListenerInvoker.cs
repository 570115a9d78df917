/*
 * Connects a Java object implementing ru/lantaro/pub/sdk/WelraFenOnEventsListener to managed code
 * in both directions, for six event callbacks. Managed calls such as WelraFenOnStartCampaign turn
 * their arguments into JNI values, find the Java method on the wrapped object's runtime class,
 * call it, and then free the local references they created. The static n_ methods work the other
 * way. Given a JNI environment and a Java this handle, they find the managed peer, convert the
 * Java arguments, and call the same interface method on it. The constructor runs first: it checks
 * the handle and stores the object's class as a global reference, which every later method lookup
 * reads and Dispose releases.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace RU.Lantaro.Pub.Sdk
{
	/// <summary>
	/// Ручная реализация Invoker-а для IWelraFenOnEventsListener.
	/// </summary>
	[global::Android.Runtime.Register("ru/lantaro/pub/sdk/WelraFenOnEventsListener", DoNotGenerateAcw = true)]
	internal class IWelraFenOnEventsListenerInvoker : global::Java.Lang.Object, IWelraFenOnEventsListener
	{
		/// <summary>
		/// Peer metadata keyed by the interface's Java name and shared by all instances. Validate
		/// reaches it through java_class_ref, and ThresholdType reads its managed type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("ru/lantaro/pub/sdk/WelraFenOnEventsListener", typeof(IWelraFenOnEventsListenerInvoker));

		/// <summary>
		/// Handle of the interface's own Java class, not the concrete class of any instance. It
		/// serves only as the target type in Validate's instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Gives the concrete runtime class captured in the constructor rather than the
			// interface class. After Dispose it is IntPtr.Zero.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete class, set once in the constructor.
		/// Every GetMethodID call below looks methods up on it, so it must stay valid until Dispose
		/// deletes it.
		/// </summary>
		IntPtr class_ref;

		public static IWelraFenOnEventsListener? GetObject(IntPtr handle, JniHandleOwnership transfer)
		{
			// Uses the runtime's peer lookup, so an existing managed object for the handle may
			// come back instead of a new invoker. The transfer value states who owns the passed
			// reference.
			return global::Java.Lang.Object.GetObject<IWelraFenOnEventsListener>(handle, transfer);
		}

		static IntPtr Validate(IntPtr handle)
		{
			// Validate runs as the base-constructor argument, so a foreign object is rejected
			// before any peer exists. For example, a java.lang.String handle throws
			// InvalidCastException whose message names java.lang.String and the listener type.
			if (!JNIEnv.IsInstanceOf(handle, java_class_ref)) {
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance(handle), "ru.lantaro.pub.sdk.WelraFenOnEventsListener"));
			}

			return handle;
		}

		protected override void Dispose(bool disposing)
		{
			// The guard stops a second Dispose from deleting a reference that is already gone.
			// Zeroing the field afterwards keeps the check true on later calls.
			if (class_ref != IntPtr.Zero) {
				JNIEnv.DeleteGlobalRef(class_ref);
			}

			class_ref = IntPtr.Zero;

			base.Dispose(disposing);
		}

		public IWelraFenOnEventsListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference for later calls, and the local one is
			// freed at once.
			IntPtr localRef = JNIEnv.GetObjectClass(Handle);
			class_ref = JNIEnv.NewGlobalRef(localRef);
			JNIEnv.DeleteLocalRef(localRef);
		}

		// 1. welraFenNoCampaignToStart(String)
		private static Delegate? cb_welraFenNoCampaignToStart_Ljava_lang_String_;
		/// <summary>
		/// Builds the JNI-callable delegate on the first request and returns the same instance
		/// afterwards. The static field keeps it rooted for as long as the type is loaded. Each
		/// Get...Handler below follows this pattern.
		/// </summary>
		private static Delegate GetWelraFenNoCampaignToStart_Ljava_lang_String_Handler()
		{
			if (cb_welraFenNoCampaignToStart_Ljava_lang_String_ == null)
				cb_welraFenNoCampaignToStart_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_WelraFenNoCampaignToStart_Ljava_lang_String_);
			return cb_welraFenNoCampaignToStart_Ljava_lang_String_;
		}

		private static void n_WelraFenNoCampaignToStart_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_eventName)
		{
			// Entry from Java. It fetches the managed object behind native__this and reads the
			// string with DoNotTransfer, because both references belong to the caller's JNI frame
			// and must not be released here.
			var __this = global::Java.Lang.Object.GetObject<IWelraFenOnEventsListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string eventName = JNIEnv.GetString(native_eventName, JniHandleOwnership.DoNotTransfer)!;
			__this.WelraFenNoCampaignToStart(eventName);
		}

		private IntPtr id_welraFenNoCampaignToStart_Ljava_lang_String_;
		public unsafe void WelraFenNoCampaignToStart(string eventName)
		{
			// The method ID is looked up once per instance and cached in the field. The signature
			// "(Ljava/lang/String;)V" must match the Java declaration exactly, or the lookup
			// fails.
			if (id_welraFenNoCampaignToStart_Ljava_lang_String_ == IntPtr.Zero)
				id_welraFenNoCampaignToStart_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "welraFenNoCampaignToStart", "(Ljava/lang/String;)V");
			// The new Java string is a local reference. It is deleted after the call so that
			// repeated calls do not pile up entries in the local reference table.
			IntPtr native_eventName = JNIEnv.NewString(eventName);
			JValue* __args = stackalloc JValue[1];
			__args[0] = new JValue(native_eventName);
			// Calls the method virtually on the wrapped object, so the Java implementation's
			// override runs.
			JNIEnv.CallVoidMethod(Handle, id_welraFenNoCampaignToStart_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef(native_eventName);
		}

		// 2. welraFenOnFieldsEvent(int, String, Map<String,String[]>)
		private static Delegate? cb_welraFenOnFieldsEvent_ILjava_lang_String_Ljava_util_Map_;
		private static Delegate GetWelraFenOnFieldsEvent_ILjava_lang_String_Ljava_util_Map_Handler()
		{
			if (cb_welraFenOnFieldsEvent_ILjava_lang_String_Ljava_util_Map_ == null)
				cb_welraFenOnFieldsEvent_ILjava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPILL_V)n_WelraFenOnFieldsEvent_ILjava_lang_String_Ljava_util_Map_);
			return cb_welraFenOnFieldsEvent_ILjava_lang_String_Ljava_util_Map_;
		}

		private static void n_WelraFenOnFieldsEvent_ILjava_lang_String_Ljava_util_Map_(IntPtr jnienv, IntPtr native__this, int campaignId, IntPtr native_eventName, IntPtr native_fieldValues)
		{
			var __this = global::Java.Lang.Object.GetObject<IWelraFenOnEventsListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both reference arguments, the string and the map, are wrapped without taking
			// ownership, because Java still holds them for the length of the callback. campaignId
			// arrives as a plain int and needs no conversion.
			string eventName = JNIEnv.GetString(native_eventName, JniHandleOwnership.DoNotTransfer)!;
			// Map<String, String[]> → managed IDictionary<string, string[]>
			// Android.Runtime provides conversion helpers for Java.Util.Map
			var fieldValues = Android.Runtime.JavaDictionary<string, string[]>.FromJniHandle(native_fieldValues, JniHandleOwnership.DoNotTransfer);
			__this.WelraFenOnFieldsEvent(campaignId, eventName, fieldValues);
		}

		private IntPtr id_welraFenOnFieldsEvent_ILjava_lang_String_Ljava_util_Map_;
		public unsafe void WelraFenOnFieldsEvent(int campaignId, string eventName, System.Collections.Generic.IDictionary<string, string[]> fieldValues)
		{
			if (id_welraFenOnFieldsEvent_ILjava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_welraFenOnFieldsEvent_ILjava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID(class_ref, "welraFenOnFieldsEvent", "(ILjava/lang/String;Ljava/util/Map;)V");
			IntPtr native_eventName = JNIEnv.NewString(eventName);
			// Copies the managed dictionary into a new Java map held as a local reference. It is
			// deleted after the call, together with the string.
			IntPtr native_fieldValues = Android.Runtime.JavaDictionary<string, string[]>.ToLocalJniHandle(fieldValues);
			// Slots follow the signature order: index 0 holds the int campaignId, 1 the String and
			// 2 the Map.
			JValue* __args = stackalloc JValue[3];
			__args[0] = new JValue(campaignId);
			__args[1] = new JValue(native_eventName);
			__args[2] = new JValue(native_fieldValues);
			JNIEnv.CallVoidMethod(Handle, id_welraFenOnFieldsEvent_ILjava_lang_String_Ljava_util_Map_, __args);
			JNIEnv.DeleteLocalRef(native_eventName);
			JNIEnv.DeleteLocalRef(native_fieldValues);
		}

		// 3. welraFenOnFinishCampaign(int, String)
		private static Delegate? cb_welraFenOnFinishCampaign_ILjava_lang_String_;
		private static Delegate GetWelraFenOnFinishCampaign_ILjava_lang_String_Handler()
		{
			if (cb_welraFenOnFinishCampaign_ILjava_lang_String_ == null)
				cb_welraFenOnFinishCampaign_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPIL_V)n_WelraFenOnFinishCampaign_ILjava_lang_String_);
			return cb_welraFenOnFinishCampaign_ILjava_lang_String_;
		}

		private static void n_WelraFenOnFinishCampaign_ILjava_lang_String_(IntPtr jnienv, IntPtr native__this, int campaignId, IntPtr native_eventName)
		{
			var __this = global::Java.Lang.Object.GetObject<IWelraFenOnEventsListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string eventName = JNIEnv.GetString(native_eventName, JniHandleOwnership.DoNotTransfer)!;
			__this.WelraFenOnFinishCampaign(campaignId, eventName);
		}

		private IntPtr id_welraFenOnFinishCampaign_ILjava_lang_String_;
		public unsafe void WelraFenOnFinishCampaign(int campaignId, string eventName)
		{
			if (id_welraFenOnFinishCampaign_ILjava_lang_String_ == IntPtr.Zero)
				id_welraFenOnFinishCampaign_ILjava_lang_String_ = JNIEnv.GetMethodID(class_ref, "welraFenOnFinishCampaign", "(ILjava/lang/String;)V");
			// Only the string needs a JNI reference and cleanup. The int is stored directly in its
			// JValue slot.
			IntPtr native_eventName = JNIEnv.NewString(eventName);
			JValue* __args = stackalloc JValue[2];
			__args[0] = new JValue(campaignId);
			__args[1] = new JValue(native_eventName);
			JNIEnv.CallVoidMethod(Handle, id_welraFenOnFinishCampaign_ILjava_lang_String_, __args);
			JNIEnv.DeleteLocalRef(native_eventName);
		}

		// 4. welraFenOnReady()
		private static Delegate? cb_welraFenOnReady;
		private static Delegate GetWelraFenOnReadyHandler()
		{
			if (cb_welraFenOnReady == null)
				cb_welraFenOnReady = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V)n_WelraFenOnReady);
			return cb_welraFenOnReady;
		}

		private static void n_WelraFenOnReady(IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IWelraFenOnEventsListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// No arguments arrive here, so the callback only resolves the peer and forwards the
			// call.
			__this.WelraFenOnReady();
		}

		private IntPtr id_welraFenOnReady;
		public void WelraFenOnReady()
		{
			if (id_welraFenOnReady == IntPtr.Zero)
				id_welraFenOnReady = JNIEnv.GetMethodID(class_ref, "welraFenOnReady", "()V");
			// With no arguments, the call passes no argument array, so this method needs no unsafe
			// block or cleanup.
			JNIEnv.CallVoidMethod(Handle, id_welraFenOnReady);
		}

		// 5. welraFenOnStartCampaign(int, String)
		private static Delegate? cb_welraFenOnStartCampaign_ILjava_lang_String_;
		private static Delegate GetWelraFenOnStartCampaign_ILjava_lang_String_Handler()
		{
			if (cb_welraFenOnStartCampaign_ILjava_lang_String_ == null)
				cb_welraFenOnStartCampaign_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPIL_V)n_WelraFenOnStartCampaign_ILjava_lang_String_);
			return cb_welraFenOnStartCampaign_ILjava_lang_String_;
		}

		private static void n_WelraFenOnStartCampaign_ILjava_lang_String_(IntPtr jnienv, IntPtr native__this, int campaignId, IntPtr native_eventName)
		{
			var __this = global::Java.Lang.Object.GetObject<IWelraFenOnEventsListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string eventName = JNIEnv.GetString(native_eventName, JniHandleOwnership.DoNotTransfer)!;
			__this.WelraFenOnStartCampaign(campaignId, eventName);
		}

		private IntPtr id_welraFenOnStartCampaign_ILjava_lang_String_;
		public unsafe void WelraFenOnStartCampaign(int campaignId, string eventName)
		{
			if (id_welraFenOnStartCampaign_ILjava_lang_String_ == IntPtr.Zero)
				id_welraFenOnStartCampaign_ILjava_lang_String_ = JNIEnv.GetMethodID(class_ref, "welraFenOnStartCampaign", "(ILjava/lang/String;)V");
			// Same marshalling as WelraFenOnFinishCampaign, aimed at the welraFenOnStartCampaign
			// Java method.
			IntPtr native_eventName = JNIEnv.NewString(eventName);
			JValue* __args = stackalloc JValue[2];
			__args[0] = new JValue(campaignId);
			__args[1] = new JValue(native_eventName);
			JNIEnv.CallVoidMethod(Handle, id_welraFenOnStartCampaign_ILjava_lang_String_, __args);
			JNIEnv.DeleteLocalRef(native_eventName);
		}

		// 6. welraFenOnTerminateCampaign(int, String, int, int)
		private static Delegate? cb_welraFenOnTerminateCampaign_ILjava_lang_String_II;
		private static Delegate GetWelraFenOnTerminateCampaign_ILjava_lang_String_IIHandler()
		{
			if (cb_welraFenOnTerminateCampaign_ILjava_lang_String_II == null)
				cb_welraFenOnTerminateCampaign_ILjava_lang_String_II = JNINativeWrapper.CreateDelegate((_JniMarshal_PPILII_V)n_WelraFenOnTerminateCampaign_ILjava_lang_String_II);
			return cb_welraFenOnTerminateCampaign_ILjava_lang_String_II;
		}

		/// <summary>
		/// The ints terminatedPage and totalPages arrive as primitives, so only the event name is
		/// converted before forwarding.
		/// </summary>
		private static void n_WelraFenOnTerminateCampaign_ILjava_lang_String_II(IntPtr jnienv, IntPtr native__this, int campaignId, IntPtr native_eventName, int terminatedPage, int totalPages)
		{
			var __this = global::Java.Lang.Object.GetObject<IWelraFenOnEventsListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string eventName = JNIEnv.GetString(native_eventName, JniHandleOwnership.DoNotTransfer)!;
			__this.WelraFenOnTerminateCampaign(campaignId, eventName, terminatedPage, totalPages);
		}

		private IntPtr id_welraFenOnTerminateCampaign_ILjava_lang_String_II;
		public unsafe void WelraFenOnTerminateCampaign(int campaignId, string eventName, int terminatedPage, int totalPages)
		{
			if (id_welraFenOnTerminateCampaign_ILjava_lang_String_II == IntPtr.Zero)
				id_welraFenOnTerminateCampaign_ILjava_lang_String_II = JNIEnv.GetMethodID(class_ref, "welraFenOnTerminateCampaign", "(ILjava/lang/String;II)V");
			IntPtr native_eventName = JNIEnv.NewString(eventName);
			// Four slots follow "(ILjava/lang/String;II)V". For example, campaignId 7, name "x",
			// terminatedPage 2 and totalPages 5 fill indices 0 to 3 in that order.
			JValue* __args = stackalloc JValue[4];
			__args[0] = new JValue(campaignId);
			__args[1] = new JValue(native_eventName);
			__args[2] = new JValue(terminatedPage);
			__args[3] = new JValue(totalPages);
			JNIEnv.CallVoidMethod(Handle, id_welraFenOnTerminateCampaign_ILjava_lang_String_II, __args);
			JNIEnv.DeleteLocalRef(native_eventName);
		}
	}
}
