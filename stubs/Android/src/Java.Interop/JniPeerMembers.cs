// Stand-in for Java.Interop's JniPeerMembers (and Android.Runtime's XAPeerMembers): the member
// tables that generated binding code calls; each call goes to the Java VM stand-in.
using System;

namespace Java.Interop
{
	public interface IJavaPeerable : IDisposable
	{
		JniObjectReference PeerReference { get; }
		JniPeerMembers JniPeerMembers { get; }
	}

	public sealed partial class JniType
	{
		internal JniType(JavaClass cls)
		{
			Class = cls;
			PeerReference = new JniObjectReference(JavaVm.Ref(cls), JniObjectReferenceType.Global);
		}

		internal JavaClass Class { get; }
		public string Name => Class.Name;
		public JniObjectReference PeerReference { get; }
	}

	public partial class JniPeerMembers
	{
		JniType type;

		public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods(this);
			StaticMethods = new JniStaticMethods(this);
			InstanceFields = new JniInstanceFields(this);
			StaticFields = new JniStaticFields(this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType => type ??= new JniType(JavaVm.FindClass(JniPeerTypeName));
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }

		internal static object Target(IJavaPeerable self) => JavaVm.Deref(self.PeerReference.Handle);
	}

	public sealed unsafe class JniInstanceMethods
	{
		readonly JniPeerMembers members;

		internal JniInstanceMethods(JniPeerMembers members) { this.members = members; }

		public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
		{
			var target = JavaVm.NewObject(members.JniPeerType.Class, constructorSignature, JavaVm.ReadArguments(constructorSignature, parameters));
			return new JniObjectReference(JavaVm.Ref(target));
		}

		/// <summary>
		/// Empty in this stub, because StartCreateInstance already ran the Java constructor through
		/// NewObject; in Java.Interop this call runs the constructor on an object that was only
		/// allocated.
		/// </summary>
		public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
		{
		}

		object Invoke(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		{
			var (name, signature) = JavaVm.Split(encodedMember);
			return JavaVm.Call(JniPeerMembers.Target(self), name, signature, JavaVm.ReadArguments(signature, parameters));
		}

		public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Invoke(encodedMember, self, parameters);
		/// <summary>
		/// In this stub a nonvirtual call takes the same path as a virtual one, so a subclass
		/// override still runs; JNI's CallNonvirtual methods instead call the named class's own
		/// method.
		/// </summary>
		public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Invoke(encodedMember, self, parameters);
		public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => new JniObjectReference(JavaVm.Ref(Invoke(encodedMember, self, parameters)));
		public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => new JniObjectReference(JavaVm.Ref(Invoke(encodedMember, self, parameters)));
		public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool)Invoke(encodedMember, self, parameters);
		public bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool)Invoke(encodedMember, self, parameters);
		public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int)Invoke(encodedMember, self, parameters);
		public int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int)Invoke(encodedMember, self, parameters);
	}

	public sealed unsafe class JniStaticMethods
	{
		readonly JniPeerMembers members;

		internal JniStaticMethods(JniPeerMembers members) { this.members = members; }

		object Invoke(string encodedMember, JniArgumentValue* parameters)
		{
			var (name, signature) = JavaVm.Split(encodedMember);
			return JavaVm.CallStatic(members.JniPeerType.Class, name, signature, JavaVm.ReadArguments(signature, parameters));
		}

		public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => Invoke(encodedMember, parameters);
		public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => new JniObjectReference(JavaVm.Ref(Invoke(encodedMember, parameters)));
	}

	public sealed partial class JniInstanceFields
	{
		readonly JniPeerMembers members;

		internal JniInstanceFields(JniPeerMembers members) { this.members = members; }

		object Get(string encodedMember, IJavaPeerable self)
		{
			var (name, signature) = JavaVm.Split(encodedMember);
			return JavaVm.GetField(JniPeerMembers.Target(self), name, signature);
		}

		void Set(string encodedMember, IJavaPeerable self, object value)
		{
			var (name, signature) = JavaVm.Split(encodedMember);
			JavaVm.SetField(JniPeerMembers.Target(self), name, signature, value);
		}

		public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => new JniObjectReference(JavaVm.Ref(Get(encodedMember, self)));
		public bool GetBooleanValue(string encodedMember, IJavaPeerable self) => (bool)Get(encodedMember, self);
		public int GetInt32Value(string encodedMember, IJavaPeerable self) => (int)Get(encodedMember, self);
		public long GetInt64Value(string encodedMember, IJavaPeerable self) => (long)Get(encodedMember, self);
		public double GetDoubleValue(string encodedMember, IJavaPeerable self) => (double)Get(encodedMember, self);
		public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) => Set(encodedMember, self, JavaVm.Deref(value.Handle));
		public void SetValue(string encodedMember, IJavaPeerable self, bool value) => Set(encodedMember, self, value);
		public void SetValue(string encodedMember, IJavaPeerable self, int value) => Set(encodedMember, self, value);
		public void SetValue(string encodedMember, IJavaPeerable self, long value) => Set(encodedMember, self, value);
		public void SetValue(string encodedMember, IJavaPeerable self, double value) => Set(encodedMember, self, value);
	}

	public sealed partial class JniStaticFields
	{
		readonly JniPeerMembers members;

		internal JniStaticFields(JniPeerMembers members) { this.members = members; }

		public JniObjectReference GetObjectValue(string encodedMember)
		{
			var (name, signature) = JavaVm.Split(encodedMember);
			return new JniObjectReference(JavaVm.Ref(JavaVm.GetStaticField(members.JniPeerType.Class, name, signature)));
		}
	}
}

namespace Android.Runtime
{
	public partial class XAPeerMembers : Java.Interop.JniPeerMembers
	{
		public XAPeerMembers(string jniPeerTypeName, System.Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
		{
		}
	}
}
