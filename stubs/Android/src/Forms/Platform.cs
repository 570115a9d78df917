// Stand-in for Xamarin.Forms.Platform.Android.Platform: which renderer belongs to which element,
// and making renderers from the registered [ExportRenderer]s.
using System.Runtime.CompilerServices;
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
	public static class Platform
	{
		static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();

		public static IVisualElementRenderer GetRenderer(VisualElement bindable) =>
			bindable != null && renderers.TryGetValue(bindable, out var renderer) ? renderer : null;

		public static void SetRenderer(VisualElement bindable, IVisualElementRenderer value)
		{
			renderers.Remove(bindable);
			if (value != null)
				renderers.Add(bindable, value);
		}

		public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
		{
			var renderer = Internals.Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context)
				?? new DefaultRenderer(context);
			renderer.SetElement(element);
			return renderer;
		}
	}

	/// <summary>The renderer of an element that no [ExportRenderer] names.</summary>
	public class DefaultRenderer : VisualElementRenderer<VisualElement>
	{
		public DefaultRenderer(Context context) : base(context) { }
	}
}
