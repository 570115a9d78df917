// Stand-in for the stock renderers of Xamarin.Forms.Platform.Android that the app's renderers
// derive from (entry, editor, label, picker, check box, image, image button, web view, scroll
// view, collection view, page) and their helpers. No pixels: each keeps its native control in
// step with its element's properties.
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AView = Android.Views.View;
using AWebView = Android.Webkit.WebView;

namespace Xamarin.Forms.Platform.Android
{
	/// <summary>The element of a renderer that is itself the native view: set, watched, and reported to listeners.</summary>
	sealed class ElementHolder<TElement> where TElement : VisualElement
	{
		readonly IVisualElementRenderer owner;
		readonly Action<ElementChangedEventArgs<TElement>> changed;
		readonly Action<object, PropertyChangedEventArgs> propertyChanged;

		public ElementHolder(IVisualElementRenderer owner, Action<ElementChangedEventArgs<TElement>> changed, Action<object, PropertyChangedEventArgs> propertyChanged)
		{
			this.owner = owner;
			this.changed = changed;
			this.propertyChanged = propertyChanged;
		}

		public TElement Element { get; private set; }
		public event EventHandler<VisualElementChangedEventArgs> ElementChanged;
		public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

		public void Set(VisualElement element)
		{
			var old = Element;
			if (old != null)
				old.PropertyChanged -= OnPropertyChanged;
			Element = (TElement)element;
			if (Element != null)
				Element.PropertyChanged += OnPropertyChanged;
			changed?.Invoke(new ElementChangedEventArgs<TElement>(old, Element));
			ElementChanged?.Invoke(owner, new VisualElementChangedEventArgs(old, Element));
		}

