/*
 * Wraps a Java theme object so that managed code can create it, read and change its settings, and
 * clone it, all through JNI. The theme holds twenty-four settings in a fixed order: sixteen
 * WelraFenColor values, two WelraFenDimen values, one boolean and five WelraFenFont values. Each
 * setting can be read or written by name through a property, or read by position through the
 * matching ComponentN method. Each of the two classes resolves its Java fields, methods and
 * constructors through its own static JniPeerMembers table, keyed by a member name plus its exact
 * JNI signature text. Reference arguments travel as raw handles, and their managed wrappers are
 * kept alive with GC.KeepAlive until the Java call returns. A theme comes from the 24-argument
 * constructor, from Copy on an existing theme, or from the nested Companion's FromStyle, whose
 * companion object the static Instance property reads.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace RU.Lantaro.Pub.Sdk {

	// Metadata.xml XPath class reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']"
	[global::Android.Runtime.Register ("ru/lantaro/pub/sdk/WelraFenTheme", DoNotGenerateAcw=true)]
	public sealed class WelraFenTheme : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI handle of the Java class behind this wrapper, taken from the peer type that
		/// _members resolved. It gives the same value as ThresholdClass below.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Binds the managed type to the Java class by its JNI name, written with slashes rather
		/// than dots. Every field read, method call and object creation below is resolved against
		/// this one static table by strings such as "getBgColor.()L…;". If this name does not match
		/// the Java class, every member of the wrapper fails at run time, not at compile time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/lantaro/pub/sdk/WelraFenTheme", typeof (WelraFenTheme));

		/// <summary>
		/// The two SuppressMessage attributes only silence trimming and AOT analysis warnings for
		/// this override, and the two browsable attributes only hide it from the debugger and from
		/// IntelliSense. None of the four changes what the property does at run time.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Generic constructors cannot be not trimmable from Java callable wrappers.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "Generic constructors cannot be marked safe for AOT from Java callable wrappers.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the base Java.Lang.Object this class's member table, so its lookups resolve
			// against WelraFenTheme.
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base Java.Lang.Object the Java class handle
		/// and the managed type that this wrapper binds. Both are read from _members, so they stay
		/// in step with the class name passed to XAPeerMembers.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Same handle as class_ref: the JNI class reference that _members resolved from the
			// registered class name.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Pairs with ThresholdClass to name the managed side of the binding.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// ManagedPeerType is the typeof(WelraFenTheme) passed to XAPeerMembers when _members
			// was built.
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/field[@name='Companion']"
		[global::Android.Runtime.Register ("Companion")]
		public static global::RU.Lantaro.Pub.Sdk.WelraFenTheme.Companion Instance {
			// Reads the Kotlin companion object that the Java class stores in its static field
			// named Companion. FromStyle is called on the object this returns.
			get {
				// The field id is the Java field name, a dot, and the field's type descriptor.
				// Lookup matches this text exactly, so the descriptor must name the nested class
				// with its dollar sign.
				const string __id = "Companion.Lru/lantaro/pub/sdk/WelraFenTheme$Companion;";
				// Reads the static field again on every access, because this getter keeps no
				// cached copy.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef gives the local reference from the field read to the returned
				// wrapper, so it is not released a second time here.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenTheme.Companion> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Wraps a Java theme that already exists instead of creating a new one. The runtime uses
		/// this constructor when GetObject&lt;WelraFenTheme&gt; meets a Java theme that has no
		/// managed wrapper yet, as happens with the results of Copy and FromStyle. The transfer
		/// argument tells the base class whether to take over the reference, copy it or leave it
		/// alone.
		/// </summary>
		internal WelraFenTheme (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/constructor[@name='WelraFenTheme' and count(parameter)=24 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[2][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[3][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[4][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[5][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[6][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[7][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[8][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[9][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[10][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[11][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[12][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[13][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[14][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[15][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[16][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[17][@type='ru.lantaro.pub.sdk.WelraFenDimen'] and parameter[18][@type='ru.lantaro.pub.sdk.WelraFenDimen'] and parameter[19][@type='boolean'] and parameter[20][@type='ru.lantaro.pub.sdk.WelraFenFont'] and parameter[21][@type='ru.lantaro.pub.sdk.WelraFenFont'] and parameter[22][@type='ru.lantaro.pub.sdk.WelraFenFont'] and parameter[23][@type='ru.lantaro.pub.sdk.WelraFenFont'] and parameter[24][@type='ru.lantaro.pub.sdk.WelraFenFont']]"
		[Register (".ctor", "(Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenDimen;Lru/lantaro/pub/sdk/WelraFenDimen;ZLru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;)V", "")]
		public unsafe WelraFenTheme (global::RU.Lantaro.Pub.Sdk.WelraFenColor? p0, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p1, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p2, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p3, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p4, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p5, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p6, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p7, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p8, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p9, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p10, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p11, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p12, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p13, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p14, global::RU.Lantaro.Pub.Sdk.WelraFenColor? p15, global::RU.Lantaro.Pub.Sdk.WelraFenDimen? p16, global::RU.Lantaro.Pub.Sdk.WelraFenDimen? p17, bool p18, global::RU.Lantaro.Pub.Sdk.WelraFenFont? p19, global::RU.Lantaro.Pub.Sdk.WelraFenFont? p20, global::RU.Lantaro.Pub.Sdk.WelraFenFont? p21, global::RU.Lantaro.Pub.Sdk.WelraFenFont? p22, global::RU.Lantaro.Pub.Sdk.WelraFenFont? p23) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call starts with IntPtr.Zero, so Handle is non-zero here only if a Java
			// object was bound to this wrapper before the body ran. In that case the body returns
			// at once, so no second Java theme is created and the first binding is not
			// overwritten.
			if (Handle != IntPtr.Zero)
				return;

			// The try covers argument packing, lookup and the Java constructor, so the KeepAlive
			// calls in finally still run when any of these throws.
			try {
				// Twenty-four slots, one per Java constructor parameter, in the signature's order:
				// sixteen WelraFenColor (0–15), two WelraFenDimen (16–17), one boolean (18), then five
				// WelraFenFont (19–23). JNI checks only the types. If two colour slots are swapped the
				// call still succeeds, and each colour lands in the wrong setting with no error.
				JniArgumentValue* __args = stackalloc JniArgumentValue [24];
				// A null colour becomes IntPtr.Zero, which JNI passes as Java null. This wrapper
				// makes no null check of its own. A non-null value is cast to Java.Lang.Object to
				// reach its Handle, the live Java reference that the Java constructor receives.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The constructor and Copy share one JNI parameter list, so Copy's parameter names
				// give the meaning of each p slot. Slot 1 is iconColor.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Slots 2, 3 and 4 are text01Color, text02Color and text03Color. They map to
				// Text01Color through Text03Color and to Component3 through Component5.
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				__args [4] = new JniArgumentValue (p4 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				// Slot 5 is mainColor, which MainColor and Component6 read back.
				__args [5] = new JniArgumentValue (p5 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				// Slots 6 and 7 are errorColorPrimary and errorColorSecondary.
				__args [6] = new JniArgumentValue (p6 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p6).Handle);
				__args [7] = new JniArgumentValue (p7 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p7).Handle);
				// Slots 8, 9 and 10 are btnBgColor, btnBgColorActive and btnTextColor.
				__args [8] = new JniArgumentValue (p8 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p8).Handle);
				__args [9] = new JniArgumentValue (p9 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p9).Handle);
				__args [10] = new JniArgumentValue (p10 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p10).Handle);
				// Slots 11 and 12 are inputBgColor and inputBorderColor.
				__args [11] = new JniArgumentValue (p11 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p11).Handle);
				__args [12] = new JniArgumentValue (p12 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p12).Handle);
				// Slots 13, 14 and 15 are controlBgColor, controlBgColorActive and
				// controlIconColor. Slot 15 is the last of the sixteen colours.
				__args [13] = new JniArgumentValue (p13 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p13).Handle);
				__args [14] = new JniArgumentValue (p14 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p14).Handle);
				__args [15] = new JniArgumentValue (p15 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p15).Handle);
				// Slots 16 and 17 are the two WelraFenDimen values: formBorderRadius, then
				// btnBorderRadius.
				__args [16] = new JniArgumentValue (p16 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p16).Handle);
				__args [17] = new JniArgumentValue (p17 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p17).Handle);
				// Slot 18 is lightNavigationBar. It goes by value as a JNI boolean ('Z' in the
				// signature), not as a handle, so it needs no null branch.
				__args [18] = new JniArgumentValue (p18);
				// Slots 19 through 23 are fontH1, fontH2, fontP1, fontP2 and fontBtn, in Copy's
				// order.
				__args [19] = new JniArgumentValue (p19 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p19).Handle);
				__args [20] = new JniArgumentValue (p20 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p20).Handle);
				__args [21] = new JniArgumentValue (p21 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p21).Handle);
				__args [22] = new JniArgumentValue (p22 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p22).Handle);
				__args [23] = new JniArgumentValue (p23 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p23).Handle);
				// Looks up the Java constructor by this exact signature text and starts creating
				// the object. A signature that differs from the Java class by one character fails
				// only at run time. Because the class is sealed, this.GetType() is always
				// WelraFenTheme here.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenDimen;Lru/lantaro/pub/sdk/WelraFenDimen;ZLru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;)V", this.GetType (), __args);
				// Binds the new reference to this wrapper before FinishCreateInstance runs, so the
				// wrapper already holds a valid Handle during the second step. With
				// TransferLocalRef the wrapper takes over the local reference, so nothing here may
				// release it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Passes the same signature and argument block as the start call. The two calls
				// make up one creation and must stay paired, in this order, around SetHandle.
				_members.InstanceMethods.FinishCreateInstance ("(Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenDimen;Lru/lantaro/pub/sdk/WelraFenDimen;ZLru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;)V", this, __args);
			} finally {
				// Keeps each wrapper argument reachable until the Java constructor has returned.
				// Without this, the collector could finalize a wrapper whose Handle was already
				// copied into __args, and that would free the Java reference while the constructor
				// still reads it.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
				global::System.GC.KeepAlive (p3);
				global::System.GC.KeepAlive (p4);
				global::System.GC.KeepAlive (p5);
				global::System.GC.KeepAlive (p6);
				global::System.GC.KeepAlive (p7);
				global::System.GC.KeepAlive (p8);
				global::System.GC.KeepAlive (p9);
				global::System.GC.KeepAlive (p10);
				global::System.GC.KeepAlive (p11);
				global::System.GC.KeepAlive (p12);
				global::System.GC.KeepAlive (p13);
				global::System.GC.KeepAlive (p14);
				global::System.GC.KeepAlive (p15);
				global::System.GC.KeepAlive (p16);
				global::System.GC.KeepAlive (p17);
				// p18 is skipped here because a bool carries no Java reference to protect.
				global::System.GC.KeepAlive (p19);
				global::System.GC.KeepAlive (p20);
				global::System.GC.KeepAlive (p21);
				global::System.GC.KeepAlive (p22);
				global::System.GC.KeepAlive (p23);
			}
		}

		/// <summary>
		/// Slot 0, bgColor, the same value that Component1 returns. Each get and each set is a
		/// fresh call into Java, because no value is cached on the managed side.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? BgColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getBgColor' and count(parameter)=0]"
			[Register ("getBgColor", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// The id is the Java getter name, a dot, and its JNI signature: no arguments in,
				// WelraFenColor out. Lookup matches this text exactly.
				const string __id = "getBgColor.()Lru/lantaro/pub/sdk/WelraFenColor;";
				// Calls the Java getter nonvirtually. It takes no arguments, so null stands in for
				// the argument block.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// A Java null comes back as IntPtr.Zero, and GetObject then returns null, which is
				// why the property type is nullable. Otherwise the returned wrapper takes over the
				// local reference.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setBgColor' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setBgColor", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// setBgColor takes one WelraFenColor and returns void, the V at the end of the
				// signature.
				const string __id = "setBgColor.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				// The try makes sure KeepAlive runs even if the Java setter throws.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null is sent as Java null, the same as in the constructor, and a non-null
					// value is sent as its Java handle. The Java setter then receives that object
					// itself.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Holds value reachable until setBgColor has returned, so its Java reference
					// cannot be freed during the call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 8, btnBgColor, the value that Component9 also returns. Like every colour property,
		/// it makes one nonvirtual Java call per get or set.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? BtnBgColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getBtnBgColor' and count(parameter)=0]"
			[Register ("getBtnBgColor", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// The getter id must keep the exact case of the Java name; getBtnBgColor and
				// getBtnBgColorActive are different keys.
				const string __id = "getBtnBgColor.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Null from Java becomes a null property value; any other result is wrapped as
				// WelraFenColor.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setBtnBgColor' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setBtnBgColor", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// The setter id ends in V because setBtnBgColor returns nothing.
				const string __id = "setBtnBgColor.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes straight to the Java object, so a later read of BtnBgColor,
					// Component9 or the values taken over by Copy sees the new colour.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps value alive through the call, as in every reference setter here.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 9, btnBgColorActive, also returned by Component10. It is a separate Java field from
		/// BtnBgColor, and setting one leaves the other unchanged on this side.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? BtnBgColorActive {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getBtnBgColorActive' and count(parameter)=0]"
			[Register ("getBtnBgColorActive", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// The id differs from BtnBgColor's only by the Active suffix, so a typo here
				// silently reaches the wrong getter or fails lookup.
				const string __id = "getBtnBgColorActive.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned colour, or yields null when Java returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setBtnBgColorActive' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setBtnBgColorActive", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// setBtnBgColorActive takes one WelraFenColor; the id must match the Java setter
				// exactly.
				const string __id = "setBtnBgColorActive.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Sends the single argument block to the Java setter nonvirtually.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Constructor slot 17, a WelraFenDimen.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenDimen? BtnBorderRadius {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getBtnBorderRadius' and count(parameter)=0]"
			[Register ("getBtnBorderRadius", "()Lru/lantaro/pub/sdk/WelraFenDimen;", "")]
			get {
				// The return descriptor here is WelraFenDimen, not WelraFenColor, so this id
				// cannot be copied from a colour getter. A descriptor of the wrong type fails
				// lookup at run time.
				const string __id = "getBtnBorderRadius.()Lru/lantaro/pub/sdk/WelraFenDimen;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject is typed to WelraFenDimen to match the Java return type; Component18
				// returns the same value.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenDimen> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setBtnBorderRadius' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenDimen']]"
			[Register ("setBtnBorderRadius", "(Lru/lantaro/pub/sdk/WelraFenDimen;)V", "")]
			set {
				// setBtnBorderRadius takes a WelraFenDimen, so its signature differs from the
				// colour setters in the parameter descriptor.
				const string __id = "setBtnBorderRadius.(Lru/lantaro/pub/sdk/WelraFenDimen;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the radius value to the Java object; null is sent as Java null.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 10, btnTextColor, the last of the three button colours, also returned by
		/// Component11.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? BtnTextColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getBtnTextColor' and count(parameter)=0]"
			[Register ("getBtnTextColor", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// Id for the getter of slot 10; it must match the Java method name and signature
				// character for character.
				const string __id = "getBtnTextColor.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Returns a wrapper for the Java colour, or null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setBtnTextColor' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setBtnTextColor", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// Setter id for slot 10.
				const string __id = "setBtnTextColor.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Calls the Java setter with the one packed argument.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 13, controlBgColor, also returned by Component14.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? ControlBgColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getControlBgColor' and count(parameter)=0]"
			[Register ("getControlBgColor", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// Id for getControlBgColor, no arguments, WelraFenColor result.
				const string __id = "getControlBgColor.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the result, or returns null for a Java null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setControlBgColor' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setControlBgColor", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// Setter id for slot 13.
				const string __id = "setControlBgColor.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the colour to the Java object through a nonvirtual call.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 14, controlBgColorActive, also returned by Component15. It is kept apart from
		/// ControlBgColor in the same way that BtnBgColorActive is kept apart from BtnBgColor.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? ControlBgColorActive {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getControlBgColorActive' and count(parameter)=0]"
			[Register ("getControlBgColorActive", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// Id for the getter of slot 14.
				const string __id = "getControlBgColorActive.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned colour, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setControlBgColorActive' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setControlBgColorActive", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// Setter id for slot 14.
				const string __id = "setControlBgColorActive.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Nonvirtual call to the Java setter.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 15, controlIconColor, the last of the sixteen colours, also returned by
		/// Component16. IconColor, slot 1, is a different setting.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? ControlIconColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getControlIconColor' and count(parameter)=0]"
			[Register ("getControlIconColor", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// Id for the getter of slot 15.
				const string __id = "getControlIconColor.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned colour, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setControlIconColor' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setControlIconColor", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// Setter id for slot 15.
				const string __id = "setControlIconColor.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the colour to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 6, errorColorPrimary, also returned by Component7.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? ErrorColorPrimary {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getErrorColorPrimary' and count(parameter)=0]"
			[Register ("getErrorColorPrimary", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// Id for the getter of slot 6.
				const string __id = "getErrorColorPrimary.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned colour, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setErrorColorPrimary' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setErrorColorPrimary", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// Setter id for slot 6.
				const string __id = "setErrorColorPrimary.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the colour to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 7, errorColorSecondary, also returned by Component8.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? ErrorColorSecondary {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getErrorColorSecondary' and count(parameter)=0]"
			[Register ("getErrorColorSecondary", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// Id for the getter of slot 7.
				const string __id = "getErrorColorSecondary.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned colour, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setErrorColorSecondary' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setErrorColorSecondary", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// Setter id for slot 7.
				const string __id = "setErrorColorSecondary.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the colour to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 23, fontBtn, the last slot of the theme, also returned by Component24. In the
		/// constructor and in Copy it is the final argument, after fontP2.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenFont? FontBtn {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getFontBtn' and count(parameter)=0]"
			[Register ("getFontBtn", "()Lru/lantaro/pub/sdk/WelraFenFont;", "")]
			get {
				// The return descriptor is WelraFenFont, so this id follows the font getters, not
				// the colour getters.
				const string __id = "getFontBtn.()Lru/lantaro/pub/sdk/WelraFenFont;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject is typed to WelraFenFont to match the Java return type.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenFont> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setFontBtn' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenFont']]"
			[Register ("setFontBtn", "(Lru/lantaro/pub/sdk/WelraFenFont;)V", "")]
			set {
				// setFontBtn takes one WelraFenFont.
				const string __id = "setFontBtn.(Lru/lantaro/pub/sdk/WelraFenFont;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the font to the Java object; null is sent as Java null.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 19, fontH1, the first of the five fonts.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenFont? FontH1 {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getFontH1' and count(parameter)=0]"
			[Register ("getFontH1", "()Lru/lantaro/pub/sdk/WelraFenFont;", "")]
			get {
				// Id for the getter of slot 19; it must match the Java method name and signature
				// exactly.
				const string __id = "getFontH1.()Lru/lantaro/pub/sdk/WelraFenFont;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned font, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenFont> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setFontH1' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenFont']]"
			[Register ("setFontH1", "(Lru/lantaro/pub/sdk/WelraFenFont;)V", "")]
			set {
				// Setter id for slot 19.
				const string __id = "setFontH1.(Lru/lantaro/pub/sdk/WelraFenFont;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the font to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 20, fontH2, also returned by Component21.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenFont? FontH2 {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getFontH2' and count(parameter)=0]"
			[Register ("getFontH2", "()Lru/lantaro/pub/sdk/WelraFenFont;", "")]
			get {
				// Id for the getter of slot 20.
				const string __id = "getFontH2.()Lru/lantaro/pub/sdk/WelraFenFont;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned font, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenFont> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setFontH2' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenFont']]"
			[Register ("setFontH2", "(Lru/lantaro/pub/sdk/WelraFenFont;)V", "")]
			set {
				// Setter id for slot 20.
				const string __id = "setFontH2.(Lru/lantaro/pub/sdk/WelraFenFont;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the font to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 21, fontP1, also returned by Component22.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenFont? FontP1 {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getFontP1' and count(parameter)=0]"
			[Register ("getFontP1", "()Lru/lantaro/pub/sdk/WelraFenFont;", "")]
			get {
				// Id for the getter of slot 21.
				const string __id = "getFontP1.()Lru/lantaro/pub/sdk/WelraFenFont;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned font, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenFont> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setFontP1' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenFont']]"
			[Register ("setFontP1", "(Lru/lantaro/pub/sdk/WelraFenFont;)V", "")]
			set {
				// Setter id for slot 21.
				const string __id = "setFontP1.(Lru/lantaro/pub/sdk/WelraFenFont;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the font to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 22, fontP2, also returned by Component23.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenFont? FontP2 {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getFontP2' and count(parameter)=0]"
			[Register ("getFontP2", "()Lru/lantaro/pub/sdk/WelraFenFont;", "")]
			get {
				// Id for the getter of slot 22.
				const string __id = "getFontP2.()Lru/lantaro/pub/sdk/WelraFenFont;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned font, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenFont> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setFontP2' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenFont']]"
			[Register ("setFontP2", "(Lru/lantaro/pub/sdk/WelraFenFont;)V", "")]
			set {
				// Setter id for slot 22.
				const string __id = "setFontP2.(Lru/lantaro/pub/sdk/WelraFenFont;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the font to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Constructor slot 16, a WelraFenDimen.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenDimen? FormBorderRadius {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getFormBorderRadius' and count(parameter)=0]"
			[Register ("getFormBorderRadius", "()Lru/lantaro/pub/sdk/WelraFenDimen;", "")]
			get {
				// Getter id with a WelraFenDimen return descriptor, like BtnBorderRadius, but a
				// different method name.
				const string __id = "getFormBorderRadius.()Lru/lantaro/pub/sdk/WelraFenDimen;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Typed to WelraFenDimen; Component17 returns the same value.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenDimen> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setFormBorderRadius' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenDimen']]"
			[Register ("setFormBorderRadius", "(Lru/lantaro/pub/sdk/WelraFenDimen;)V", "")]
			set {
				// setFormBorderRadius takes one WelraFenDimen.
				const string __id = "setFormBorderRadius.(Lru/lantaro/pub/sdk/WelraFenDimen;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the radius value to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 1, iconColor, also returned by Component2. It is not the same setting as
		/// ControlIconColor in slot 15.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? IconColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getIconColor' and count(parameter)=0]"
			[Register ("getIconColor", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// Id for the getter of slot 1.
				const string __id = "getIconColor.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned colour, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setIconColor' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setIconColor", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// Setter id for slot 1.
				const string __id = "setIconColor.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the colour to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 11, inputBgColor, also returned by Component12.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? InputBgColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getInputBgColor' and count(parameter)=0]"
			[Register ("getInputBgColor", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// Id for the getter of slot 11.
				const string __id = "getInputBgColor.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned colour, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setInputBgColor' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setInputBgColor", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// Setter id for slot 11.
				const string __id = "setInputBgColor.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the colour to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 12, inputBorderColor, also returned by Component13.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? InputBorderColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getInputBorderColor' and count(parameter)=0]"
			[Register ("getInputBorderColor", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// Id for the getter of slot 12.
				const string __id = "getInputBorderColor.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned colour, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setInputBorderColor' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setInputBorderColor", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// Setter id for slot 12.
				const string __id = "setInputBorderColor.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the colour to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 18, lightNavigationBar, the one value-type setting, also returned by Component19.
		/// Unlike the other properties it can never be null.
		/// </summary>
		public unsafe bool LightNavigationBar {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getLightNavigationBar' and count(parameter)=0]"
			[Register ("getLightNavigationBar", "()Z", "")]
			get {
				// The signature ()Z means no arguments and a Java boolean result.
				const string __id = "getLightNavigationBar.()Z";
				// The boolean call returns a managed bool directly, so no wrapper or reference
				// ownership is involved.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setLightNavigationBar' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setLightNavigationBar", "(Z)V", "")]
			set {
				// (Z)V: one Java boolean in, nothing out.
				const string __id = "setLightNavigationBar.(Z)V";

				// No try or finally here: a bool holds no Java reference, so there is nothing to
				// keep alive.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Writes the flag to the Java object.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Slot 5, mainColor, also returned by Component6.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? MainColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getMainColor' and count(parameter)=0]"
			[Register ("getMainColor", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// Id for the getter of slot 5.
				const string __id = "getMainColor.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned colour, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setMainColor' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setMainColor", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// Setter id for slot 5.
				const string __id = "setMainColor.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the colour to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 2, text01Color, also returned by Component3.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Text01Color {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getText01Color' and count(parameter)=0]"
			[Register ("getText01Color", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// Id for the getter of slot 2.
				const string __id = "getText01Color.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned colour, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setText01Color' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setText01Color", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// Setter id for slot 2.
				const string __id = "setText01Color.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the colour to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 3, text02Color, also returned by Component4.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Text02Color {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getText02Color' and count(parameter)=0]"
			[Register ("getText02Color", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// Id for the getter of slot 3.
				const string __id = "getText02Color.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned colour, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setText02Color' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setText02Color", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// Setter id for slot 3.
				const string __id = "setText02Color.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the colour to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Slot 4, text03Color, also returned by Component5.
		/// </summary>
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Text03Color {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='getText03Color' and count(parameter)=0]"
			[Register ("getText03Color", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
			get {
				// Id for the getter of slot 4.
				const string __id = "getText03Color.()Lru/lantaro/pub/sdk/WelraFenColor;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned colour, or returns null.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='setText03Color' and count(parameter)=1 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor']]"
			[Register ("setText03Color", "(Lru/lantaro/pub/sdk/WelraFenColor;)V", "")]
			set {
				// Setter id for slot 4.
				const string __id = "setText03Color.(Lru/lantaro/pub/sdk/WelraFenColor;)V";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Writes the colour to the Java object.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component1 ()
		{
			// Component numbers count from one, so ComponentN reads slot N−1: Component1 is slot
			// 0, bgColor, the same setting as BgColor. The methods below appear in text order (1,
			// 10, 11 … 19, 2, 20 … 24, 3 … 9), not in slot order.
			const string __id = "component1.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component10' and count(parameter)=0]"
		[Register ("component10", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component10 ()
		{
			// Component10 reads slot 9, btnBgColorActive, the same setting as BtnBgColorActive.
			const string __id = "component10.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component11' and count(parameter)=0]"
		[Register ("component11", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component11 ()
		{
			// Component11 reads slot 10, btnTextColor.
			const string __id = "component11.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component12' and count(parameter)=0]"
		[Register ("component12", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component12 ()
		{
			// Component12 reads slot 11, inputBgColor.
			const string __id = "component12.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component13' and count(parameter)=0]"
		[Register ("component13", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component13 ()
		{
			// Component13 reads slot 12, inputBorderColor.
			const string __id = "component13.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component14' and count(parameter)=0]"
		[Register ("component14", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component14 ()
		{
			// Component14 reads slot 13, controlBgColor.
			const string __id = "component14.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component15' and count(parameter)=0]"
		[Register ("component15", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component15 ()
		{
			// Component15 reads slot 14, controlBgColorActive.
			const string __id = "component15.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component16' and count(parameter)=0]"
		[Register ("component16", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component16 ()
		{
			// Component16 reads slot 15, controlIconColor, the last component that returns a
			// colour.
			const string __id = "component16.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component17' and count(parameter)=0]"
		[Register ("component17", "()Lru/lantaro/pub/sdk/WelraFenDimen;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenDimen? Component17 ()
		{
			// Slot 16, formBorderRadius. It is a WelraFenDimen, not a colour.
			const string __id = "component17.()Lru/lantaro/pub/sdk/WelraFenDimen;";
			// Same nonvirtual, argument-free call as the colour components, with the result typed
			// to WelraFenDimen.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenDimen> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component18' and count(parameter)=0]"
		[Register ("component18", "()Lru/lantaro/pub/sdk/WelraFenDimen;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenDimen? Component18 ()
		{
			// Component18 reads slot 17, btnBorderRadius, the same setting as BtnBorderRadius.
			const string __id = "component18.()Lru/lantaro/pub/sdk/WelraFenDimen;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenDimen> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component19' and count(parameter)=0]"
		[Register ("component19", "()Z", "")]
		public unsafe bool Component19 ()
		{
			// Component19 reads slot 18, lightNavigationBar; ()Z means it returns a Java boolean.
			const string __id = "component19.()Z";
			// Returns the bool as is; there is no wrapper and no null case.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component2 ()
		{
			// Component2 reads slot 1, iconColor, the same setting as IconColor.
			const string __id = "component2.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component20' and count(parameter)=0]"
		[Register ("component20", "()Lru/lantaro/pub/sdk/WelraFenFont;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenFont? Component20 ()
		{
			// Slot 19, fontH1, the first of the five WelraFenFont values.
			const string __id = "component20.()Lru/lantaro/pub/sdk/WelraFenFont;";
			// Result typed to WelraFenFont, as are Component21 through Component24.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenFont> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component21' and count(parameter)=0]"
		[Register ("component21", "()Lru/lantaro/pub/sdk/WelraFenFont;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenFont? Component21 ()
		{
			// Component21 reads slot 20, fontH2.
			const string __id = "component21.()Lru/lantaro/pub/sdk/WelraFenFont;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenFont> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component22' and count(parameter)=0]"
		[Register ("component22", "()Lru/lantaro/pub/sdk/WelraFenFont;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenFont? Component22 ()
		{
			// Component22 reads slot 21, fontP1.
			const string __id = "component22.()Lru/lantaro/pub/sdk/WelraFenFont;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenFont> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component23' and count(parameter)=0]"
		[Register ("component23", "()Lru/lantaro/pub/sdk/WelraFenFont;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenFont? Component23 ()
		{
			// Component23 reads slot 22, fontP2.
			const string __id = "component23.()Lru/lantaro/pub/sdk/WelraFenFont;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenFont> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component24' and count(parameter)=0]"
		[Register ("component24", "()Lru/lantaro/pub/sdk/WelraFenFont;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenFont? Component24 ()
		{
			// Component24 reads slot 23, fontBtn, the last slot.
			const string __id = "component24.()Lru/lantaro/pub/sdk/WelraFenFont;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenFont> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component3 ()
		{
			// Component3 reads slot 2, text01Color.
			const string __id = "component3.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component4' and count(parameter)=0]"
		[Register ("component4", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component4 ()
		{
			// Component4 reads slot 3, text02Color.
			const string __id = "component4.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component5' and count(parameter)=0]"
		[Register ("component5", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component5 ()
		{
			// Component5 reads slot 4, text03Color.
			const string __id = "component5.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component6' and count(parameter)=0]"
		[Register ("component6", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component6 ()
		{
			// Component6 reads slot 5, mainColor.
			const string __id = "component6.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component7' and count(parameter)=0]"
		[Register ("component7", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component7 ()
		{
			// Component7 reads slot 6, errorColorPrimary.
			const string __id = "component7.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component8' and count(parameter)=0]"
		[Register ("component8", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component8 ()
		{
			// Component8 reads slot 7, errorColorSecondary.
			const string __id = "component8.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='component9' and count(parameter)=0]"
		[Register ("component9", "()Lru/lantaro/pub/sdk/WelraFenColor;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenColor? Component9 ()
		{
			// Component9 reads slot 8, btnBgColor.
			const string __id = "component9.()Lru/lantaro/pub/sdk/WelraFenColor;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme']/method[@name='copy' and count(parameter)=24 and parameter[1][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[2][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[3][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[4][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[5][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[6][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[7][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[8][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[9][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[10][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[11][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[12][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[13][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[14][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[15][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[16][@type='ru.lantaro.pub.sdk.WelraFenColor'] and parameter[17][@type='ru.lantaro.pub.sdk.WelraFenDimen'] and parameter[18][@type='ru.lantaro.pub.sdk.WelraFenDimen'] and parameter[19][@type='boolean'] and parameter[20][@type='ru.lantaro.pub.sdk.WelraFenFont'] and parameter[21][@type='ru.lantaro.pub.sdk.WelraFenFont'] and parameter[22][@type='ru.lantaro.pub.sdk.WelraFenFont'] and parameter[23][@type='ru.lantaro.pub.sdk.WelraFenFont'] and parameter[24][@type='ru.lantaro.pub.sdk.WelraFenFont']]"
		[Register ("copy", "(Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenDimen;Lru/lantaro/pub/sdk/WelraFenDimen;ZLru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;)Lru/lantaro/pub/sdk/WelraFenTheme;", "")]
		public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenTheme Copy (global::RU.Lantaro.Pub.Sdk.WelraFenColor? bgColor, global::RU.Lantaro.Pub.Sdk.WelraFenColor? iconColor, global::RU.Lantaro.Pub.Sdk.WelraFenColor? text01Color, global::RU.Lantaro.Pub.Sdk.WelraFenColor? text02Color, global::RU.Lantaro.Pub.Sdk.WelraFenColor? text03Color, global::RU.Lantaro.Pub.Sdk.WelraFenColor? mainColor, global::RU.Lantaro.Pub.Sdk.WelraFenColor? errorColorPrimary, global::RU.Lantaro.Pub.Sdk.WelraFenColor? errorColorSecondary, global::RU.Lantaro.Pub.Sdk.WelraFenColor? btnBgColor, global::RU.Lantaro.Pub.Sdk.WelraFenColor? btnBgColorActive, global::RU.Lantaro.Pub.Sdk.WelraFenColor? btnTextColor, global::RU.Lantaro.Pub.Sdk.WelraFenColor? inputBgColor, global::RU.Lantaro.Pub.Sdk.WelraFenColor? inputBorderColor, global::RU.Lantaro.Pub.Sdk.WelraFenColor? controlBgColor, global::RU.Lantaro.Pub.Sdk.WelraFenColor? controlBgColorActive, global::RU.Lantaro.Pub.Sdk.WelraFenColor? controlIconColor, global::RU.Lantaro.Pub.Sdk.WelraFenDimen? formBorderRadius, global::RU.Lantaro.Pub.Sdk.WelraFenDimen? btnBorderRadius, bool lightNavigationBar, global::RU.Lantaro.Pub.Sdk.WelraFenFont? fontH1, global::RU.Lantaro.Pub.Sdk.WelraFenFont? fontH2, global::RU.Lantaro.Pub.Sdk.WelraFenFont? fontP1, global::RU.Lantaro.Pub.Sdk.WelraFenFont? fontP2, global::RU.Lantaro.Pub.Sdk.WelraFenFont? fontBtn)
		{
			// Copy returns the theme that the Java copy method builds from all twenty-four
			// arguments. Every argument is sent as given, and a null is sent as Java null, not as
			// "keep the current value". To change only mainColor, pass the current values for
			// everything else, for example theme.Copy(theme.BgColor, theme.IconColor, …, newMain,
			// …, theme.FontBtn).
			try {
				// Twenty-four slots with the same layout as the constructor, in the order of the
				// named parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [24];
				// Each reference argument follows the same rule as in the constructor: null
				// becomes IntPtr.Zero, otherwise the wrapper's Java handle is used.
				__args [0] = new JniArgumentValue (bgColor == null ? IntPtr.Zero : ((global::Java.Lang.Object) bgColor).Handle);
				__args [1] = new JniArgumentValue (iconColor == null ? IntPtr.Zero : ((global::Java.Lang.Object) iconColor).Handle);
				__args [2] = new JniArgumentValue (text01Color == null ? IntPtr.Zero : ((global::Java.Lang.Object) text01Color).Handle);
				__args [3] = new JniArgumentValue (text02Color == null ? IntPtr.Zero : ((global::Java.Lang.Object) text02Color).Handle);
				__args [4] = new JniArgumentValue (text03Color == null ? IntPtr.Zero : ((global::Java.Lang.Object) text03Color).Handle);
				__args [5] = new JniArgumentValue (mainColor == null ? IntPtr.Zero : ((global::Java.Lang.Object) mainColor).Handle);
				__args [6] = new JniArgumentValue (errorColorPrimary == null ? IntPtr.Zero : ((global::Java.Lang.Object) errorColorPrimary).Handle);
				__args [7] = new JniArgumentValue (errorColorSecondary == null ? IntPtr.Zero : ((global::Java.Lang.Object) errorColorSecondary).Handle);
				__args [8] = new JniArgumentValue (btnBgColor == null ? IntPtr.Zero : ((global::Java.Lang.Object) btnBgColor).Handle);
				__args [9] = new JniArgumentValue (btnBgColorActive == null ? IntPtr.Zero : ((global::Java.Lang.Object) btnBgColorActive).Handle);
				__args [10] = new JniArgumentValue (btnTextColor == null ? IntPtr.Zero : ((global::Java.Lang.Object) btnTextColor).Handle);
				__args [11] = new JniArgumentValue (inputBgColor == null ? IntPtr.Zero : ((global::Java.Lang.Object) inputBgColor).Handle);
				__args [12] = new JniArgumentValue (inputBorderColor == null ? IntPtr.Zero : ((global::Java.Lang.Object) inputBorderColor).Handle);
				__args [13] = new JniArgumentValue (controlBgColor == null ? IntPtr.Zero : ((global::Java.Lang.Object) controlBgColor).Handle);
				__args [14] = new JniArgumentValue (controlBgColorActive == null ? IntPtr.Zero : ((global::Java.Lang.Object) controlBgColorActive).Handle);
				__args [15] = new JniArgumentValue (controlIconColor == null ? IntPtr.Zero : ((global::Java.Lang.Object) controlIconColor).Handle);
				// Slots 16 and 17 carry the two WelraFenDimen values, in the same place as in the
				// constructor.
				__args [16] = new JniArgumentValue (formBorderRadius == null ? IntPtr.Zero : ((global::Java.Lang.Object) formBorderRadius).Handle);
				__args [17] = new JniArgumentValue (btnBorderRadius == null ? IntPtr.Zero : ((global::Java.Lang.Object) btnBorderRadius).Handle);
				// Slot 18 is sent as a plain JNI boolean, without a handle.
				__args [18] = new JniArgumentValue (lightNavigationBar);
				// Slots 19 to 23 carry the five fonts.
				__args [19] = new JniArgumentValue (fontH1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) fontH1).Handle);
				__args [20] = new JniArgumentValue (fontH2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) fontH2).Handle);
				__args [21] = new JniArgumentValue (fontP1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) fontP1).Handle);
				__args [22] = new JniArgumentValue (fontP2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) fontP2).Handle);
				__args [23] = new JniArgumentValue (fontBtn == null ? IntPtr.Zero : ((global::Java.Lang.Object) fontBtn).Handle);
				// The id is the method name "copy", a dot, and the full JNI signature including
				// the WelraFenTheme return type. Lookup matches this text exactly, so a changed
				// parameter list on the Java side needs a matching change here.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenColor;Lru/lantaro/pub/sdk/WelraFenDimen;Lru/lantaro/pub/sdk/WelraFenDimen;ZLru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;Lru/lantaro/pub/sdk/WelraFenFont;)Lru/lantaro/pub/sdk/WelraFenTheme;", this, __args);
				// Wraps the theme object that Java returned. If that Java object already has a
				// managed wrapper, GetObject may return it instead of a new one.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenTheme> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps every reference argument alive until copy has returned, for the same
				// reason as in the constructor. lightNavigationBar is left out because it is a
				// bool.
				global::System.GC.KeepAlive (bgColor);
				global::System.GC.KeepAlive (iconColor);
				global::System.GC.KeepAlive (text01Color);
				global::System.GC.KeepAlive (text02Color);
				global::System.GC.KeepAlive (text03Color);
				global::System.GC.KeepAlive (mainColor);
				global::System.GC.KeepAlive (errorColorPrimary);
				global::System.GC.KeepAlive (errorColorSecondary);
				global::System.GC.KeepAlive (btnBgColor);
				global::System.GC.KeepAlive (btnBgColorActive);
				global::System.GC.KeepAlive (btnTextColor);
				global::System.GC.KeepAlive (inputBgColor);
				global::System.GC.KeepAlive (inputBorderColor);
				global::System.GC.KeepAlive (controlBgColor);
				global::System.GC.KeepAlive (controlBgColorActive);
				global::System.GC.KeepAlive (controlIconColor);
				global::System.GC.KeepAlive (formBorderRadius);
				global::System.GC.KeepAlive (btnBorderRadius);
				global::System.GC.KeepAlive (fontH1);
				global::System.GC.KeepAlive (fontH2);
				global::System.GC.KeepAlive (fontP1);
				global::System.GC.KeepAlive (fontP2);
				global::System.GC.KeepAlive (fontBtn);
			}
		}

		/// <summary>
		/// Managed wrapper for the Kotlin companion object of the Java theme class. It carries the
		/// one bound factory method, FromStyle.
		/// </summary>
		[global::Android.Runtime.Register ("ru/lantaro/pub/sdk/WelraFenTheme$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			/// <summary>
			/// JNI handle of the nested Java class, taken from the Companion's own _members.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// The nested Java class name joins outer and inner with a dollar sign, so it needs its
			/// own member table, separate from WelraFenTheme's.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ru/lantaro/pub/sdk/WelraFenTheme$Companion", typeof (Companion));

			/// <summary>
			/// As on the outer class, these four attributes only affect analysis warnings and what
			/// tools display, not run-time behaviour.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Generic constructors cannot be not trimmable from Java callable wrappers.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "Generic constructors cannot be marked safe for AOT from Java callable wrappers.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Hands the base Java.Lang.Object the Companion's table, so member lookups go to
				// the nested Java class and not to the outer one.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Java class handle of the companion's class, from _members.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// typeof(Companion), as passed to XAPeerMembers.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java companion object, such as the one that the Instance getter
			/// reads from the static field.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme.Companion']/constructor[@name='WelraFenTheme.Companion' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
			[Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
			public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as in the WelraFenTheme constructor: if a Java object is already bound,
				// no second one is created.
				if (Handle != IntPtr.Zero)
					return;

				// The try makes sure p0 is kept alive even when creation throws.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// DefaultConstructorMarker is a Kotlin synthetic parameter. Null is sent as a
					// Java null, as with every other reference argument. The companion that
					// already exists is reached through WelraFenTheme.Instance.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// Starts creating a Java companion through the one-argument constructor; the
					// signature text must match the Java constructor exactly.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this.GetType (), __args);
					// Binds the new reference to this wrapper before the second creation step,
					// which takes over the local reference.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Completes the creation started above, with the same signature and the same
					// arguments.
					_members.InstanceMethods.FinishCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
				} finally {
					// Keeps the marker wrapper alive until the Java constructor has returned.
					global::System.GC.KeepAlive (p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ru.lantaro.pub.sdk']/class[@name='WelraFenTheme.Companion']/method[@name='fromStyle' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("fromStyle", "(I)Lru/lantaro/pub/sdk/WelraFenTheme;", "")]
			public unsafe global::RU.Lantaro.Pub.Sdk.WelraFenTheme FromStyle (int idRes)
			{
				// The id is the Java method name, a dot, and its JNI signature: one int in,
				// WelraFenTheme out.
				const string __id = "fromStyle.(I)Lru/lantaro/pub/sdk/WelraFenTheme;";
				// One slot for the single int argument.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int goes by value as a JNI int ('I'), so there is no handle, no null case
				// and nothing to keep alive. What the number must refer to is settled on the Java
				// side.
				__args [0] = new JniArgumentValue (idRes);
				// fromStyle is an instance method of the companion object, not a static method of
				// WelraFenTheme. It is reached as WelraFenTheme.Instance.FromStyle(id).
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Wraps the WelraFenTheme that fromStyle returned; the wrapper takes over the
				// local reference.
				return global::Java.Lang.Object.GetObject<global::RU.Lantaro.Pub.Sdk.WelraFenTheme> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
