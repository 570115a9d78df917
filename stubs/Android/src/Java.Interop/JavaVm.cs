// Stand-in for the Java VM of the phone. Java objects live in a handle table; the Java classes
// of bound libraries are C# classes marked [JavaClass] in "*.Jar" assemblies (the classpath is
// the loaded assemblies plus the *.Jar.dll files beside the app). Managed peers that Java calls
// back (listeners, callbacks) are reached through their [Register] connectors, as on the phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Java.Interop
{
	/// <summary>Marks a C# class as the Java-side class of a bound library.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
	public sealed partial class JavaClassAttribute : Attribute
	{
		public JavaClassAttribute(string name) { Name = name; }
		public string Name { get; }
		public string[] Implements { get; set; } = Array.Empty<string>();
	}

	/// <summary>Marks a Java-side method, constructor (name "&lt;init&gt;"), field or property.</summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Property)]
	public sealed partial class JavaMemberAttribute : Attribute
	{
		public JavaMemberAttribute(string name, string signature) { Name = name; Signature = signature; }
		public string Name { get; }
		public string Signature { get; }
	}

	public sealed partial class JavaClass
	{
		internal JavaClass(string name, Type type) { Name = name; Type = type; }
		public string Name { get; }
		public Type Type { get; }
	}

	sealed class JavaMethodId
	{
		public JavaMethodId(string name, string signature) { Name = name; Signature = signature; }
		public string Name { get; }
		public string Signature { get; }
	}

	public static partial class JavaVm
	{
		static readonly object gate = new object();
		static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
		static readonly ConditionalWeakTable<object, StrongBox<IntPtr>> handles = new ConditionalWeakTable<object, StrongBox<IntPtr>>();
		static readonly ConditionalWeakTable<object, IJavaPeerable> peers = new ConditionalWeakTable<object, IJavaPeerable>();
		static readonly Dictionary<string, JavaClass> classes = new Dictionary<string, JavaClass>();
		static long next = 0x10000;
		static bool classPathLoaded;

		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		const BindingFlags AnyStatic = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

		/// <summary>A reference to the object. Strings and boxed values get a fresh local reference each time.</summary>
		public static IntPtr Ref(object value)
		{
			if (value == null)
				return IntPtr.Zero;
			lock (gate) {
				// Unlike JNI, only strings and boxed values get a new handle per call; any other
				// object always gets back its one handle, so equal handles mean the same object,
				// which JNI does not promise.
				if (value is string || value.GetType().IsValueType) {
					var fresh = new IntPtr(++next);
					objects[fresh] = value;
					return fresh;
				}
				if (!handles.TryGetValue(value, out var box)) {
					box = new StrongBox<IntPtr>(new IntPtr(++next));
					handles.Add(value, box);
				}
				// Object entries are never removed, Release included, so such a handle stays valid
				// for the life of the process; a JNI local reference lapses when the native frame
				// returns.
				objects[box.Value] = value;
				return box.Value;
			}
		}

		public static object Deref(IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate) {
				if (objects.TryGetValue(handle, out var value))
					return value;
			}
			throw new ArgumentException("JNI DETECTED ERROR: use of deleted or invalid reference " + handle);
		}

		/// <summary>Deletes a local reference to a string or boxed value; objects keep their one handle.</summary>
		public static void Release(IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return;
			lock (gate) {
				if (objects.TryGetValue(handle, out var value) && (value is string || value.GetType().IsValueType))
					objects.Remove(handle);
			}
		}

		internal static IJavaPeerable PeerOf(object target)
		{
			if (target is IJavaPeerable own && !IsJavaSide(target))
				return own;
			lock (gate)
				return peers.TryGetValue(target, out var peer) ? peer : null;
		}

		internal static void SetPeer(object target, IJavaPeerable peer)
		{
			if (target == null || ReferenceEquals(target, peer) || target is string || target.GetType().IsValueType)
				return;
			lock (gate) {
				peers.Remove(target);
				peers.Add(target, peer);
			}
		}

		static bool IsJavaSide(object target) => JavaNameOf(target.GetType()) != null;

		static string JavaNameOf(Type type)
		{
			for (var t = type; t != null; t = t.BaseType) {
				var attr = t.GetCustomAttribute<JavaClassAttribute>(false);
				if (attr != null)
					return attr.Name;
			}
			return null;
		}

		public static JavaClass FindClass(string name)
		{
			lock (gate) {
				if (classes.TryGetValue(name, out var known))
					return known;
			}
			var type = FindJavaType(name);
			if (type == null && !IsDeclaredInterface(name))
				throw new Java.Lang.NoClassDefFoundError(name);
			var cls = new JavaClass(name, type);
			lock (gate)
				classes[name] = cls;
			return cls;
		}

		static IEnumerable<Type> JavaTypes()
		{
			LoadClassPath();
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies()) {
				if (asm.IsDynamic || !asm.GetName().Name.EndsWith(".Jar", StringComparison.Ordinal))
					continue;
				foreach (var t in asm.GetTypes())
					if (t.GetCustomAttribute<JavaClassAttribute>(false) != null)
						yield return t;
			}
		}

		static Type FindJavaType(string name) =>
			JavaTypes().FirstOrDefault(t => t.GetCustomAttribute<JavaClassAttribute>(false).Name == name);

		static bool IsDeclaredInterface(string name) =>
			JavaTypes().Any(t => t.GetCustomAttribute<JavaClassAttribute>(false).Implements.Contains(name));

		static void LoadClassPath()
		{
			lock (gate) {
				if (classPathLoaded)
					return;
				classPathLoaded = true;
			}
			var loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name));
			foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.Jar.dll")) {
				var name = Path.GetFileNameWithoutExtension(file);
				if (!loaded.Contains(name))
					Assembly.Load(new AssemblyName(name));
			}
		}

		public static JavaClass ClassOf(object target)
		{
			if (target is string)
				return new JavaClass("java/lang/String", typeof(string));
			var javaName = JavaNameOf(target.GetType());
			if (javaName != null)
				return FindClass(javaName);
			// A managed type with no [Register] name is reported as java/lang/Object; on a device
			// its class would be the generated Android callable wrapper.
			var register = RegisteredNames(target.GetType()).FirstOrDefault() ?? "java/lang/Object";
			return new JavaClass(register, target.GetType());
		}

		static IEnumerable<string> RegisteredNames(Type type)
		{
			for (var t = type; t != null; t = t.BaseType) {
				var attr = t.GetCustomAttribute<RegisterAttribute>(false);
				if (attr != null)
					yield return attr.Name;
			}
			foreach (var i in type.GetInterfaces()) {
				var attr = i.GetCustomAttribute<RegisterAttribute>(false);
				if (attr != null)
					yield return attr.Name;
			}
		}

		public static bool IsInstanceOf(object target, JavaClass cls)
		{
			// A null target gives false here; JNI's IsInstanceOf answers true for null, which can
			// be cast to any class.
			if (target == null)
				return false;
			if (cls.Type != null && cls.Type.IsInstanceOfType(target))
				return true;
			for (var t = target.GetType(); t != null; t = t.BaseType) {
				var attr = t.GetCustomAttribute<JavaClassAttribute>(false);
				if (attr != null && (attr.Name == cls.Name || attr.Implements.Contains(cls.Name)))
					return true;
			}
			return RegisteredNames(target.GetType()).Contains(cls.Name);
		}

		// ---- members ----

		internal static (string name, string signature) Split(string encodedMember)
		{
			var dot = encodedMember.IndexOf('.');
			return (encodedMember.Substring(0, dot), encodedMember.Substring(dot + 1));
		}

		internal static List<string> ParameterTypes(string signature)
		{
			var list = new List<string>();
			var i = signature.IndexOf('(') + 1;
			while (signature[i] != ')') {
				var start = i;
				while (signature[i] == '[')
					i++;
				if (signature[i] == 'L')
					i = signature.IndexOf(';', i);
				i++;
				list.Add(signature.Substring(start, i - start));
			}
			return list;
		}

		internal static string ReturnType(string signature) => signature.Substring(signature.IndexOf(')') + 1);

		internal static unsafe object[] ReadArguments(string signature, JniArgumentValue* args)
		{
			var types = ParameterTypes(signature);
			var values = new object[types.Count];
			for (var i = 0; i < types.Count; i++)
				values[i] = args[i].Read(types[i][0]);
			return values;
		}

		/// <summary>Calls a Java method on a Java-side object or a managed peer.</summary>
		public static object Call(object target, string name, string signature, params object[] args)
		{
			if (target == null)
				throw new Java.Lang.NullPointerException($"Attempt to invoke method '{name}' on a null object reference");
			if (target is IJavaPeerable peer && !IsJavaSide(target))
				return CallManaged(peer, name, signature, args);
			var method = FindMember<MethodInfo>(target.GetType().GetMethods(AnyInstance), name, signature)
				?? throw new Java.Lang.NoSuchMethodError(name + signature);
			return InvokeJava(method, target, args);
		}

		public static object CallStatic(JavaClass cls, string name, string signature, params object[] args)
		{
			var method = FindMember<MethodInfo>(cls.Type?.GetMethods(AnyStatic), name, signature)
				?? throw new Java.Lang.NoSuchMethodError(name + signature);
			return InvokeJava(method, null, args);
		}

		public static object NewObject(JavaClass cls, string signature, object[] args)
		{
			if (cls.Type == null || cls.Type.IsAbstract)
				throw new Java.Lang.InstantiationException(cls.Name);
			var ctors = cls.Type.GetConstructors(AnyInstance);
			var ctor = FindMember<ConstructorInfo>(ctors, "<init>", signature)
				?? (signature == "()V" ? ctors.FirstOrDefault(c => c.GetParameters().Length == 0) : null)
				?? throw new Java.Lang.NoSuchMethodError("<init>" + signature);
			return ctor.Invoke(Convert(ctor.GetParameters(), args));
		}

		public static object GetField(object target, string name, string signature) =>
			FieldOf(target?.GetType(), name, signature, AnyInstance).get(target);

		public static void SetField(object target, string name, string signature, object value) =>
			FieldOf(target?.GetType(), name, signature, AnyInstance).set(target, value);

		public static object GetStaticField(JavaClass cls, string name, string signature) =>
			FieldOf(cls.Type, name, signature, AnyStatic).get(null);

		static (Func<object, object> get, Action<object, object> set) FieldOf(Type type, string name, string signature, BindingFlags flags)
		{
			if (type == null)
				throw new Java.Lang.NullPointerException($"Attempt to read field '{name}' on a null object reference");
			var members = type.GetFields(flags).Cast<MemberInfo>().Concat(type.GetProperties(flags));
			var member = members.FirstOrDefault(m => m.GetCustomAttribute<JavaMemberAttribute>() is { } a && a.Name == name && a.Signature == signature)
				?? throw new Java.Lang.NoSuchFieldError(name + " " + signature);
			if (member is FieldInfo f)
				return (f.GetValue, (o, v) => f.SetValue(o, ConvertOne(v, f.FieldType)));
			var p = (PropertyInfo)member;
			return (p.GetValue, (o, v) => p.SetValue(o, ConvertOne(v, p.PropertyType)));
		}

		static T FindMember<T>(IEnumerable<T> members, string name, string signature) where T : MemberInfo =>
			members?.FirstOrDefault(m => m.GetCustomAttribute<JavaMemberAttribute>() is { } a && a.Name == name && a.Signature == signature);

		static object InvokeJava(MethodInfo method, object target, object[] args)
		{
			try {
				return method.Invoke(target, Convert(method.GetParameters(), args));
			} catch (TargetInvocationException e) when (e.InnerException != null) {
				throw e.InnerException;
			}
		}

		static object[] Convert(ParameterInfo[] parameters, object[] args)
		{
			var values = new object[parameters.Length];
			for (var i = 0; i < parameters.Length; i++)
				values[i] = ConvertOne(i < args.Length ? args[i] : null, parameters[i].ParameterType);
			return values;
		}

		static object ConvertOne(object value, Type type)
		{
			// Arguments are converted to the parameter type (numbers through ChangeType, peers
			// through their handle); JNI passes each value as given and converts nothing.
			if (value == null || type.IsInstanceOfType(value))
				return value;
			if (value is IConvertible && (type.IsPrimitive || type == typeof(string)))
				return System.Convert.ChangeType(value, type);
			if (value is Java.Lang.Object peer && peer.Handle != IntPtr.Zero)
				return ConvertOne(Deref(peer.Handle), type);
			var ownPeer = PeerOf(value);
			if (ownPeer != null && type.IsInstanceOfType(ownPeer))
				return ownPeer;
			throw new Java.Lang.ClassCastException($"{value.GetType().FullName} cannot be cast to {type.FullName}");
		}

		/// <summary>Java calling into a managed peer: the [Register] connector hands over the native callback.</summary>
		static object CallManaged(IJavaPeerable peer, string name, string signature, object[] args)
		{
			var types = new[] { peer.GetType() }.Concat(Ancestors(peer.GetType())).Concat(peer.GetType().GetInterfaces());
			foreach (var type in types) {
				foreach (var method in type.GetMethods(AnyInstance | BindingFlags.DeclaredOnly)) {
					var register = method.GetCustomAttribute<RegisterAttribute>(false);
					if (register == null || register.Name != name || register.Signature != signature)
						continue;
					var callback = Connector(type, register.Connector);
					if (callback == null) {
						var target = type.IsInterface ? peer.GetType().GetInterfaceMap(type).TargetMethods
							[Array.IndexOf(peer.GetType().GetInterfaceMap(type).InterfaceMethods, method)] : method;
						return InvokeJava(target, peer, args);
					}
					var paramTypes = ParameterTypes(signature);
					var native = new object[args.Length + 2];
					native[0] = IntPtr.Zero;
					native[1] = peer.PeerReference.Handle;
					for (var i = 0; i < args.Length; i++)
						native[i + 2] = paramTypes[i][0] == 'L' || paramTypes[i][0] == '[' ? Ref(args[i]) : args[i];
					object result;
					try {
						result = callback.DynamicInvoke(native);
					} catch (TargetInvocationException e) when (e.InnerException != null) {
						throw e.InnerException;
					}
					var ret = ReturnType(signature);
					if (ret[0] == 'L' || ret[0] == '[') {
						var handle = (IntPtr)result;
						var value = Deref(handle);
						Release(handle);
						return value;
					}
					return ret == "V" ? null : result;
				}
			}
			throw new Java.Lang.AbstractMethodError(peer.GetType().FullName + "." + name + signature);
		}

		static IEnumerable<Type> Ancestors(Type type)
		{
			for (var t = type.BaseType; t != null; t = t.BaseType)
				yield return t;
		}

		static Delegate Connector(Type declaring, string connector)
		{
			if (string.IsNullOrEmpty(connector))
				return null;
			var parts = connector.Split(new[] { ':' }, 2);
			var handlerType = parts.Length > 1 ? Type.GetType(parts[1], false) ?? FindType(parts[1]) : declaring;
			var getter = handlerType?.GetMethod(parts[0], AnyStatic, null, Type.EmptyTypes, null);
			return getter?.Invoke(null, null) as Delegate;
		}

		static Type FindType(string qualified)
		{
			var typeName = qualified.Split(',')[0].Trim();
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName, false)).FirstOrDefault(t => t != null);
		}

		// ---- peers ----

		/// <summary>The managed peer of a Java object, made through its (IntPtr, JniHandleOwnership) constructor.</summary>
		internal static object GetPeer(IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			var target = Deref(handle);
			if (target == null)
				return null;
			if (type.IsInstanceOfType(target))
				return target;
			var existing = PeerOf(target);
			if (existing != null && type.IsInstanceOfType(existing))
				return existing;
			var peerType = type;
			if (type.IsInterface || type.IsAbstract)
				peerType = type.Assembly.GetType(type.FullName + "Invoker", false)
					?? throw new Java.Lang.ClassCastException($"{ClassOf(target).Name} cannot be cast to {type.FullName}");
			var own = target is string || target.GetType().IsValueType ? Ref(target) : handle;
			try {
				return Activator.CreateInstance(peerType, AnyInstance, null, new object[] { own, transfer }, null);
			} catch (TargetInvocationException e) when (e.InnerException != null) {
				throw e.InnerException;
			}
		}
	}
}
