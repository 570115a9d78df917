/*
 * Wraps a Java settings object for use from .NET: every property getter and setter, the componentN
 * accessors and Copy forward to the matching Java method through JNI, so the managed side stores
 * no values and each read goes to the Java object. A static JniPeerMembers instance, _members,
 * resolves the Java class and looks up method and field IDs from keys such as "getRetryCount.()I",
 * and every member passes such a key along with this object's handle. The nested Companion wrapper
 * is reached through the static Instance property, and its Default property returns a settings
 * object from Java. Strings and wrapped colors cross the boundary as JNI references that are
 * released or kept alive around each call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RU.Lantaro.Pub.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']"
	[global::Android.Runtime.Register ("ru/lantaro/pub/sdk/WelraFenSettings", DoNotGenerateAcw=true)]
	public sealed class WelraFenSettings : global::Java.Lang.Object {
		/// <summary>
		/// Binding for the Java class ru/lantaro/pub/sdk/WelraFenSettings. DoNotGenerateAcw means no
		/// Java wrapper is generated, and the existing Java class is used as is. This is its JNI
		/// class handle, resolved through _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Shared by every member of this class. It finds the Java class by the JNI name given
		/// here, so that name must match the Java class exactly. It resolves each method ID from
		/// the "name.signature" key that a member passes in.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/lantaro/pub/sdk/WelraFenSettings", typeof (WelraFenSettings));

		/// <summary>
		/// The base Java.Lang.Object reads this property to find the member lookups for this type.
		/// Hiding it from the debugger and the editor leaves it reachable from code but out of
		/// view.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this binding stands for. Both come from _members, so they agree with class_ref and
		/// JniPeerMembers.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java reference is wrapped, as GetObject does in Instance, Default
		/// and Copy. The transfer argument decides whether this wrapper takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		internal WelraFenSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/constructor[@name='WelraFenSettings' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe WelraFenSettings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this wrapper, and
			// constructing another would replace it. The early return keeps the existing one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// "()V" is the JNI signature of the Java no-argument constructor. The same key is
			// passed to both the start and the finish of the creation.
			const string __id = "()V";
			// StartCreateInstance returns a local reference to a new Java object for this
			// wrapper's runtime type. The null argument list means the constructor takes no
			// arguments.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// SetHandle runs before FinishCreateInstance so the wrapper is bound to the new object
			// while construction completes. TransferLocalRef hands the local reference to the
			// wrapper, which is why the constructor never deletes it.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Wraps the value of the Java static field as a Companion, and TransferLocalRef hands the
		/// local reference to that wrapper. The property is typed nullable, so check the result
		/// before reading Default from it.
		/// </summary>
		[Register ("Instance")]
		public static global::RU.Lantaro.Pub.Sdk.WelraFenSettings.Companion? Instance {
			get {
				// The field name "Companion" and its type descriptor WelraFenSettings$Companion must
				// match the Java static field, or the lookup fails at runtime. Each read fetches
				// the field again.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenSettings.Companion?> (_members.StaticFields.GetObjectValue ("Companion.Lru/lantaro/pub/sdk/WelraFenSettings$Companion;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string? ApiUrlDedicated {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getApiUrlDedicated' and count(parameter)=0]"
			[Register ("getApiUrlDedicated", "()Ljava/lang/String;", "")]
			get {
				// The key joins the Java method name and its JNI signature. _members resolves the
				// method ID from it, so a key that does not match a Java method fails only at run
				// time, on the first call.
				const string __id = "getApiUrlDedicated.()Ljava/lang/String;";
				// InvokeNonvirtualObjectMethod calls this class's own getApiUrlDedicated on the
				// Java object. JNIEnv.GetString turns the returned jstring into a managed string,
				// and TransferLocalRef lets it release the local reference.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setApiUrlDedicated' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setApiUrlDedicated", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setApiUrlDedicated.(Ljava/lang/String;)V";
				// The managed string is copied into a new Java string held by a local JNI
				// reference. No wrapper owns that reference, so the finally block has to delete
				// it.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// One JNI argument slot on the stack, matching the single parameter in the
					// signature. The unsafe modifier on the property is what permits stackalloc
					// here.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Deleting the reference after the call keeps repeated sets, such as those in
					// a loop, from filling the JNI local reference table. It runs even when the
					// Java setter throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public unsafe bool DebugEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getDebugEnabled' and count(parameter)=0]"
			[Register ("getDebugEnabled", "()Z", "")]
			get {
				// Z in the signature is the JNI boolean type, and InvokeNonvirtualBooleanMethod
				// returns it as a C# bool.
				const string __id = "getDebugEnabled.()Z";
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setDebugEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setDebugEnabled", "(Z)V", "")]
			set {
				// A bool travels by value, not as a JNI reference. Unlike the string setters,
				// there is nothing to release after the call.
				const string __id = "setDebugEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe bool FieldsEventEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getFieldsEventEnabled' and count(parameter)=0]"
			[Register ("getFieldsEventEnabled", "()Z", "")]
			get {
				const string __id = "getFieldsEventEnabled.()Z";
				// Only the key differs from DebugEnabled; the call path and the boolean marshaling
				// are the same.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setFieldsEventEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setFieldsEventEnabled", "(Z)V", "")]
			set {
				const string __id = "setFieldsEventEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int PopupUiBlackoutBlur {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getPopupUiBlackoutBlur' and count(parameter)=0]"
			[Register ("getPopupUiBlackoutBlur", "()I", "")]
			get {
				const string __id = "getPopupUiBlackoutBlur.()I";
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setPopupUiBlackoutBlur' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setPopupUiBlackoutBlur", "(I)V", "")]
			set {
				// The value fills the single jint slot. The Java setter returns nothing, so the
				// only way to confirm what Java kept is to read the property back.
				const string __id = "setPopupUiBlackoutBlur.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? PopupUiBlackoutColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getPopupUiBlackoutColor' and count(parameter)=0]"
			[Register ("getPopupUiBlackoutColor", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				const string __id = "getPopupUiBlackoutColor.()Lru/lantaro/pub/sdk/WelraFenColor;";
				// GetObject wraps the returned reference as a WelraFenColor and takes over the
				// local reference. The property is typed nullable, so callers should be ready for
				// null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setPopupUiBlackoutColor' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setPopupUiBlackoutColor", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				const string __id = "setPopupUiBlackoutColor.(Lru/lantaro/pub/sdk/WelraFenColor;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null color is sent as IntPtr.Zero, the JNI null reference. Otherwise the
					// wrapper's own Handle is passed without creating a new reference, so nothing
					// needs deleting afterward.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// The raw handle in the argument slot does not keep the wrapper reachable.
					// KeepAlive stops the GC from collecting and finalizing value, which would
					// release its Java reference, until the Java call has returned.
					GC.KeepAlive (value);
				}
			}
		}

		public unsafe int PopupUiBlackoutOpacity {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getPopupUiBlackoutOpacity' and count(parameter)=0]"
			[Register ("getPopupUiBlackoutOpacity", "()I", "")]
			get {
				const string __id = "getPopupUiBlackoutOpacity.()I";
				// Read straight from Java on every access, with no managed cache, so a change made
				// from Java code shows up on the next read.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setPopupUiBlackoutOpacity' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setPopupUiBlackoutOpacity", "(I)V", "")]
			set {
				// Same single-int setter shape as PopupUiBlackoutBlur. Only the method key
				// differs.
				const string __id = "setPopupUiBlackoutOpacity.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe string? ProcessName {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getProcessName' and count(parameter)=0]"
			[Register ("getProcessName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getProcessName.()Ljava/lang/String;";
				// As in ApiUrlDedicated, the jstring result becomes a managed string, and its
				// local reference is released by GetString.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setProcessName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setProcessName", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setProcessName.(Ljava/lang/String;)V";
				// The string becomes a local Java reference that this setter owns until the
				// finally block deletes it, whether or not setProcessName throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public unsafe int RetryCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getRetryCount' and count(parameter)=0]"
			[Register ("getRetryCount", "()I", "")]
			get {
				const string __id = "getRetryCount.()I";
				// The int arrives exactly as Java returns it. No default or clamping is applied
				// here.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setRetryCount' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setRetryCount", "(I)V", "")]
			set {
				// A value such as 3 is placed in the slot as a jint and passed to setRetryCount
				// unchanged.
				const string __id = "setRetryCount.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int RetryTimeout {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getRetryTimeout' and count(parameter)=0]"
			[Register ("getRetryTimeout", "()I", "")]
			get {
				const string __id = "getRetryTimeout.()I";
				// Nothing on this side fixes the unit of this int; it is passed through as the
				// plain number Java stores.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setRetryTimeout' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setRetryTimeout", "(I)V", "")]
			set {
				// No validation happens here, so zero or a negative number reaches the Java setter
				// as is.
				const string __id = "setRetryTimeout.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int SlideInUiBlackoutBlur {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getSlideInUiBlackoutBlur' and count(parameter)=0]"
			[Register ("getSlideInUiBlackoutBlur", "()I", "")]
			get {
				const string __id = "getSlideInUiBlackoutBlur.()I";
				// The slide-in counterpart of PopupUiBlackoutBlur, with the same int marshaling.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setSlideInUiBlackoutBlur' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setSlideInUiBlackoutBlur", "(I)V", "")]
			set {
				// Single jint argument, and no reference to release afterward.
				const string __id = "setSlideInUiBlackoutBlur.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? SlideInUiBlackoutColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getSlideInUiBlackoutColor' and count(parameter)=0]"
			[Register ("getSlideInUiBlackoutColor", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				const string __id = "getSlideInUiBlackoutColor.()Lru/lantaro/pub/sdk/WelraFenColor;";
				// Same wrapping as PopupUiBlackoutColor. The returned wrapper owns the local
				// reference from the call.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setSlideInUiBlackoutColor' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setSlideInUiBlackoutColor", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				const string __id = "setSlideInUiBlackoutColor.(Lru/lantaro/pub/sdk/WelraFenColor;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null becomes IntPtr.Zero; otherwise the existing handle of the color wrapper
					// is passed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Holds the color wrapper reachable until setSlideInUiBlackoutColor has
					// returned.
					GC.KeepAlive (value);
				}
			}
		}

		public unsafe int SlideInUiBlackoutOpacity {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getSlideInUiBlackoutOpacity' and count(parameter)=0]"
			[Register ("getSlideInUiBlackoutOpacity", "()I", "")]
			get {
				const string __id = "getSlideInUiBlackoutOpacity.()I";
				// Read from Java on every call, like the other int settings.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setSlideInUiBlackoutOpacity' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setSlideInUiBlackoutOpacity", "(I)V", "")]
			set {
				// The value is forwarded unchanged, with no range check on this side.
				const string __id = "setSlideInUiBlackoutOpacity.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe bool SlideInUiBlocked {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getSlideInUiBlocked' and count(parameter)=0]"
			[Register ("getSlideInUiBlocked", "()Z", "")]
			get {
				const string __id = "getSlideInUiBlocked.()Z";
				// Another Z-typed getter; the boolean comes back already converted.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setSlideInUiBlocked' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setSlideInUiBlocked", "(Z)V", "")]
			set {
				// The bool is stored in the slot as a jboolean.
				const string __id = "setSlideInUiBlocked.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int SocketTimeout {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getSocketTimeout' and count(parameter)=0]"
			[Register ("getSocketTimeout", "()I", "")]
			get {
				const string __id = "getSocketTimeout.()I";
				// Passed through as the raw int from Java, with no unit conversion here.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setSocketTimeout' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setSocketTimeout", "(I)V", "")]
			set {
				// Forwards the int to setSocketTimeout with no local check.
				const string __id = "setSocketTimeout.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int StartGlobalDelayTimer {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='getStartGlobalDelayTimer' and count(parameter)=0]"
			[Register ("getStartGlobalDelayTimer", "()I", "")]
			get {
				const string __id = "getStartGlobalDelayTimer.()I";
				// Read straight from Java on every access, with no cached copy.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='setStartGlobalDelayTimer' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setStartGlobalDelayTimer", "(I)V", "")]
			set {
				// Single jint argument, sent to setStartGlobalDelayTimer as given.
				const string __id = "setStartGlobalDelayTimer.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings$Companion']"
		[global::Android.Runtime.Register ("ru/lantaro/pub/sdk/WelraFenSettings$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			/// <summary>
			/// Binding for the Kotlin companion of WelraFenSettings, reached through
			/// WelraFenSettings.Instance. Its Default property returns a settings object from
			/// getDefault.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// A separate member lookup for the companion class. Its JNI name marks the nested
			/// class with $, and it is resolved on its own, apart from the outer _members.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ru/lantaro/pub/sdk/WelraFenSettings$Companion", typeof (Companion));

			/// <summary>
			/// Returns the companion's own member lookups rather than those of the outer class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Both threshold members report the companion class and type, taken from its own
			/// _members.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java companion reference, as the Instance getter does through
			/// GetObject.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			// Metadata.xml XPath constructor reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings$Companion']/constructor[@name='WelraFenSettings.Companion' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
			[Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
			public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creating a second Java object when a Java object is already attached to
				// this wrapper.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// The only constructor parameter is a Kotlin DefaultConstructorMarker, so the key
				// names that type in its signature.
				const string __id = "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// A null p0 is passed as IntPtr.Zero; otherwise its existing handle is used.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// The same argument array is passed to both StartCreateInstance and
					// FinishCreateInstance, so both steps see the same constructor arguments.
					var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps p0 reachable until construction has finished with its raw handle.
					GC.KeepAlive (p0);
				}
			}

			public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenSettings Default {
				// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings$Companion']/method[@name='getDefault' and count(parameter)=0]"
				[Register ("getDefault", "()Lru/lantaro/pub/sdk/WelraFenSettings;", "")]
				get {
					// Calls getDefault on this companion object each time the property is read.
					// Unlike Instance and Copy, the result is typed non-nullable.
					const string __id = "getDefault.()Lru/lantaro/pub/sdk/WelraFenSettings;";
					// The returned reference is wrapped as a WelraFenSettings, which takes over
					// the local reference.
					return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenSettings> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Z", "")]
		public unsafe bool Component1 ()
		{
			// Kotlin numbers componentN in the same order as copy's parameters, and the return
			// types match that order. component1 therefore returns the first value, debugEnabled,
			// the same one DebugEnabled reads.
			const string __id = "component1.()Z";
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component10' and count(parameter)=0]"
		[Register ("component10", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component10 ()
		{
			// The tenth value, popupUiBlackoutColor, wrapped like the PopupUiBlackoutColor getter.
			const string __id = "component10.()Lru/lantaro/pub/sdk/WelraFenColor;";
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component11' and count(parameter)=0]"
		[Register ("component11", "()I", "")]
		public unsafe int Component11 ()
		{
			// The eleventh value, popupUiBlackoutOpacity.
			const string __id = "component11.()I";
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component12' and count(parameter)=0]"
		[Register ("component12", "()I", "")]
		public unsafe int Component12 ()
		{
			// The twelfth value, popupUiBlackoutBlur.
			const string __id = "component12.()I";
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component13' and count(parameter)=0]"
		[Register ("component13", "()I", "")]
		public unsafe int Component13 ()
		{
			// The thirteenth value, startGlobalDelayTimer.
			const string __id = "component13.()I";
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component14' and count(parameter)=0]"
		[Register ("component14", "()Ljava/lang/String;", "")]
		public unsafe string? Component14 ()
		{
			// The fourteenth value, apiUrlDedicated, returned as a managed string through
			// GetString.
			const string __id = "component14.()Ljava/lang/String;";
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component15' and count(parameter)=0]"
		[Register ("component15", "()Ljava/lang/String;", "")]
		public unsafe string? Component15 ()
		{
			// The fifteenth and last value, processName.
			const string __id = "component15.()Ljava/lang/String;";
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Z", "")]
		public unsafe bool Component2 ()
		{
			// The second value, fieldsEventEnabled, also a Z.
			const string __id = "component2.()Z";
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()I", "")]
		public unsafe int Component3 ()
		{
			// The third value, retryTimeout, the first of three ints.
			const string __id = "component3.()I";
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component4' and count(parameter)=0]"
		[Register ("component4", "()I", "")]
		public unsafe int Component4 ()
		{
			// The fourth value, retryCount.
			const string __id = "component4.()I";
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component5' and count(parameter)=0]"
		[Register ("component5", "()I", "")]
		public unsafe int Component5 ()
		{
			// The fifth value, socketTimeout.
			const string __id = "component5.()I";
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component6' and count(parameter)=0]"
		[Register ("component6", "()Z", "")]
		public unsafe bool Component6 ()
		{
			// The sixth value, slideInUiBlocked.
			const string __id = "component6.()Z";
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component7' and count(parameter)=0]"
		[Register ("component7", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component7 ()
		{
			// The seventh value, slideInUiBlackoutColor, wrapped with GetObject.
			const string __id = "component7.()Lru/lantaro/pub/sdk/WelraFenColor;";
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component8' and count(parameter)=0]"
		[Register ("component8", "()I", "")]
		public unsafe int Component8 ()
		{
			// The eighth value, slideInUiBlackoutOpacity.
			const string __id = "component8.()I";
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='component9' and count(parameter)=0]"
		[Register ("component9", "()I", "")]
		public unsafe int Component9 ()
		{
			// The ninth value, slideInUiBlackoutBlur.
			const string __id = "component9.()I";
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenSettings']/method[@name='copy' and count(parameter)=15 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='boolean'] and parameter[7][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[8][@type='int'] and parameter[9][@type='int'] and parameter[10][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[11][@type='int'] and parameter[12][@type='int'] and parameter[13][@type='int'] and parameter[14][@type='java.lang.String'] and parameter[15][@type='java.lang.String']]"
		[Register ("copy", "(ZZIIIZLru/lantaro/pub/sdk/WelraFenColor;IILru/lantaro/pub/sdk/WelraFenColor;IIILjava/lang/String;Ljava/lang/String;)Lru/lantaro/pub/sdk/WelraFenSettings;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenSettings? Copy (bool debugEnabled, bool fieldsEventEnabled, int retryTimeout, int retryCount, int socketTimeout, bool slideInUiBlocked, global::RU.Lantaro.Pub.Sdk.WelraFenColor? slideInUiBlackoutColor, int slideInUiBlackoutOpacity, int slideInUiBlackoutBlur, global::RU.Lantaro.Pub.Sdk.WelraFenColor? popupUiBlackoutColor, int popupUiBlackoutOpacity, int popupUiBlackoutBlur, int startGlobalDelayTimer, string? apiUrlDedicated, string? processName)
		{
			// Both strings are turned into local Java references before the try block. The finally
			// block releases them and also keeps the two color wrappers alive until the call is
			// done.
			IntPtr native_apiUrlDedicated = JNIEnv.NewString (apiUrlDedicated);
			IntPtr native_processName = JNIEnv.NewString (processName);
			try {
				const string __id = "copy.(ZZIIIZLru/lantaro/pub/sdk/WelraFenColor;IILru/lantaro/pub/sdk/WelraFenColor;IIILjava/lang/String;Ljava/lang/String;)Lru/lantaro/pub/sdk/WelraFenSettings;";
				// Fifteen slots, filled in the exact order of the JNI signature: two booleans,
				// three ints, a boolean, a color, two ints, a color, three ints, then two strings.
				// Swapping two int arguments still compiles and runs, but each value reaches the
				// wrong parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [15];
				// To change only the retry count, pass every current value with the new count in
				// fourth place, for example Copy(s.DebugEnabled, s.FieldsEventEnabled,
				// s.RetryTimeout, 5, ...). Slot 3 then holds 5, and every other slot repeats the
				// value from s.
				__args [0] = new JniArgumentValue (debugEnabled);
				__args [1] = new JniArgumentValue (fieldsEventEnabled);
				__args [2] = new JniArgumentValue (retryTimeout);
				__args [3] = new JniArgumentValue (retryCount);
				__args [4] = new JniArgumentValue (socketTimeout);
				__args [5] = new JniArgumentValue (slideInUiBlocked);
				// Each color goes in as its existing handle, or as IntPtr.Zero when it is null, so
				// no new reference is created for it.
				__args [6] = new JniArgumentValue ((slideInUiBlackoutColor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) slideInUiBlackoutColor).Handle);
				__args [7] = new JniArgumentValue (slideInUiBlackoutOpacity);
				__args [8] = new JniArgumentValue (slideInUiBlackoutBlur);
				__args [9] = new JniArgumentValue ((popupUiBlackoutColor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) popupUiBlackoutColor).Handle);
				__args [10] = new JniArgumentValue (popupUiBlackoutOpacity);
				__args [11] = new JniArgumentValue (popupUiBlackoutBlur);
				__args [12] = new JniArgumentValue (startGlobalDelayTimer);
				// The two string slots hold the local references created at the top of the method.
				__args [13] = new JniArgumentValue (native_apiUrlDedicated);
				__args [14] = new JniArgumentValue (native_processName);
				// copy is called on this Java object. A Kotlin data-class copy builds a new
				// instance, so this object is left unchanged.
				var __rm =  _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The new Java object is wrapped as a WelraFenSettings, which takes over the local
				// reference returned by the call.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the two string references created for the call, even if the call threw.
				JNIEnv.DeleteLocalRef (native_apiUrlDedicated);
				JNIEnv.DeleteLocalRef (native_processName);
				// Keeps both color wrappers reachable until the Java call that used their handles
				// has returned.
				GC.KeepAlive (slideInUiBlackoutColor);
				GC.KeepAlive (popupUiBlackoutColor);
			}
		}
	}
}
