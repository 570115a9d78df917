// Stand-in for Java.Lang.String, Number, Integer, Long, Double, Boolean and the Throwable family
// of Mono.Android: peers of boxed Java values and Java exceptions.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register("java/lang/String", DoNotGenerateAcw = true)]
	public sealed partial class String : Object, ICharSequence
	{
		public String(string value) : base(JavaVm.Ref(value), JniHandleOwnership.TransferLocalRef) { }
		internal String(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
		public override string ToString() => (string)JavaVm.Deref(Handle);
		public char CharAt(int index) => ToString()[index];
		public int Length() => ToString().Length;
		public ICharSequence SubSequenceFormatted(int start, int end) => new String(ToString().Substring(start, end - start));
		public System.Collections.Generic.IEnumerator<char> GetEnumerator() => ToString().GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => ToString().GetEnumerator();
	}

	[Register("java/lang/Number", DoNotGenerateAcw = true)]
	public abstract partial class Number : Object
	{
		protected Number(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
		protected object Value => JavaVm.Deref(Handle);
		public int IntValue() => Convert.ToInt32(Value);
		public long LongValue() => Convert.ToInt64(Value);
		public double DoubleValue() => Convert.ToDouble(Value);
		public float FloatValue() => Convert.ToSingle(Value);
		/// <summary>
		/// This stub formats with .NET rules, so a double 1.0 gives "1", where Java's toString
		/// gives "1.0".
		/// </summary>
		public override string ToString() => Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
	}

	[Register("java/lang/Integer", DoNotGenerateAcw = true)]
	public sealed partial class Integer : Number
	{
		public Integer(int value) : base(JavaVm.Ref(value), JniHandleOwnership.TransferLocalRef) { }
		internal Integer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
		public static explicit operator int(Integer value) => value.IntValue();
	}

	[Register("java/lang/Long", DoNotGenerateAcw = true)]
	public sealed partial class Long : Number
	{
		public Long(long value) : base(JavaVm.Ref(value), JniHandleOwnership.TransferLocalRef) { }
		internal Long(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
		public static explicit operator long(Long value) => value.LongValue();
	}

	[Register("java/lang/Double", DoNotGenerateAcw = true)]
	public sealed partial class Double : Number
	{
		public Double(double value) : base(JavaVm.Ref(value), JniHandleOwnership.TransferLocalRef) { }
		internal Double(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
		public static explicit operator double(Double value) => value.DoubleValue();
	}

	[Register("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed partial class Boolean : Object
	{
		public Boolean(bool value) : base(JavaVm.Ref(value), JniHandleOwnership.TransferLocalRef) { }
		internal Boolean(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
		public bool BooleanValue() => (bool)JavaVm.Deref(Handle);
		public static explicit operator bool(Boolean value) => value.BooleanValue();
		public override string ToString() => BooleanValue() ? "true" : "false";
	}

	public partial class Throwable : System.Exception
	{
		/// <summary>
		/// Unlike Mono.Android, where Throwable is also a Java peer with a Handle, this stub's
		/// exception tree derives only from System.Exception and has no Java object behind it.
		/// </summary>
		public Throwable() { }
		public Throwable(string message) : base(message) { }
		public Throwable(string message, System.Exception inner) : base(message, inner) { }
	}

	public partial class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
	}

	public partial class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
	}

	public partial class NullPointerException : RuntimeException { public NullPointerException(string message) : base(message) { } }
	public partial class ClassCastException : RuntimeException { public ClassCastException(string message) : base(message) { } }
	public partial class InstantiationException : Exception { public InstantiationException(string message) : base(message) { } }
	public partial class Error : Throwable { public Error(string message) : base(message) { } }
	public partial class LinkageError : Error { public LinkageError(string message) : base(message) { } }
	public partial class NoClassDefFoundError : LinkageError { public NoClassDefFoundError(string message) : base(message) { } }
	public partial class NoSuchMethodError : LinkageError { public NoSuchMethodError(string message) : base(message) { } }
	public partial class NoSuchFieldError : LinkageError { public NoSuchFieldError(string message) : base(message) { } }
	public partial class AbstractMethodError : LinkageError { public AbstractMethodError(string message) : base(message) { } }
}

namespace Java.Lang
{
	public partial class IllegalStateException : RuntimeException { public IllegalStateException(string message) : base(message) { } }
	public partial class IllegalArgumentException : RuntimeException { public IllegalArgumentException(string message) : base(message) { } }
}
