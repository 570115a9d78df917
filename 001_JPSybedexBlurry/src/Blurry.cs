/*
 * Lets .NET code drive a Java class and its three nested builder classes through JNI. A caller
 * starts at the static With, which returns a Composer. Composer's configuration methods each
 * return a Composer for chaining, Capture switches to an ImageComposer, From switches to a
 * BitmapComposer, and Onto ends the chain on a ViewGroup. Each wrapper method packs its arguments
 * into a stack array (null when there are none), calls the Java method named by its name and JNI
 * signature through the class's cached peer members, and wraps any returned reference as a managed
 * peer. The static n_ callbacks run the other way, letting Java reach managed overrides of the
 * same methods.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Java.Lang;

namespace JP.Sybedex.Blurry
{
	/// <summary>
	/// Maps this managed type to the existing Java class; DoNotGenerateAcw stops a Java callable
	/// wrapper being emitted for it, since the Java class already exists.
	/// </summary>
	[Register("jp/sybedex/blurry/Blurry", DoNotGenerateAcw = true)]
	public class Blurry : Java.Lang.Object
	{
		/// <summary>
		/// Looks up the Java class by its JNI name and caches method IDs keyed by the
		/// "name.signature" strings passed to its InstanceMethods and StaticMethods.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("jp/sybedex/blurry/Blurry", typeof(Blurry));

		/// <summary>
		/// Raw JNI class handle, taken from the cached peer type rather than looked up again on
		/// each access.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this class's member cache, so inherited calls resolve
		/// against the right Java class.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, decides how virtual invokes dispatch: when the instance's
		/// runtime type equals ThresholdType the Java method is called non-virtually, otherwise
		/// virtually so a Java-side override can run.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, for example when
		/// GetObject materializes a returned reference; the ownership flag says whether this peer
		/// takes over the handle.
		/// </summary>
		protected Blurry(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Passes a zero handle to the base so that no Java object is created until this
		/// constructor decides one is needed.
		/// </summary>
		[Register(".ctor", "()V", "")]
		public unsafe Blurry() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means the Java object already exists, for instance when Java
			// constructed it and activated this peer, so creating a second one must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java object through the no-argument "()V" constructor signature; no
			// argument array is needed.
			JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
			// The handle is set before FinishCreateInstance so that any callback made while the
			// Java constructor runs maps back to this instance; TransferLocalRef lets the peer
			// take over the local reference.
			SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("()V", this, null);
		}

		/// <summary>
		/// Static call with a ViewGroup argument and no return value; the static path needs no
		/// instance handle.
		/// </summary>
		[Register("delete", "(Landroid/view/ViewGroup;)V", "")]
		public static unsafe void Delete(ViewGroup target)
		{
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				// A null managed argument is sent as IntPtr.Zero, which Java receives as null.
				args[0] = new JniArgumentValue(target == null ? IntPtr.Zero : target.Handle);
				_members.StaticMethods.InvokeVoidMethod("delete.(Landroid/view/ViewGroup;)V", args);
			}
			finally
			{
				// Keeps the managed peer reachable until the JNI call returns, so its handle
				// cannot be released by finalization while Java is still using it.
				GC.KeepAlive(target);
			}
		}

		/// <summary>
		/// Entry point of the builder chain: passes the Context to Java and returns the Java
		/// Composer as a managed peer.
		/// </summary>
		[Register("with", "(Landroid/content/Context;)Ljp/sybedex/blurry/Blurry$Composer;", "")]
		public static unsafe Composer With(Context context)
		{
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
				JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("with.(Landroid/content/Context;)Ljp/sybedex/blurry/Blurry$Composer;", args);
				// TransferLocalRef lets the wrapper take ownership of the local reference the call
				// returned; an existing peer for the same Java object may be reused, and a zero
				// handle gives null.
				return GetObject<Composer>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				GC.KeepAlive(context);
			}
		}

		/// <summary>
		/// Builder returned by Composer.From; its only operation, Into, targets an ImageView.
		/// </summary>
		[Register("jp/sybedex/blurry/Blurry$BitmapComposer", DoNotGenerateAcw = true)]
		public class BitmapComposer : Java.Lang.Object
		{
			static readonly JniPeerMembers _members = new XAPeerMembers("jp/sybedex/blurry/Blurry$BitmapComposer", typeof(BitmapComposer));
			/// <summary>
			/// Callback delegate for Into, created once on demand and then held in this field so it
			/// stays reachable while native code keeps its pointer.
			/// </summary>
			static Delegate cb_into_Landroid_widget_ImageView_;

			internal static IntPtr class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public override JniPeerMembers JniPeerMembers
			{
				get { return _members; }
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			protected override Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			protected BitmapComposer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// Named in the Register attribute on Into; the runtime calls it when a managed
			/// subclass overrides Into and Java needs a native entry point for it.
			/// </summary>
			static Delegate GetInto_Landroid_widget_ImageView_Handler()
			{
				if (cb_into_Landroid_widget_ImageView_ == null)
					cb_into_Landroid_widget_ImageView_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_Into_Landroid_widget_ImageView_));
				return cb_into_Landroid_widget_ImageView_;
			}

			/// <summary>
			/// Invoked by Java when it calls into on an object whose managed peer overrides Into.
			/// </summary>
			static void n_Into_Landroid_widget_ImageView_(IntPtr jnienv, IntPtr native__this, IntPtr native_target)
			{
				// DoNotTransfer because the JNI caller still owns these references; the peers only
				// borrow them for the duration of the call.
				var self = GetObject<BitmapComposer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var target = GetObject<ImageView>(native_target, JniHandleOwnership.DoNotTransfer);
				// Calls the virtual managed method so that a subclass override runs.
				self.Into(target);
			}

			/// <summary>
			/// Sends the ImageView handle (zero when null) to Java; nothing is returned.
			/// </summary>
			[Register("into", "(Landroid/widget/ImageView;)V", "GetInto_Landroid_widget_ImageView_Handler")]
			public virtual unsafe void Into(ImageView target)
			{
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[1];
					args[0] = new JniArgumentValue(target == null ? IntPtr.Zero : target.Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod("into.(Landroid/widget/ImageView;)V", this, args);
				}
				finally
				{
					GC.KeepAlive(target);
				}
			}
		}

		/// <summary>
		/// Central builder of the chain: configuration methods return a Composer, while Capture,
		/// From and Onto leave it for the other builders or a target ViewGroup.
		/// </summary>
		[Register("jp/sybedex/blurry/Blurry$Composer", DoNotGenerateAcw = true)]
		public class Composer : Java.Lang.Object
		{
			static readonly JniPeerMembers _members = new XAPeerMembers("jp/sybedex/blurry/Blurry$Composer", typeof(Composer));
			/// <summary>
			/// One lazily created callback delegate per overridable Java method; the two animate
			/// overloads need separate fields because their JNI signatures differ.
			/// </summary>
			static Delegate cb_animate;
			static Delegate cb_animate_I;
			static Delegate cb_async;
			static Delegate cb_capture_Landroid_view_View_;
			static Delegate cb_color_I;
			static Delegate cb_from_Landroid_graphics_Bitmap_;
			static Delegate cb_onto_Landroid_view_ViewGroup_;
			static Delegate cb_radius_I;
			static Delegate cb_sampling_I;

			internal static IntPtr class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public override JniPeerMembers JniPeerMembers
			{
				get { return _members; }
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			protected override Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			protected Composer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// Builds the Java Composer directly from a Context, following the same start, set
			/// handle, finish order as the outer class's constructor.
			/// </summary>
			[Register(".ctor", "(Landroid/content/Context;)V", "")]
			public unsafe Composer(Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java object is already attached, for example during
				// activation from Java.
				if (Handle != IntPtr.Zero)
					return;

				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[1];
					args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
					// The argument array is passed both when allocating and when finishing,
					// because the Java constructor runs during FinishCreateInstance.
					JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;)V", GetType(), args);
					SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;)V", this, args);
				}
				finally
				{
					GC.KeepAlive(context);
				}
			}

			/// <summary>
			/// Supplies the native callback for the no-argument animate overload; the delegate is
			/// built on first request and then reused.
			/// </summary>
			static Delegate GetAnimateHandler()
			{
				if (cb_animate == null)
					cb_animate = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_Animate));
				return cb_animate;
			}

			/// <summary>
			/// Java-to-managed entry for animate(); the managed result is turned into a fresh local
			/// reference for Java, and a null result gives a zero handle.
			/// </summary>
			static IntPtr n_Animate(IntPtr jnienv, IntPtr native__this)
			{
				var self = GetObject<Composer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle(self.Animate());
			}

			/// <summary>
			/// The "()" signature selects the Java overload without parameters; null is passed
			/// because there are no arguments.
			/// </summary>
			[Register("animate", "()Ljp/sybedex/blurry/Blurry$Composer;", "GetAnimateHandler")]
			public virtual unsafe Composer Animate()
			{
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("animate.()Ljp/sybedex/blurry/Blurry$Composer;", this, null);
				return GetObject<Composer>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate GetAnimate_IHandler()
			{
				if (cb_animate_I == null)
					cb_animate_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_Animate_I));
				return cb_animate_I;
			}

			static IntPtr n_Animate_I(IntPtr jnienv, IntPtr native__this, int duration)
			{
				var self = GetObject<Composer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle(self.Animate(duration));
			}

			/// <summary>
			/// The "(I)" signature selects the int overload; the duration is passed through
			/// unchanged as a JNI int.
			/// </summary>
			[Register("animate", "(I)Ljp/sybedex/blurry/Blurry$Composer;", "GetAnimate_IHandler")]
			public virtual unsafe Composer Animate(int duration)
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(duration);
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("animate.(I)Ljp/sybedex/blurry/Blurry$Composer;", this, args);
				return GetObject<Composer>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate GetAsyncHandler()
			{
				if (cb_async == null)
					cb_async = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_Async));
				return cb_async;
			}

			static IntPtr n_Async(IntPtr jnienv, IntPtr native__this)
			{
				var self = GetObject<Composer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle(self.Async());
			}

			/// <summary>
			/// Argument-free chained call: no argument array is built, and the returned Java
			/// Composer is wrapped.
			/// </summary>
			[Register("async", "()Ljp/sybedex/blurry/Blurry$Composer;", "GetAsyncHandler")]
			public virtual unsafe Composer Async()
			{
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("async.()Ljp/sybedex/blurry/Blurry$Composer;", this, null);
				return GetObject<Composer>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate GetCapture_Landroid_view_View_Handler()
			{
				if (cb_capture_Landroid_view_View_ == null)
					cb_capture_Landroid_view_View_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_Capture_Landroid_view_View_));
				return cb_capture_Landroid_view_View_;
			}

			/// <summary>
			/// Wraps the Java View as a borrowed peer before handing it to the managed Capture.
			/// </summary>
			static IntPtr n_Capture_Landroid_view_View_(IntPtr jnienv, IntPtr native__this, IntPtr native_capture)
			{
				var self = GetObject<Composer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var capture = GetObject<View>(native_capture, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle(self.Capture(capture));
			}

			/// <summary>
			/// Leaves the Composer chain: the Java method returns an ImageComposer, which is
			/// wrapped with that type.
			/// </summary>
			[Register("capture", "(Landroid/view/View;)Ljp/sybedex/blurry/Blurry$ImageComposer;", "GetCapture_Landroid_view_View_Handler")]
			public virtual unsafe ImageComposer Capture(View capture)
			{
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[1];
					args[0] = new JniArgumentValue(capture == null ? IntPtr.Zero : capture.Handle);
					JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("capture.(Landroid/view/View;)Ljp/sybedex/blurry/Blurry$ImageComposer;", this, args);
					return GetObject<ImageComposer>(result.Handle, JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					GC.KeepAlive(capture);
				}
			}

			static Delegate GetColor_IHandler()
			{
				if (cb_color_I == null)
					cb_color_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_Color_I));
				return cb_color_I;
			}

			static IntPtr n_Color_I(IntPtr jnienv, IntPtr native__this, int color)
			{
				var self = GetObject<Composer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle(self.Color(color));
			}

			/// <summary>
			/// The int is passed as is, with no conversion from a managed color type.
			/// </summary>
			[Register("color", "(I)Ljp/sybedex/blurry/Blurry$Composer;", "GetColor_IHandler")]
			public virtual unsafe Composer Color(int color)
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(color);
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("color.(I)Ljp/sybedex/blurry/Blurry$Composer;", this, args);
				return GetObject<Composer>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate GetFrom_Landroid_graphics_Bitmap_Handler()
			{
				if (cb_from_Landroid_graphics_Bitmap_ == null)
					cb_from_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_From_Landroid_graphics_Bitmap_));
				return cb_from_Landroid_graphics_Bitmap_;
			}

			/// <summary>
			/// Wraps the incoming Java Bitmap as a borrowed peer and returns the managed result to
			/// Java as a new local reference.
			/// </summary>
			static IntPtr n_From_Landroid_graphics_Bitmap_(IntPtr jnienv, IntPtr native__this, IntPtr native_bitmap)
			{
				var self = GetObject<Composer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var bitmap = GetObject<Bitmap>(native_bitmap, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle(self.From(bitmap));
			}

			/// <summary>
			/// Leaves the Composer chain for a BitmapComposer built from the given Bitmap; a null
			/// Bitmap is sent to Java as null.
			/// </summary>
			[Register("from", "(Landroid/graphics/Bitmap;)Ljp/sybedex/blurry/Blurry$BitmapComposer;", "GetFrom_Landroid_graphics_Bitmap_Handler")]
			public virtual unsafe BitmapComposer From(Bitmap bitmap)
			{
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[1];
					args[0] = new JniArgumentValue(bitmap == null ? IntPtr.Zero : bitmap.Handle);
					JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("from.(Landroid/graphics/Bitmap;)Ljp/sybedex/blurry/Blurry$BitmapComposer;", this, args);
					return GetObject<BitmapComposer>(result.Handle, JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					GC.KeepAlive(bitmap);
				}
			}

			static Delegate GetOnto_Landroid_view_ViewGroup_Handler()
			{
				if (cb_onto_Landroid_view_ViewGroup_ == null)
					cb_onto_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_Onto_Landroid_view_ViewGroup_));
				return cb_onto_Landroid_view_ViewGroup_;
			}

			/// <summary>
			/// Void callback, so no reference is returned to Java after the managed Onto has run.
			/// </summary>
			static void n_Onto_Landroid_view_ViewGroup_(IntPtr jnienv, IntPtr native__this, IntPtr native_target)
			{
				var self = GetObject<Composer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var target = GetObject<ViewGroup>(native_target, JniHandleOwnership.DoNotTransfer);
				self.Onto(target);
			}

			/// <summary>
			/// Ends the chain: applies the Composer to the given ViewGroup on the Java side and
			/// returns nothing.
			/// </summary>
			[Register("onto", "(Landroid/view/ViewGroup;)V", "GetOnto_Landroid_view_ViewGroup_Handler")]
			public virtual unsafe void Onto(ViewGroup target)
			{
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[1];
					args[0] = new JniArgumentValue(target == null ? IntPtr.Zero : target.Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod("onto.(Landroid/view/ViewGroup;)V", this, args);
				}
				finally
				{
					GC.KeepAlive(target);
				}
			}

			static Delegate GetRadius_IHandler()
			{
				if (cb_radius_I == null)
					cb_radius_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_Radius_I));
				return cb_radius_I;
			}

			static IntPtr n_Radius_I(IntPtr jnienv, IntPtr native__this, int radius)
			{
				var self = GetObject<Composer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle(self.Radius(radius));
			}

			/// <summary>
			/// Chained setter; the int is sent to Java unchanged and the Composer that Java returns
			/// is wrapped.
			/// </summary>
			[Register("radius", "(I)Ljp/sybedex/blurry/Blurry$Composer;", "GetRadius_IHandler")]
			public virtual unsafe Composer Radius(int radius)
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(radius);
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("radius.(I)Ljp/sybedex/blurry/Blurry$Composer;", this, args);
				return GetObject<Composer>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate GetSampling_IHandler()
			{
				if (cb_sampling_I == null)
					cb_sampling_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_Sampling_I));
				return cb_sampling_I;
			}

			static IntPtr n_Sampling_I(IntPtr jnienv, IntPtr native__this, int sampling)
			{
				var self = GetObject<Composer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle(self.Sampling(sampling));
			}

			/// <summary>
			/// Chained setter with the same shape as Radius: one int argument and a returned
			/// Composer.
			/// </summary>
			[Register("sampling", "(I)Ljp/sybedex/blurry/Blurry$Composer;", "GetSampling_IHandler")]
			public virtual unsafe Composer Sampling(int sampling)
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(sampling);
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("sampling.(I)Ljp/sybedex/blurry/Blurry$Composer;", this, args);
				return GetObject<Composer>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Builder returned by Composer.Capture; it either returns a Bitmap through Get or targets
		/// an ImageView through Into.
		/// </summary>
		[Register("jp/sybedex/blurry/Blurry$ImageComposer", DoNotGenerateAcw = true)]
		public class ImageComposer : Java.Lang.Object
		{
			static readonly JniPeerMembers _members = new XAPeerMembers("jp/sybedex/blurry/Blurry$ImageComposer", typeof(ImageComposer));
			/// <summary>
			/// Separate callback caches for Get and Into, each filled the first time the runtime
			/// asks for its handler.
			/// </summary>
			static Delegate cb_get;
			static Delegate cb_into_Landroid_widget_ImageView_;

			internal static IntPtr class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public override JniPeerMembers JniPeerMembers
			{
				get { return _members; }
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			protected override Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			protected ImageComposer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			static Delegate GetGetHandler()
			{
				if (cb_get == null)
					cb_get = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_Get));
				return cb_get;
			}

			/// <summary>
			/// Java-to-managed entry for get; the Bitmap from the managed Get becomes a new local
			/// reference, or zero when it is null.
			/// </summary>
			static IntPtr n_Get(IntPtr jnienv, IntPtr native__this)
			{
				var self = GetObject<ImageComposer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle(self.Get());
			}

			/// <summary>
			/// Takes no arguments and wraps the returned Java Bitmap; a zero handle from Java comes
			/// back as null.
			/// </summary>
			[Register("get", "()Landroid/graphics/Bitmap;", "GetGetHandler")]
			public virtual unsafe Bitmap Get()
			{
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("get.()Landroid/graphics/Bitmap;", this, null);
				return GetObject<Bitmap>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate GetInto_Landroid_widget_ImageView_Handler()
			{
				if (cb_into_Landroid_widget_ImageView_ == null)
					cb_into_Landroid_widget_ImageView_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_Into_Landroid_widget_ImageView_));
				return cb_into_Landroid_widget_ImageView_;
			}

			static void n_Into_Landroid_widget_ImageView_(IntPtr jnienv, IntPtr native__this, IntPtr native_target)
			{
				var self = GetObject<ImageComposer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var target = GetObject<ImageView>(native_target, JniHandleOwnership.DoNotTransfer);
				self.Into(target);
			}

			/// <summary>
			/// Same JNI signature as BitmapComposer.Into, but it is resolved against this class's
			/// own member cache.
			/// </summary>
			[Register("into", "(Landroid/widget/ImageView;)V", "GetInto_Landroid_widget_ImageView_Handler")]
			public virtual unsafe void Into(ImageView target)
			{
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[1];
					args[0] = new JniArgumentValue(target == null ? IntPtr.Zero : target.Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod("into.(Landroid/widget/ImageView;)V", this, args);
				}
				finally
				{
					GC.KeepAlive(target);
				}
			}
		}
	}
}

/// <summary>
/// Native callback shapes passed to JNINativeWrapper.CreateDelegate: each takes the JNI environment
/// and the receiver handle, followed by an int or a reference, and returns either a reference
/// handle or nothing, matching the n_ methods above.
/// </summary>
internal delegate IntPtr _JniMarshal_PPI_L(IntPtr jnienv, IntPtr klass, int p0);
internal delegate IntPtr _JniMarshal_PPL_L(IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate void _JniMarshal_PPL_V(IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate IntPtr _JniMarshal_PP_L(IntPtr jnienv, IntPtr klass);
