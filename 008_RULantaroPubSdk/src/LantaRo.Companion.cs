/*
 * Binds the Kotlin companion object of ru/lantaro/pub/sdk/LantaRo so managed code can fetch the
 * SDK object and pass it its setup arguments. Both members call Java methods non-virtually through
 * a shared peer-member table keyed by LantaRo$Companion. They identify the methods by strings that
 * join the method name and its JNI signature with a dot. Setup hands the application, app ID,
 * settings and two listeners to Java. Sdk wraps the returned Java object as ILantaRo.
 */
using Android.Runtime;
using Android.App;
using Java.Interop;
using System;

namespace RU.Lantaro.Pub.Sdk
{
	/// <summary>
	/// Ручная биндинг LantaRo.Companion.
	/// </summary>
	[global::Android.Runtime.Register("ru/lantaro/pub/sdk/LantaRo$Companion", DoNotGenerateAcw = true)]
	public sealed class LantaRoCompanion : global::Java.Lang.Object
	{
		/// <summary>
		/// Method IDs such as "getSdk.()Lru/lantaro/pub/sdk/LantaRo;" are resolved against this
		/// class and cached in the table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("ru/lantaro/pub/sdk/LantaRo$Companion", typeof(LantaRoCompanion));

		/// <summary>
		/// Handle of the companion class itself. It is static because every instance shares the
		/// same class.
		/// </summary>
		internal static IntPtr class_ref {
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime builds this from a Java handle, and apps reach it through LantaRo.Instance.
		/// </summary>
		internal LantaRoCompanion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		// ILantaRo getSdk()
		public unsafe ILantaRo Sdk {
			[global::Android.Runtime.Register("getSdk", "()Lru/lantaro/pub/sdk/LantaRo;", "")]
			get {
				// Name and JNI signature joined by a dot. It must match the Java declaration, or
				// the lookup fails.
				const string __id = "getSdk.()Lru/lantaro/pub/sdk/LantaRo;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
				// The call returns a local reference. TransferLocalRef hands its ownership to the
				// wrapper, which is why no DeleteLocalRef follows.
				return global::Java.Lang.Object.GetObject<ILantaRo>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// void setup(Application, String, WelraFenSettings, WelraFenOnEventsListener, WelraFenOnLogListener)
		[global::Android.Runtime.Register("setup", "(Landroid/app/Application;Ljava/lang/String;Lru/lantaro/pub/sdk/WelraFenSettings;Lru/lantaro/pub/sdk/WelraFenOnEventsListener;Lru/lantaro/pub/sdk/WelraFenOnLogListener;)V", "")]
		public unsafe void Setup(global::Android.App.Application application, string appId, WelraFenSettings settings,
		                         IWelraFenOnEventsListener campaignListener, IWelraFenOnLogListener logListener)
		{
			const string __id =
				"setup.(Landroid/app/Application;Ljava/lang/String;Lru/lantaro/pub/sdk/WelraFenSettings;Lru/lantaro/pub/sdk/WelraFenOnEventsListener;Lru/lantaro/pub/sdk/WelraFenOnLogListener;)V";
			// The Java string is created before the try, so the finally block can always delete
			// it.
			IntPtr native_appId = JNIEnv.NewString(appId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[5];
				// A null argument becomes IntPtr.Zero, which Java receives as null. The listeners
				// are cast through object to Java.Lang.Object to reach their handles. An
				// implementation not derived from that class therefore throws InvalidCastException
				// here.
				__args[0] = new JniArgumentValue(application == null ? IntPtr.Zero : ((global::Java.Lang.Object)application).Handle);
				__args[1] = new JniArgumentValue(native_appId);
				__args[2] = new JniArgumentValue(settings == null ? IntPtr.Zero : settings.Handle);
				__args[3] = new JniArgumentValue(campaignListener == null ? IntPtr.Zero : ((global::Java.Lang.Object)(object)campaignListener).Handle);
				__args[4] = new JniArgumentValue(logListener == null ? IntPtr.Zero : ((global::Java.Lang.Object)(object)logListener).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef(native_appId);
				// KeepAlive holds each managed peer until the Java call has returned or thrown, so
				// the handles passed in the arguments stay valid throughout.
				GC.KeepAlive(application);
				GC.KeepAlive(settings);
				GC.KeepAlive(campaignListener);
				GC.KeepAlive(logListener);
			}
		}
	}
}