		void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			propertyChanged?.Invoke(sender, e);
			ElementPropertyChanged?.Invoke(owner, e);
		}
	}

	/// <summary>A renderer that is itself the native view and keeps its element in an <see cref="ElementHolder{TElement}"/>: the rest of IVisualElementRenderer, the same for all of them.</summary>
	interface IElementHolderRenderer<TElement> : IVisualElementRenderer where TElement : VisualElement
	{
		ElementHolder<TElement> Holder { get; }
		VisualElement IVisualElementRenderer.Element => Holder.Element;
		AView IVisualElementRenderer.View => (AView)this;
		event EventHandler<VisualElementChangedEventArgs> IVisualElementRenderer.ElementChanged { add => Holder.ElementChanged += value; remove => Holder.ElementChanged -= value; }
		event EventHandler<PropertyChangedEventArgs> IVisualElementRenderer.ElementPropertyChanged { add => Holder.ElementPropertyChanged += value; remove => Holder.ElementPropertyChanged -= value; }
		/// <summary>
		/// The view is not measured against the constraints: the size last measured is returned as
		/// is, where the real fast renderers measure first.
		/// </summary>
		SizeRequest IVisualElementRenderer.GetDesiredSize(int widthConstraint, int heightConstraint) => new SizeRequest(new Size(View.MeasuredWidth, View.MeasuredHeight));
		void IVisualElementRenderer.UpdateLayout() { }
		void IVisualElementRenderer.SetElement(VisualElement element) => Holder.Set(element);
	}

	public partial class FormsEditText : EditText
	{
		public FormsEditText(Context context) : base(context) { }
		protected FormsEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public partial class FormsTextView : TextView
	{
		public FormsTextView(Context context) : base(context) { }
	}

	/// <summary>What the entry, editor and picker renderers share: the native control is made for the first element
	/// and set from the whole element on every element or property change.</summary>
	public abstract partial class UpdatingViewRenderer<TView, TNativeView> : ViewRenderer<TView, TNativeView>
		where TView : View where TNativeView : AView
	{
		private protected UpdatingViewRenderer(Context context) : base(context) { }

		protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement == null)
				return;
			if (Control == null) {
				SetNativeControl(CreateNativeControl());
				OnNativeControlSet();
			}
			Update();
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (Control != null && Element != null)
				Update();
		}

		private protected virtual void OnNativeControlSet() { }
		private protected abstract void Update();
	}

	public abstract partial class EntryRendererBase<TControl> : UpdatingViewRenderer<Entry, TControl> where TControl : AView
	{
		protected EntryRendererBase(Context context) : base(context) { }
		protected abstract EditText EditText { get; }

		private protected override void OnNativeControlSet()
		{
			EditText.TextChanged += (s, a) => {
				// An empty native text is what an element with no text shows, as on Android.
				if (Element != null && (Element.Text ?? "") != EditText.Text)
					((IElementController)Element).SetValueFromRenderer(Entry.TextProperty, EditText.Text);
			};
			EditText.EditorAction += (s, a) => ((IEntryController)Element)?.SendCompleted();
		}

		/// <summary>
		/// Only text, placeholder and enabled state reach the native control; the real entry
		/// renderer also maps colors, font, keyboard, return type, maximum length and more.
		/// </summary>
		private protected override void Update()
		{
			if ((EditText.Text ?? "") != (Element.Text ?? ""))
				EditText.Text = Element.Text ?? "";
			EditText.Hint = Element.Placeholder;
			EditText.Enabled = Element.IsEnabled;
		}
	}

	public partial class EntryRenderer : EntryRendererBase<FormsEditText>
	{
		public EntryRenderer(Context context) : base(context) { }
		[Obsolete("This constructor is obsolete as of version 2.5. Please use EntryRenderer(Context) instead.")]
		public EntryRenderer() : base(Forms.Context) { }
		protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);
		protected override EditText EditText => Control;
	}

	public partial class EditorRenderer : UpdatingViewRenderer<Editor, FormsEditText>
	{
		public EditorRenderer(Context context) : base(context) { }
		protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);
		protected EditText EditText => Control;

		private protected override void OnNativeControlSet()
		{
			Control.TextChanged += (s, a) => {
				if (Element != null && Element.Text != Control.Text)
					((IElementController)Element).SetValueFromRenderer(Editor.TextProperty, Control.Text);
			};
		}

		private protected override void Update()
		{
			if ((Control.Text ?? "") != (Element.Text ?? ""))
				Control.Text = Element.Text ?? "";
			Control.Hint = Element.Placeholder;
		}
	}

	public partial class LabelRenderer : ViewRenderer<Label, TextView>
	{
		public LabelRenderer(Context context) : base(context) { }
		protected override TextView CreateNativeControl() => new FormsTextView(Context);

		protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl(CreateNativeControl());
			// Formatted text is flattened to its plain string, so span colors and fonts are lost;
			// the real renderer builds a styled spannable from the spans.
			Control.Text = Element.FormattedText?.ToString() ?? Element.Text ?? "";
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (Control != null && Element != null && (e.PropertyName == Label.TextProperty.PropertyName || e.PropertyName == Label.FormattedTextProperty.PropertyName))
				Control.Text = Element.FormattedText?.ToString() ?? Element.Text ?? "";
		}
	}

	public partial class PickerRenderer : UpdatingViewRenderer<Picker, EditText>
	{
		public PickerRenderer(Context context) : base(context) { }
		/// <summary>
		/// The text box opens no list on tap here; the real picker renderer shows a selection
		/// dialog when it is clicked.
		/// </summary>
		protected override EditText CreateNativeControl() => new FormsEditText(Context);

		private protected override void Update()
		{
			Control.Hint = Element.Title;
			var index = Element.SelectedIndex;
			Control.Text = index >= 0 && index < Element.Items.Count ? Element.Items[index] : "";
		}
	}

	public partial class CheckBoxRendererBase : AppCompatCheckBoxBase, IElementHolderRenderer<CheckBox>
	{
		public CheckBoxRendererBase(Context context) : base(context)
		{
			holder = new ElementHolder<CheckBox>(this, e => {
				Checked = e.NewElement?.IsChecked ?? false;
				OnElementChanged(e);
			}, OnPropertyChanged);
			CheckedChange += (s, e) => {
				if (Element != null && Element.IsChecked != e.IsChecked)
					Element.IsChecked = e.IsChecked;
			};
		}

		readonly ElementHolder<CheckBox> holder;
		ElementHolder<CheckBox> IElementHolderRenderer<CheckBox>.Holder => holder;
		public CheckBox Element => holder.Element;

		void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == CheckBox.IsCheckedProperty.PropertyName)
				Checked = Element.IsChecked;
			OnElementPropertyChanged(sender, e);
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<CheckBox> e) { }
		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
	}

	public partial class CheckBoxRenderer : CheckBoxRendererBase
	{
		public CheckBoxRenderer(Context context) : base(context) { }
	}

	public partial class AppCompatCheckBoxBase : AndroidX.AppCompat.Widget.AppCompatCheckBox
	{
		public AppCompatCheckBoxBase(Context context) : base(context) { }
	}

	public interface IImageViewHandler : IRegisterable
	{
		Task LoadImageAsync(ImageSource imagesource, ImageView imageView, CancellationToken cancellationToken = default);
	}

	public interface IImageSourceHandler : IRegisterable
	{
		Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default);
	}

	public partial class ImageButtonRenderer : AndroidX.AppCompat.Widget.AppCompatImageButton, IElementHolderRenderer<ImageButton>
	{
		public ImageButtonRenderer(Context context) : base(context)
		{
			// No callbacks are passed, so the image source is never loaded into the button, unlike
			// the real renderer.
			holder = new ElementHolder<ImageButton>(this, null, null);
			Click += (s, a) => ((IButtonController)Element)?.SendClicked();
		}

		readonly ElementHolder<ImageButton> holder;
		ElementHolder<ImageButton> IElementHolderRenderer<ImageButton>.Holder => holder;
		public ImageButton Element => holder.Element;
	}

	public partial class WebViewRenderer : ViewRenderer<WebView, AWebView>
	{
		public WebViewRenderer(Context context) : base(context) { }

		protected IWebViewController ElementController => Element;

		public void LoadUrl(string url) => Control?.LoadUrl(url);
		public void LoadHtml(string html, string baseUrl) => Control?.LoadDataWithBaseURL(baseUrl, html, "text/html", "UTF-8", null);

		protected override AWebView CreateNativeControl() => new AWebView(Context);
		protected virtual WebViewClient GetWebViewClient() => new FormsWebViewClient(this);
		protected virtual FormsWebChromeClient GetFormsWebChromeClient() => new FormsWebChromeClient();

		protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement == null)
				return;
			// JavaScript and DOM storage are left at the WebView defaults; the real renderer turns
			// both on.
			if (Control == null) {
				var webView = CreateNativeControl();
				webView.SetWebViewClient(GetWebViewClient());
				webView.SetWebChromeClient(GetFormsWebChromeClient());
				SetNativeControl(webView);
			}
			Load();
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName == WebView.SourceProperty.PropertyName)
				Load();
		}

		void Load()
		{
			switch (Element?.Source) {
			case UrlWebViewSource url when url.Url != null:
				Control.LoadUrl(url.Url);
				break;
			case HtmlWebViewSource html:
				Control.LoadDataWithBaseURL(html.BaseUrl, html.Html, "text/html", "UTF-8", null);
				break;
			}
		}

		internal void Navigated(string url, WebNavigationResult result)
		{
			if (Element == null)
				return;
			ElementController.CanGoBack = Control.CanGoBack();
			ElementController.CanGoForward = Control.CanGoForward();
			ElementController.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, Element.Source, url, result));
		}

		internal void Navigating(string url)
		{
			if (Element == null)
				return;
			ElementController.SendNavigating(new WebNavigatingEventArgs(WebNavigationEvent.NewPage, Element.Source, url));
		}
	}

	public partial class FormsWebChromeClient : WebChromeClient { }

	public partial class FormsWebViewClient : WebViewClient
	{
		readonly WebViewRenderer renderer;

		public FormsWebViewClient(WebViewRenderer renderer) { this.renderer = renderer; }
		protected FormsWebViewClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		/// <summary>
		/// Navigating is reported, but a handler that sets Cancel cannot stop the load; the real
		/// client cancels the navigation.
		/// </summary>
		public override void OnPageStarted(AWebView view, string url, Bitmap favicon) => renderer?.Navigating(url);
		public override void OnPageFinished(AWebView view, string url) => renderer?.Navigated(url, WebNavigationResult.Success);
		/// <summary>
		/// Every failed request counts, subresources included, and is reported at once; the real
		/// client marks failure only for the page's own URL and reports it when the page finishes.
		/// </summary>
		public override void OnReceivedError(AWebView view, IWebResourceRequest request, WebResourceError error) => renderer?.Navigated(request?.Url?.ToString(), WebNavigationResult.Failure);
		public virtual void OnReceivedError(AWebView view, ClientError errorCode, string description, string failingUrl) => renderer?.Navigated(failingUrl, WebNavigationResult.Failure);
		public virtual void DoUpdateVisitedHistory(AWebView view, string url, bool isReload) { }
	}

	public partial class ScrollViewRenderer : AndroidX.Core.Widget.NestedScrollView, IElementHolderRenderer<VisualElement>
	{
		VisualElementPackager packager;

		public ScrollViewRenderer(Context context) : base(context)
		{
			// Only the content is packaged; scroll requests and the Scrolled event are not wired,
			// as they are in the real renderer.
			holder = new ElementHolder<VisualElement>(this, e => {
				OnElementChanged(new VisualElementChangedEventArgs(e.OldElement, e.NewElement));
				packager?.Dispose();
				packager = e.NewElement == null ? null : new VisualElementPackager(this, e.NewElement);
			}, null);
		}

		readonly ElementHolder<VisualElement> holder;
		ElementHolder<VisualElement> IElementHolderRenderer<VisualElement>.Holder => holder;
		public VisualElement Element => holder.Element;

		protected virtual void OnElementChanged(VisualElementChangedEventArgs e) { }
	}

	public partial class CollectionViewRenderer : ItemsViewRenderer
	{
		public CollectionViewRenderer(Context context) : base(context) { }
	}

	public abstract partial class ItemsViewRenderer : AndroidX.RecyclerView.Widget.RecyclerView, IElementHolderRenderer<ItemsView>
	{
		ItemViews itemViews;

		protected ItemsViewRenderer(Context context) : base(context)
		{
			holder = new ElementHolder<ItemsView>(this, e => {
				OnElementChanged(e);
				itemViews?.Dispose();
				itemViews = e.NewElement == null ? null : new ItemViews(this, e.NewElement);
			}, (s, e) => OnElementPropertyChanged(s, e));
		}

		/// <summary>The views made for the items (or the empty view) now shown.</summary>
		public System.Collections.Generic.IReadOnlyList<View> ItemViews => itemViews?.Views ?? (System.Collections.Generic.IReadOnlyList<View>)Array.Empty<View>();

		readonly ElementHolder<ItemsView> holder;
		ElementHolder<ItemsView> IElementHolderRenderer<ItemsView>.Holder => holder;
		public ItemsView Element => holder.Element;

		protected virtual void OnElementChanged(ElementChangedEventArgs<ItemsView> elementChangedEvent) { }
		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs changedProperty) { }
	}

	public partial class PageRenderer : VisualElementRenderer<Page>
	{
		public PageRenderer(Context context) : base(context) { }
	}

	/// <summary>Keeps a native view's visibility, opacity and input state in step with its element.</summary>
	public partial class VisualElementTracker : IDisposable
	{
		readonly IVisualElementRenderer renderer;
		VisualElement element;

		public VisualElementTracker(IVisualElementRenderer renderer)
		{
			this.renderer = renderer;
			renderer.ElementChanged += OnElementChanged;
			SetElement(renderer.Element);
		}

		void OnElementChanged(object sender, VisualElementChangedEventArgs e) => SetElement(e.NewElement);

		void SetElement(VisualElement value)
		{
			if (element != null)
				element.PropertyChanged -= OnPropertyChanged;
			element = value;
			if (element != null) {
				element.PropertyChanged += OnPropertyChanged;
				UpdateNativeView();
			}
		}

		void OnPropertyChanged(object sender, PropertyChangedEventArgs e) => UpdateNativeView();

		/// <summary>
		/// Only visibility, opacity and enabled state are applied; the real tracker also applies
		/// scale, rotation, translation and anchor.
		/// </summary>
		void UpdateNativeView()
		{
			var view = renderer.View;
			if (view == null || element == null)
				return;
			view.Visibility = element.IsVisible ? ViewStates.Visible : ViewStates.Invisible;
			view.Alpha = (float)element.Opacity;
			view.Enabled = element.IsEnabled;
		}

		/// <summary>
		/// Empty here; the real tracker lays the native view out to the element's bounds.
		/// </summary>
		public void UpdateLayout() { }

		public void Dispose()
		{
			renderer.ElementChanged -= OnElementChanged;
			SetElement(null);
		}
	}
}

