// Stand-in for Android.Runtime.JNIEnv and the binding plumbing of Mono.Android
// (JniHandleOwnership, [Register], [Preserve], IJavaObject, JNINativeWrapper): JNI calls go to
// the Java VM stand-in.
using System;
using Java.Interop;

namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
		DoNotRegister = 16,
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed partial class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name) { Name = name; }

		public RegisterAttribute(string name, string signature, string connector)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
		public int ApiSince { get; set; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed partial class PreserveAttribute : Attribute
	{
		public bool AllMembers;
		public bool Conditional;
	}

	public static partial class JNINativeWrapper
	{
		/// <summary>
		/// Returns the delegate as is; Mono.Android wraps it so that a managed exception is passed
		/// on to Java instead of escaping the callback.
		/// </summary>
		public static Delegate CreateDelegate(Delegate dlg) => dlg;
	}

	public static unsafe class JNIEnv
	{
		public static IntPtr NewString(string text) => JavaVm.Ref(text);

		public static string GetString(IntPtr value, JniHandleOwnership transfer)
		{
			var text = (string)JavaVm.Deref(value);
			if (transfer == JniHandleOwnership.TransferLocalRef || transfer == JniHandleOwnership.TransferGlobalRef)
				JavaVm.Release(value);
			return text;
		}

		public static void DeleteLocalRef(IntPtr handle) => JavaVm.Release(handle);
		public static void DeleteGlobalRef(IntPtr handle) => JavaVm.Release(handle);
		public static IntPtr NewGlobalRef(IntPtr handle) => JavaVm.Ref(JavaVm.Deref(handle));

		public static IntPtr ToLocalJniHandle(IJavaObject value) =>
			value == null || value.Handle == IntPtr.Zero ? IntPtr.Zero : JavaVm.Ref(JavaVm.Deref(value.Handle));

		/// <summary>
		/// The class is ignored and nothing is looked up, so any name gets an id; Mono.Android
		/// throws NoSuchMethodError for a missing method.
		/// </summary>
		public static IntPtr GetMethodID(IntPtr kls, string name, string signature) =>
			JavaVm.Ref(new JavaMethodId(name, signature));

		public static IntPtr GetObjectClass(IntPtr handle) => JavaVm.Ref(JavaVm.ClassOf(JavaVm.Deref(handle)));

		public static bool IsInstanceOf(IntPtr handle, IntPtr klass) =>
			JavaVm.IsInstanceOf(JavaVm.Deref(handle), (JavaClass)JavaVm.Deref(klass));

		public static string GetClassNameFromInstance(IntPtr handle) =>
			JavaVm.ClassOf(JavaVm.Deref(handle)).Name.Replace('/', '.');

		static object Call(IntPtr handle, IntPtr methodId, JValue* args)
		{
			var method = (JavaMethodId)JavaVm.Deref(methodId);
			var values = args == null ? Array.Empty<object>() : JavaVm.ReadArguments(method.Signature, (JniArgumentValue*)args);
			return JavaVm.Call(JavaVm.Deref(handle), method.Name, method.Signature, values);
		}

		public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, null);
		public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
		public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => JavaVm.Ref(Call(jobject, jmethod, null));
		public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaVm.Ref(Call(jobject, jmethod, parms));
		public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => (bool)Call(jobject, jmethod, null);
		public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (bool)Call(jobject, jmethod, parms);
		public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) => (int)Call(jobject, jmethod, null);
		public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (int)Call(jobject, jmethod, parms);
	}
}
