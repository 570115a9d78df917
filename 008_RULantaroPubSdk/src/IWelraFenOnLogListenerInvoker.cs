/*
 * Connects a Java object implementing ru/lantaro/pub/sdk/WelraFenOnLogListener to managed code for
 * its single welraFenOnLog(String) callback. A managed call turns the message into a Java string
 * and invokes the method on the wrapped object. The static callback goes the other way, finding
 * the managed peer and forwarding the converted message. The constructor checks the handle and
 * holds the object's class as a global reference, which method lookups read and Dispose releases.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace RU.Lantaro.Pub.Sdk
{
	/// <summary>
	/// Ручная реализация Invoker-а для IWelraFenOnLogListener.
	/// </summary>
	[global::Android.Runtime.Register("ru/lantaro/pub/sdk/WelraFenOnLogListener", DoNotGenerateAcw = true)]
	internal class IWelraFenOnLogListenerInvoker : global::Java.Lang.Object, IWelraFenOnLogListener
	{
		/// <summary>
		/// Peer metadata keyed by the log-listener interface's Java name. It is static and shared
		/// by all invokers of this type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("ru/lantaro/pub/sdk/WelraFenOnLogListener", typeof(IWelraFenOnLogListenerInvoker));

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
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static IWelraFenOnLogListener? GetObject(IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IWelraFenOnLogListener>(handle, transfer);
		}

		static IntPtr Validate(IntPtr handle)
		{
			// Runs before the base constructor, so an object that does not implement the
			// log-listener interface throws InvalidCastException before any peer is created.
			if (!JNIEnv.IsInstanceOf(handle, java_class_ref)) {
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance(handle), "ru.lantaro.pub.sdk.WelraFenOnLogListener"));
			}

			return handle;
		}

		protected override void Dispose(bool disposing)
		{
			// The zero check plus the reset below keep a repeated Dispose from deleting the global
			// reference twice.
			if (class_ref != IntPtr.Zero) {
				JNIEnv.DeleteGlobalRef(class_ref);
			}

			class_ref = IntPtr.Zero;

			base.Dispose(disposing);
		}

		public IWelraFenOnLogListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
		{
			// The local class reference is promoted to a global one because the method lookup in
			// WelraFenOnLog can happen in a later JNI frame.
			IntPtr localRef = JNIEnv.GetObjectClass(Handle);
			class_ref = JNIEnv.NewGlobalRef(localRef);
			JNIEnv.DeleteLocalRef(localRef);
		}

		// welraFenOnLog(String)
		private static Delegate? cb_welraFenOnLog_Ljava_lang_String_;
		private static Delegate GetWelraFenOnLog_Ljava_lang_String_Handler()
		{
			if (cb_welraFenOnLog_Ljava_lang_String_ == null)
				cb_welraFenOnLog_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_WelraFenOnLog_Ljava_lang_String_);
			return cb_welraFenOnLog_Ljava_lang_String_;
		}

		private static void n_WelraFenOnLog_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_message)
		{
			// Both handles belong to the calling Java frame, so they are read with DoNotTransfer
			// and not freed here.
			var __this = global::Java.Lang.Object.GetObject<IWelraFenOnLogListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string message = JNIEnv.GetString(native_message, JniHandleOwnership.DoNotTransfer)!;
			__this.WelraFenOnLog(message);
		}

		private IntPtr id_welraFenOnLog_Ljava_lang_String_;
		public unsafe void WelraFenOnLog(string message)
		{
			// The method ID is resolved once per instance on the first call and reused afterwards.
			if (id_welraFenOnLog_Ljava_lang_String_ == IntPtr.Zero)
				id_welraFenOnLog_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "welraFenOnLog", "(Ljava/lang/String;)V");
			IntPtr native_message = JNIEnv.NewString(message);
			JValue* __args = stackalloc JValue[1];
			__args[0] = new JValue(native_message);
			JNIEnv.CallVoidMethod(Handle, id_welraFenOnLog_Ljava_lang_String_, __args);
			// Frees the local string reference, so repeated logging does not build up local
			// references.
			JNIEnv.DeleteLocalRef(native_message);
		}
	}
}
