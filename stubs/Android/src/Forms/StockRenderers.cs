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

	public partial class FormsEditText : EditText
	{
		public FormsEditText(Context context) : base(context) { }
		protected FormsEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public partial class FormsTextView : TextView
	{
		public FormsTextView(Context context) : base(context) { }
	}

	public abstract partial class EntryRendererBase<TControl> : ViewRenderer<Entry, TControl> where TControl : AView
	{
		protected EntryRendererBase(Context context) : base(context) { }
		protected abstract EditText EditText { get; }

		protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement == null)
				return;
			if (Control == null) {
				var control = CreateNativeControl();
				SetNativeControl(control);
				EditText.TextChanged += (s, a) => {
					if (Element != null && Element.Text != EditText.Text)
						((IElementController)Element).SetValueFromRenderer(Entry.TextProperty, EditText.Text);
				};
				EditText.EditorAction += (s, a) => ((IEntryController)Element)?.SendCompleted();
			}
			UpdateAll();
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (EditText != null && Element != null)
				UpdateAll();
		}

		void UpdateAll()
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

	public partial class EditorRenderer : ViewRenderer<Editor, FormsEditText>
	{
		public EditorRenderer(Context context) : base(context) { }
		protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);
		protected EditText EditText => Control;

		protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement == null)
				return;
			if (Control == null) {
				SetNativeControl(CreateNativeControl());
				Control.TextChanged += (s, a) => {
					if (Element != null && Element.Text != Control.Text)
						((IElementController)Element).SetValueFromRenderer(Editor.TextProperty, Control.Text);
				};
			}
			Update();
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (Control != null && Element != null)
				Update();
		}

		void Update()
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
			Control.Text = Element.FormattedText?.ToString() ?? Element.Text ?? "";
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (Control != null && Element != null && (e.PropertyName == Label.TextProperty.PropertyName || e.PropertyName == Label.FormattedTextProperty.PropertyName))
				Control.Text = Element.FormattedText?.ToString() ?? Element.Text ?? "";
		}
	}

	public partial class PickerRenderer : ViewRenderer<Picker, EditText>
	{
		public PickerRenderer(Context context) : base(context) { }
		protected override EditText CreateNativeControl() => new FormsEditText(Context);

		protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl(CreateNativeControl());
			Update();
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (Control != null && Element != null)
				Update();
		}

		void Update()
		{
			Control.Hint = Element.Title;
			var index = Element.SelectedIndex;
			Control.Text = index >= 0 && index < Element.Items.Count ? Element.Items[index] : "";
		}
	}

	public partial class CheckBoxRendererBase : AppCompatCheckBoxBase, IVisualElementRenderer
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
		public CheckBox Element => holder.Element;
		VisualElement IVisualElementRenderer.Element => holder.Element;
		public AView View => this;
		public event EventHandler<VisualElementChangedEventArgs> ElementChanged { add => holder.ElementChanged += value; remove => holder.ElementChanged -= value; }
		public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged { add => holder.ElementPropertyChanged += value; remove => holder.ElementPropertyChanged -= value; }
		public SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint) => new SizeRequest(new Size(MeasuredWidth, MeasuredHeight));
		public void UpdateLayout() { }
		public void SetElement(VisualElement element) => holder.Set(element);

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

	public partial class ImageButtonRenderer : AndroidX.AppCompat.Widget.AppCompatImageButton, IVisualElementRenderer
	{
		public ImageButtonRenderer(Context context) : base(context)
		{
			holder = new ElementHolder<ImageButton>(this, null, null);
			Click += (s, a) => ((IButtonController)Element)?.SendClicked();
		}

		readonly ElementHolder<ImageButton> holder;
		public ImageButton Element => holder.Element;
		VisualElement IVisualElementRenderer.Element => holder.Element;
		public AView View => this;
		public event EventHandler<VisualElementChangedEventArgs> ElementChanged { add => holder.ElementChanged += value; remove => holder.ElementChanged -= value; }
		public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged { add => holder.ElementPropertyChanged += value; remove => holder.ElementPropertyChanged -= value; }
		public SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint) => new SizeRequest(new Size(MeasuredWidth, MeasuredHeight));
		public void UpdateLayout() { }
		public void SetElement(VisualElement element) => holder.Set(element);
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

		public override void OnPageStarted(AWebView view, string url, Bitmap favicon) => renderer?.Navigating(url);
		public override void OnPageFinished(AWebView view, string url) => renderer?.Navigated(url, WebNavigationResult.Success);
		public override void OnReceivedError(AWebView view, IWebResourceRequest request, WebResourceError error) => renderer?.Navigated(request?.Url?.ToString(), WebNavigationResult.Failure);
		public virtual void OnReceivedError(AWebView view, ClientError errorCode, string description, string failingUrl) => renderer?.Navigated(failingUrl, WebNavigationResult.Failure);
		public virtual void DoUpdateVisitedHistory(AWebView view, string url, bool isReload) { }
	}

	public partial class ScrollViewRenderer : AndroidX.Core.Widget.NestedScrollView, IVisualElementRenderer
	{
		VisualElementPackager packager;

		public ScrollViewRenderer(Context context) : base(context)
		{
			holder = new ElementHolder<VisualElement>(this, e => {
				OnElementChanged(new VisualElementChangedEventArgs(e.OldElement, e.NewElement));
				packager?.Dispose();
				packager = e.NewElement == null ? null : new VisualElementPackager(this, e.NewElement);
			}, null);
		}

		readonly ElementHolder<VisualElement> holder;
		public VisualElement Element => holder.Element;
		VisualElement IVisualElementRenderer.Element => holder.Element;
		public AView View => this;
		public event EventHandler<VisualElementChangedEventArgs> ElementChanged { add => holder.ElementChanged += value; remove => holder.ElementChanged -= value; }
		public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged { add => holder.ElementPropertyChanged += value; remove => holder.ElementPropertyChanged -= value; }
		public SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint) => new SizeRequest(new Size(MeasuredWidth, MeasuredHeight));
		public void UpdateLayout() { }
		public void SetElement(VisualElement element) => holder.Set(element);

		protected virtual void OnElementChanged(VisualElementChangedEventArgs e) { }
	}

	public partial class CollectionViewRenderer : ItemsViewRenderer
	{
		public CollectionViewRenderer(Context context) : base(context) { }
	}

	public abstract partial class ItemsViewRenderer : AndroidX.RecyclerView.Widget.RecyclerView, IVisualElementRenderer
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
		public ItemsView Element => holder.Element;
		VisualElement IVisualElementRenderer.Element => holder.Element;
		public AView View => this;
		public event EventHandler<VisualElementChangedEventArgs> ElementChanged { add => holder.ElementChanged += value; remove => holder.ElementChanged -= value; }
		public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged { add => holder.ElementPropertyChanged += value; remove => holder.ElementPropertyChanged -= value; }
		public SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint) => new SizeRequest(new Size(MeasuredWidth, MeasuredHeight));
		public void UpdateLayout() { }
		public void SetElement(VisualElement element) => holder.Set(element);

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

		void UpdateNativeView()
		{
			var view = renderer.View;
			if (view == null || element == null)
				return;
			view.Visibility = element.IsVisible ? ViewStates.Visible : ViewStates.Invisible;
			view.Alpha = (float)element.Opacity;
			view.Enabled = element.IsEnabled;
		}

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
	public partial class ImageRenderer : AndroidX.AppCompat.Widget.AppCompatImageView, IVisualElementRenderer
	{
		public ImageRenderer(Context context) : base(context)
		{
			holder = new ElementHolder<Image>(this, e => OnElementChanged(e), (s, e) => OnElementPropertyChanged(s, e));
		}

		readonly ElementHolder<Image> holder;
		public Image Element => holder.Element;
		VisualElement IVisualElementRenderer.Element => holder.Element;
		public AView View => this;
		public event EventHandler<VisualElementChangedEventArgs> ElementChanged { add => holder.ElementChanged += value; remove => holder.ElementChanged -= value; }
		public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged { add => holder.ElementPropertyChanged += value; remove => holder.ElementPropertyChanged -= value; }
		public SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint) => new SizeRequest(new Size(MeasuredWidth, MeasuredHeight));
		public void UpdateLayout() { }
		public void SetElement(VisualElement element) => holder.Set(element);

		protected virtual void OnElementChanged(ElementChangedEventArgs<Image> e) { }
		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
	}

	/// <summary>The helper that fast renderers use for their element's background and touch; disposed with them.</summary>
	public sealed partial class VisualElementRenderer : IDisposable
	{
		readonly IVisualElementRenderer renderer;

		public VisualElementRenderer(IVisualElementRenderer renderer) { this.renderer = renderer; }

		public bool OnTouchEvent(MotionEvent e) => false;

		public void Dispose() { }
	}

	public partial class LabelRenderer : FormsTextView, IVisualElementRenderer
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
		public Label Element => holder.Element;
		VisualElement IVisualElementRenderer.Element => holder.Element;
		public AView View => this;
		public event EventHandler<VisualElementChangedEventArgs> ElementChanged { add => holder.ElementChanged += value; remove => holder.ElementChanged -= value; }
		public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged { add => holder.ElementPropertyChanged += value; remove => holder.ElementPropertyChanged -= value; }
		public SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint) => new SizeRequest(new Size(MeasuredWidth, MeasuredHeight));
		public void UpdateLayout() { }
		public void SetElement(VisualElement element) => holder.Set(element);

		void UpdateText()
		{
			if (Element != null)
				Text = Element.FormattedText?.ToString() ?? Element.Text ?? "";
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<Label> e) { }
		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
	}
}
