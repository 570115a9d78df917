// Stand-in for the renderer base classes of Xamarin.Forms.Platform.Android: a renderer is a
// view group that follows its Forms element (element changes, property changes, effects). No
// pixels: the native control keeps what is set on it.
using System;
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

namespace Xamarin.Forms
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed partial class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
		public ExportRendererAttribute(Type handler, Type target, Type[] supportedVisuals) : base(handler, target, supportedVisuals) { }
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public partial class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs(TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public partial class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
	{
		public VisualElementChangedEventArgs(VisualElement oldElement, VisualElement newElement) : base(oldElement, newElement) { }
	}

	public interface IVisualElementRenderer : IRegisterable, IDisposable
	{
		VisualElement Element { get; }
		AView View { get; }
		event EventHandler<VisualElementChangedEventArgs> ElementChanged;
		event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;
		SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint);
		void SetElement(VisualElement element);
		void UpdateLayout();
	}

	public abstract partial class VisualElementRenderer<TElement> : FormsViewGroup, IVisualElementRenderer, IEffectControlProvider
		where TElement : VisualElement
	{
		protected VisualElementRenderer(Context context) : base(context) { }
		protected VisualElementRenderer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		VisualElementPackager packager;

		/// <summary>Whether child elements get renderers made for them automatically.</summary>
		protected bool AutoPackage { get; set; } = true;

		/// <summary>A page appears when its view is attached to the window, and disappears when detached.</summary>
		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			if (Element is Page page)
				page.SendAppearing();
		}

		protected override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();
			if (Element is Page page)
				page.SendDisappearing();
		}

		public TElement Element { get; private set; }
		VisualElement IVisualElementRenderer.Element => Element;
		public AView View => this;

		public event EventHandler<VisualElementChangedEventArgs> ElementChanged;
		public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

		/// <summary>
		/// Reports the last measured size without measuring against the constraints, unlike
		/// Xamarin.Forms, which measures the view first.
		/// </summary>
		public virtual SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint) =>
			new SizeRequest(new Size(MeasuredWidth, MeasuredHeight));

		public void SetElement(TElement element)
		{
			var oldElement = Element;
			if (oldElement != null) {
				oldElement.PropertyChanged -= SendPropertyChanged;
				oldElement.FocusChangeRequested -= SendFocusChangeRequested;
			}
			Element = element;
			if (element != null) {
				element.PropertyChanged += SendPropertyChanged;
				element.FocusChangeRequested += SendFocusChangeRequested;
			}
			OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
			packager?.Dispose();
			packager = AutoPackage && element != null ? new VisualElementPackager(this, element) : null;
			if (element != null)
				element.EffectControlProvider = this;
			ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(oldElement, element));
		}

		void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

		void SendPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnElementPropertyChanged(sender, e);
			ElementPropertyChanged?.Invoke(this, e);
		}

		void SendFocusChangeRequested(object sender, VisualElement.FocusRequestArgs e) => OnFocusChangeRequested(sender, e);

		/// <summary>The element asked for focus (Focus/Unfocus): the native view takes or drops it.</summary>
		protected virtual void OnFocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
		{
			if (e.Focus)
				e.Result = RequestFocus();
			else {
				ClearFocus();
				e.Result = true;
			}
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }
		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }

		void IEffectControlProvider.RegisterEffect(Effect effect)
		{
			if (effect is PlatformEffect platformEffect)
				OnRegisterEffect(platformEffect);
		}

		protected virtual void OnRegisterEffect(PlatformEffect effect)
		{
			effect.SetContainer(this);
			effect.SetControl(this);
		}

		/// <summary>
		/// Does nothing in this stub; in Xamarin.Forms it lays the native view out to the element's
		/// bounds.
		/// </summary>
		public void UpdateLayout() { }

		protected override void Dispose(bool disposing)
		{
			if (disposing && Element != null) {
				packager?.Dispose();
				packager = null;
				Element.PropertyChanged -= SendPropertyChanged;
				if (Platform.GetRenderer(Element) == this)
					Platform.SetRenderer(Element, null);
			}
			base.Dispose(disposing);
		}
	}

	public abstract partial class ViewRenderer : ViewRenderer<View, AView>
	{
		protected ViewRenderer(Context context) : base(context) { }
	}

	public abstract partial class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>
		where TView : View where TNativeView : AView
	{
		protected ViewRenderer(Context context) : base(context) { }
		[Obsolete("This constructor is obsolete as of version 2.5. Please use ViewRenderer(Context) instead.")]
		protected ViewRenderer() : base(Forms.Context) { }
		protected ViewRenderer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public TNativeView Control { get; private set; }

		protected virtual TNativeView CreateNativeControl() => default;

		protected void SetNativeControl(TNativeView control)
		{
			if (Control != null)
				RemoveView(Control);
			Control = control;
			if (control != null) {
				AddView(control);
				// The native view's focus is the element's: it raises the element's Focused and Unfocused.
				control.FocusChange += (s, a) => ((IElementController)Element)?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, a.HasFocus);
			}
		}

		protected override void OnRegisterEffect(PlatformEffect effect)
		{
			effect.SetContainer(this);
			effect.SetControl(Control ?? (AView)this);
		}

		protected override void OnFocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
		{
			var view = Control ?? (AView)this;
			if (e.Focus)
				e.Result = view.RequestFocus();
			else {
				view.ClearFocus();
				e.Result = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Control?.Dispose();
			base.Dispose(disposing);
		}
	}

	public abstract partial class PlatformEffect : PlatformEffect<ViewGroup, AView>
	{
	}
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
	public abstract partial class ViewRenderer<TView, TNativeView> : Xamarin.Forms.Platform.Android.ViewRenderer<TView, TNativeView>
		where TView : View where TNativeView : AView
	{
		protected ViewRenderer(Context context) : base(context) { }
		[Obsolete("This constructor is obsolete as of version 2.5. Please use ViewRenderer(Context) instead.")]
		protected ViewRenderer() : base(Forms.Context) { }
	}
}

namespace Xamarin.Forms.Platform.Android
{
	/// <summary>Stand-in for FormsViewGroup: the view group that renderers derive from.</summary>
	public partial class FormsViewGroup : ViewGroup
	{
		public FormsViewGroup(Context context) : base(context) { }
		protected FormsViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
