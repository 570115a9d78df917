// Stand-in for Java.Interop's value types (JniObjectReference, JniArgumentValue) and
// Android.Runtime's JValue: the shapes that binding code hands across JNI.
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
	/// <summary>
	/// An object reference whose handle is zero is always typed Invalid, whatever type is passed.
	/// JniArgumentValue overlays all its fields at offset zero, so one eight-byte slot holds any
	/// primitive or handle, and JValue wraps that slot. Read selects a field by its JNI type letter
	/// and passes any other letter's handle to JavaVm.Deref.
	/// </summary>
	public enum JniObjectReferenceType
	{
		Invalid,
		Local,
		Global,
		WeakGlobal,
	}

	public struct JniObjectReference
	{
		public IntPtr Handle { get; }
		public JniObjectReferenceType Type { get; }
		public bool IsValid => Handle != IntPtr.Zero;

		public JniObjectReference(IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Local)
		{
			Handle = handle;
			Type = handle == IntPtr.Zero ? JniObjectReferenceType.Invalid : type;
		}
	}

	[StructLayout(LayoutKind.Explicit)]
	public struct JniArgumentValue
	{
		[FieldOffset(0)] internal bool z;
		[FieldOffset(0)] internal sbyte b;
		[FieldOffset(0)] internal char c;
		[FieldOffset(0)] internal short s;
		[FieldOffset(0)] internal int i;
		[FieldOffset(0)] internal long j;
		[FieldOffset(0)] internal float f;
		[FieldOffset(0)] internal double d;
		[FieldOffset(0)] internal IntPtr l;

		public JniArgumentValue(bool value) : this() { z = value; }
		public JniArgumentValue(sbyte value) : this() { b = value; }
		public JniArgumentValue(char value) : this() { c = value; }
		public JniArgumentValue(short value) : this() { s = value; }
		public JniArgumentValue(int value) : this() { i = value; }
		public JniArgumentValue(long value) : this() { j = value; }
		public JniArgumentValue(float value) : this() { f = value; }
		public JniArgumentValue(double value) : this() { d = value; }
		public JniArgumentValue(IntPtr value) : this() { l = value; }
		public JniArgumentValue(JniObjectReference value) : this() { l = value.Handle; }
		public JniArgumentValue(IJavaPeerable value) : this() { l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }

		internal object Read(char kind) => kind switch
		{
			'Z' => z,
			'B' => b,
			'C' => c,
			'S' => s,
			'I' => i,
			'J' => j,
			'F' => f,
			'D' => d,
			_ => JavaVm.Deref(l),
		};
	}
}

namespace Android.Runtime
{
	[StructLayout(LayoutKind.Explicit)]
	public struct JValue
	{
		[FieldOffset(0)] internal Java.Interop.JniArgumentValue value;

		public JValue(bool value) { this.value = new Java.Interop.JniArgumentValue(value); }
		public JValue(sbyte value) { this.value = new Java.Interop.JniArgumentValue(value); }
		public JValue(char value) { this.value = new Java.Interop.JniArgumentValue(value); }
		public JValue(short value) { this.value = new Java.Interop.JniArgumentValue(value); }
		public JValue(int value) { this.value = new Java.Interop.JniArgumentValue(value); }
		public JValue(long value) { this.value = new Java.Interop.JniArgumentValue(value); }
		public JValue(float value) { this.value = new Java.Interop.JniArgumentValue(value); }
		public JValue(double value) { this.value = new Java.Interop.JniArgumentValue(value); }
		public JValue(IntPtr value) { this.value = new Java.Interop.JniArgumentValue(value); }
		public JValue(IJavaObject value) { this.value = new Java.Interop.JniArgumentValue(value == null ? IntPtr.Zero : value.Handle); }
	}
}
