// Stand-in for Java.Lang.Object of Mono.Android: the managed peer of a Java object. An object
// made in C# is its own Java object (as an Android callable wrapper is); one made from a JNI
// handle stands for the Java-side object that the handle refers to.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IJavaPeerable, IDisposable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

		IntPtr handle;
		bool disposed;

		public Object()
		{
			handle = JavaVm.Ref(this);
		}

		public Object(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle(handle, transfer);
		}

		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference(handle, JniObjectReferenceType.Global);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => typeof(Object);

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			JavaVm.SetPeer(JavaVm.Deref(value), this);
		}

		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
			(T)JavaVm.GetPeer(handle, transfer, typeof(T));

		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
			(T)JavaVm.GetPeer(handle, transfer, typeof(T));

		public static Object GetObject(IntPtr handle, JniHandleOwnership transfer) =>
			(Object)JavaVm.GetPeer(handle, transfer, typeof(Object));

		public T JavaCast<T>() where T : class, IJavaObject => this as T ?? GetObject<T>(handle, JniHandleOwnership.DoNotTransfer);

		/// <summary>
		/// Only marks the peer disposed and zeroes Handle here; Mono.Android also deletes the JNI
		/// reference it holds.
		/// </summary>
		public void Dispose()
		{
			if (disposed)
				return;
			Dispose(true);
			disposed = true;
			handle = IntPtr.Zero;
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public override string ToString()
		{
			var target = handle == IntPtr.Zero ? null : JavaVm.Deref(handle);
			return target == null || ReferenceEquals(target, this) ? GetType().FullName + "@" + handle.ToString("x") : target.ToString();
		}

		public static implicit operator Object(string value) => value == null ? null : new String(value);
		public static implicit operator Object(int value) => new Integer(value);
		public static implicit operator Object(bool value) => new Boolean(value);
		public static implicit operator Object(long value) => new Long(value);
		public static implicit operator Object(double value) => new Double(value);
	}
}
