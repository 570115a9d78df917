// Stand-in for Xamarin.Forms.Platform.Android.Platform: which renderer belongs to which element,
// and making renderers from the registered [ExportRenderer]s.
using System.Runtime.CompilerServices;
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
	public static partial class Platform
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

		/// <summary>Disposes the renderers of a native view tree and forgets them.</summary>
		public static void ClearRenderer(global::Android.Views.View renderedView)
		{
			if (renderedView is IVisualElementRenderer renderer) {
				var element = renderer.Element;
				if (element != null && GetRenderer(element) == renderer)
					SetRenderer(element, null);
				renderer.Dispose();
			}
		}

		public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
		{
			element.Platform = FormsPlatform.Instance;
			element.IsPlatformEnabled = true;
			var renderer = Internals.Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context)
				?? new DefaultRenderer(context);
			renderer.SetElement(element);
			if (element.EffectControlProvider == null)
				element.EffectControlProvider = renderer as IEffectControlProvider ?? new ViewEffectControlProvider(renderer);
			return renderer;
		}
	}

	/// <summary>The platform of the elements shown: it enables them (dialogs, layout) and measures their native views.</summary>
	sealed class FormsPlatform : Internals.IPlatform
	{
		public static FormsPlatform Instance { get; } = new FormsPlatform();

		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
			Device.PlatformServices.GetNativeSize(view, widthConstraint, heightConstraint);
	}

	/// <summary>Attaches platform effects to a renderer that is itself the native view (a fast renderer).</summary>
	sealed class ViewEffectControlProvider : IEffectControlProvider
	{
		readonly IVisualElementRenderer renderer;

		public ViewEffectControlProvider(IVisualElementRenderer renderer) { this.renderer = renderer; }

		public void RegisterEffect(Effect effect)
		{
			if (effect is PlatformEffect platformEffect) {
				platformEffect.SetContainer(renderer.View as global::Android.Views.ViewGroup ?? renderer.View.Parent as global::Android.Views.ViewGroup);
				platformEffect.SetControl(renderer.View);
			}
		}
	}

	public static class VisualElementExtensions
	{
		public static IVisualElementRenderer GetRenderer(this VisualElement self) => Platform.GetRenderer(self);
	}

	/// <summary>Keeps a renderer's native background in step with its element's background colour.</summary>
	public static class BackgroundManager
	{
		public static void Init(IVisualElementRenderer renderer)
		{
			renderer.ElementPropertyChanged += OnPropertyChanged;
			Update(renderer);
		}

		public static void Dispose(IVisualElementRenderer renderer) => renderer.ElementPropertyChanged -= OnPropertyChanged;

		static void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
				Update((IVisualElementRenderer)sender);
		}

		static void Update(IVisualElementRenderer renderer)
		{
			var color = renderer.Element?.BackgroundColor ?? Color.Default;
			if (!color.IsDefault)
				renderer.View?.SetBackgroundColor(color.ToAndroid());
		}
	}

	/// <summary>The image part of renderers: nothing is held here for an element once it is disposed.</summary>
	public static class ImageElementManager
	{
		public static void Init(IVisualElementRenderer renderer) { }
		public static void Dispose(IVisualElementRenderer renderer) { }
	}

	/// <summary>The renderer of an element that no [ExportRenderer] names.</summary>
	public partial class DefaultRenderer : VisualElementRenderer<VisualElement>
	{
		public DefaultRenderer(Context context) : base(context) { }
	}
}
