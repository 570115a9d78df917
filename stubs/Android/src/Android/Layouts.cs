// Stand-in for Android's layout resources: a layout that the app holds as a resource
// (Resources/layout/<name>.xml, embedded as layout/<name>.xml) is built from it when inflated: its
// views made by their class names (a framework view by its short name) and nested as it nests them,
// each with the id that its @+id/ name has in the app's Resource.Id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;

namespace Android.Views
{
	public sealed partial class InflatedLayout
	{
		static readonly XNamespace AndroidNamespace = "http://schemas.android.com/apk/res/android";
		static readonly Dictionary<int, (Type Resource, string Name)> named = new Dictionary<int, (Type, string)>();

		/// <summary>Makes the layout's views from its resource, when the app holds one; this view stands for its root.</summary>
		internal void Build()
		{
			var (resource, name) = Named(LayoutResource);
			using var stream = resource?.Assembly.GetManifestResourceStream($"layout/{name}.xml");
			if (stream == null)
				return;
			foreach (var element in XElement.Load(stream).Elements())
				AddView(Make(element, resource));
		}

		View Make(XElement element, Type resource)
		{
			var type = ViewType(element.Name.LocalName);
			var view = (View)(type.GetConstructor(new[] { typeof(Context) }) != null
				? Activator.CreateInstance(type, Context)
				: Activator.CreateInstance(type, true));
			var id = ((string)element.Attribute(AndroidNamespace + "id"))?.Split('/').Last();
			if (id != null && resource.GetNestedType("Id")?.GetField(id)?.GetRawConstantValue() is int value)
				view.Id = value;
			foreach (var child in element.Elements())
				((ViewGroup)view).AddView(Make(child, resource));
			return view;
		}

		/// <summary>The view class a layout names: a framework view by its short name, any other by its full (Java or .NET) name.</summary>
		static Type ViewType(string name)
		{
			var names = name.Contains('.') ? new[] { name } : new[] { "Android.Widget." + name, "Android.Views." + name };
			return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
				.SelectMany(a => names.Select(n => a.GetType(n, false, true)))
				.FirstOrDefault(t => t != null) ?? throw new InvalidOperationException("No view class " + name);
		}

		/// <summary>The app's Resource class whose Layout holds the id, and the layout's name there (none for a layout the app holds no file of).</summary>
		static (Type Resource, string Name) Named(int layout)
		{
			lock (named) {
				if (!named.TryGetValue(layout, out var found))
					named[layout] = found = (
						from assembly in AppDomain.CurrentDomain.GetAssemblies()
						where !assembly.IsDynamic && assembly.GetManifestResourceNames().Any(n => n.StartsWith("layout/", StringComparison.Ordinal))
						from type in assembly.GetTypes()
						where type.Name == "Layout" && type.DeclaringType?.Name == "Resource"
						from field in type.GetFields(BindingFlags.Public | BindingFlags.Static)
						where field.IsLiteral && field.GetRawConstantValue() is int id && id == layout
						select (type.DeclaringType, field.Name)).FirstOrDefault();
				return found;
			}
		}
	}
}