namespace Xamarin.Forms.Platform.Android.FastRenderers
{
	public partial class ImageRenderer : AndroidX.AppCompat.Widget.AppCompatImageView, IElementHolderRenderer<Image>
	{
		public ImageRenderer(Context context) : base(context)
		{
			// The image source is never loaded here, so the view stays empty; the real renderer
			// loads and shows it.
			holder = new ElementHolder<Image>(this, e => OnElementChanged(e), (s, e) => OnElementPropertyChanged(s, e));
		}

		readonly ElementHolder<Image> holder;
		ElementHolder<Image> IElementHolderRenderer<Image>.Holder => holder;
		public Image Element => holder.Element;

		protected virtual void OnElementChanged(ElementChangedEventArgs<Image> e) { }
		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
	}

	/// <summary>The helper that fast renderers use for their element's background and touch; disposed with them.</summary>
	public sealed partial class VisualElementRenderer : IDisposable
	{
		readonly IVisualElementRenderer renderer;

		/// <summary>
		/// Holds the renderer and does nothing with it: no background is applied and OnTouchEvent
		/// always answers false, while the real helper applies the element's background color.
		/// </summary>
		public VisualElementRenderer(IVisualElementRenderer renderer) { this.renderer = renderer; }

		public bool OnTouchEvent(MotionEvent e) => false;

		public void Dispose() { }
	}

	public partial class LabelRenderer : FormsTextView, IElementHolderRenderer<Label>
	{
		public LabelRenderer(Context context) : base(context)
		{
			holder = new ElementHolder<Label>(this, e => {
				UpdateText();
				OnElementChanged(e);
			}, (s, e) => {
				if (e.PropertyName == Label.TextProperty.PropertyName || e.PropertyName == Label.FormattedTextProperty.PropertyName)
					UpdateText();
				OnElementPropertyChanged(s, e);
			});
		}

		readonly ElementHolder<Label> holder;
		ElementHolder<Label> IElementHolderRenderer<Label>.Holder => holder;
		public Label Element => holder.Element;

		void UpdateText()
		{
			if (Element != null)
				Text = Element.FormattedText?.ToString() ?? Element.Text ?? "";
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<Label> e) { }
		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
	}
}
