/*
 * Bridges the shared ImageViewerView element to a native Android image viewer by subclassing the
 * native view and acting as its own Xamarin.Forms renderer, so no wrapper layout sits between
 * them. SetElement copies the element's values onto the native view and subscribes to its
 * PropertyChanged, after which OnElementPropertyChanged forwards single changes. The native
 * CurrentPositionChanged event flows the other way, into the element's CurrentPosition. The
 * tracker and VisualElementRenderer are created on the first SetElement and kept across element
 * swaps, and Dispose unhooks both event directions before releasing them.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Galralio.Droid.Renderers.Forms;
using Galralio.Views.Controls;
using AndroidX.Core.View;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.FastRenderers;
using Color = Android.Graphics.Color;
using NativeImageViewerView = Galralio.Droid.Views.Controls.ImageViewer.ImageViewerView;
using View = Android.Views.View;
using ViewCompat = AndroidX.Core.View.ViewCompat;
using ViewGroup = Android.Views.ViewGroup;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.ImageViewerView), typeof(Galralio.Droid.Renderers.ImageViewerViewRenderer))]

namespace Galralio.Droid.Renderers
{
    public class ImageViewerViewRenderer : NativeImageViewerView, IVisualElementRenderer
    {
        /// <summary>
        /// Original labelFor id of the view, read once on the first SetLabelFor call so that
        /// passing null later restores it.
        /// </summary>
        int? _defaultLabelFor;

        /// <summary>
        /// Set by Dispose; it makes Dispose run once and makes GetDesiredSize and
        /// OnElementPropertyChanged do nothing afterwards.
        /// </summary>
        bool _disposed;
        ImageViewerView _element;
        VisualElementRenderer _visualElementRenderer;

        [Obsolete("This constructor is obsolete as of version 2.5. Please use ImageViewerViewRenderer(Context) instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public   ImageViewerViewRenderer() : base(Xamarin.Forms.Forms.Context)
        {
            // Hooks the native position event so that scrolling is reported back to the element.
            Initialize();
        }

        public ImageViewerViewRenderer(Context context) : base(context)
        {
            Initialize();
        }

        public ImageViewerViewRenderer(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public ImageViewerViewRenderer(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        protected ImageViewerViewRenderer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Re-measures the native view at exactly the element's current Forms size, converted to
        /// pixels by the context's density, so a 100 by 50 element at density 2.5 gives exact specs
        /// of 250 by 125 pixels. It does nothing until an element is set and both sizes are
        /// positive, as they are not before the first layout.
        /// </summary>
        public void MeasureExactly()
        {
            if (_element == null)
                return;

            var width = _element.Width;
            var height = _element.Height;
            if (width <= 0 || height <= 0)
                return;

            var pixelWidth = (int)ContextExtensions.ToPixels(Context, width);
            var pixelHeight = (int)ContextExtensions.ToPixels(Context, height);

            var widthMeasureSpec = MeasureSpecFactory.MakeMeasureSpec(pixelWidth, MeasureSpecMode.Exactly);
            var heightMeasureSpec = MeasureSpecFactory.MakeMeasureSpec(pixelHeight, MeasureSpecMode.Exactly);

            Measure(widthMeasureSpec, heightMeasureSpec);
        }

        #region IVisualElementRenderer

        public Xamarin.Forms.VisualElement Element => _element;

        public VisualElementTracker Tracker { get; private set; }

        public ViewGroup ViewGroup => null;

        public View View => this;

        public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

        public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

        /// <summary>
        /// The constraints arrive as Android measure specs and go straight to Measure, and the
        /// measured pixel size is returned; once disposed, an empty request is returned.
        /// </summary>
        public Xamarin.Forms.SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint)
        {
            if (_disposed)
                return new Xamarin.Forms.SizeRequest();

            Measure(widthConstraint, heightConstraint);
            return new Xamarin.Forms.SizeRequest(new Xamarin.Forms.Size(MeasuredWidth, MeasuredHeight));
        }

        /// <summary>
        /// The handler moves from the old element to the new one before any values are copied, so a
        /// later change on the old element no longer reaches this view.
        /// </summary>
        public void SetElement(Xamarin.Forms.VisualElement element)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            if (!(element is ImageViewerView newElement))
                throw new ArgumentException($"Element is not of type {typeof(ImageViewerView)}", nameof(element));

            var oldElement = _element;
            _element = newElement;

            if (oldElement != null)
                oldElement.PropertyChanged -= OnElementPropertyChanged;
            element.PropertyChanged += OnElementPropertyChanged;

            //Forms xaml property init doesn't invoke Property changed
            DataSource = _element.DataSource;
            HasBlurredBackground = _element.HasBlurredBackground;
            Precache = _element.Precache;
            ZoomingEnabled = _element.ZoomingEnabled;
            ItemClickCommand = _element.ItemClickCommand;
            ItemSwipedVerticallyCommand = _element.ItemSwipedVerticallyCommand;

            if (Tracker == null)
            {
                //VisualElementTracker has to be created for renderers to function properly
                Tracker = new VisualElementTracker(this);
            }

            // Created only for the first element, together with the background manager, so
            // switching elements keeps the same instances.
            if (_visualElementRenderer == null)
            {
                _visualElementRenderer = new VisualElementRenderer(this);
                BackgroundManager.Init(this);
            }

            // Raised last so that listeners see the native view already holding the new element's
            // values.
            ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(oldElement, _element));
        }

        public void SetLabelFor(int? id)
        {
            if (_defaultLabelFor == null)
                _defaultLabelFor = ViewCompat.GetLabelFor(this);
            // A null id restores the cached original; _defaultLabelFor always has a value here
            // because it was filled just above.
            ViewCompat.SetLabelFor(this, id ?? _defaultLabelFor.Value);
        }

        public void UpdateLayout()
        {
            Tracker?.UpdateLayout();
        }

        #endregion
        
        #region Methods
        /// <summary>
        /// Maps each changed bindable property to the matching native setter.
        /// CurrentPositionRequest is a scroll command rather than a setter: the element asks for a
        /// position here, and the native view reports the position it reaches through
        /// PositionChanged. The event is forwarded to ElementPropertyChanged even when no element
        /// is set, but not after disposal.
        /// </summary>
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs ev)
        {
            if (_disposed)
                return;
            
            if (_element != null)
            {
                if (ev.PropertyName == ImageViewerView.DataSourceProperty.PropertyName)
                    DataSource = _element.DataSource;
                else if (ev.PropertyName == ImageViewerView.HasBlurredBackgroundProperty.PropertyName)
                    HasBlurredBackground = _element.HasBlurredBackground;
                else if (ev.PropertyName == ImageViewerView.PrecacheProperty.PropertyName)
                    Precache = _element.Precache;
                else if (ev.PropertyName == ImageViewerView.ZoomingEnabledProperty.PropertyName)
                    ZoomingEnabled = _element.ZoomingEnabled;
                else if (ev.PropertyName == ImageViewerView.ItemClickCommandProperty.PropertyName)
                    ItemClickCommand = _element.ItemClickCommand;
                else if (ev.PropertyName == ImageViewerView.ItemSwipedVerticallyCommandProperty.PropertyName)
                    ItemSwipedVerticallyCommand = _element.ItemSwipedVerticallyCommand;
                else if (ev.PropertyName == ImageViewerView.CurrentPositionRequestProperty.PropertyName)
                    ScrollToPosition(_element.CurrentPositionRequest);
            }
            
            
            ElementPropertyChanged?.Invoke(this, ev);
        }

        /// <summary>
        /// Runs once because of the _disposed flag. With disposing true, it unhooks the native
        /// position event and the element's PropertyChanged. It clears the platform renderer entry
        /// only while that entry still points at this view, then releases the managers, tracker and
        /// VisualElementRenderer before the base Android view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            _disposed = true;
            
            if (disposing)
            {
                CurrentPositionChanged -= PositionChanged;

                if (_element != null)
                {
                    _element.PropertyChanged -= OnElementPropertyChanged;
                    if (Platform.GetRenderer(_element) == this)
                        Platform.ClearRenderer(this);
                    _element = null;
                }

                ImageElementManager.Dispose(this);
                BackgroundManager.Dispose(this);

                if (Tracker != null)
                {
                    Tracker.Dispose();
                    Tracker = null;
                }

                if (_visualElementRenderer != null)
                {
                    _visualElementRenderer.Dispose();
                    _visualElementRenderer = null;
                }

                if (Element != null)
                {
                    if (Platform.GetRenderer(Element) == this)
                        Platform.ClearRenderer(this);
                }
            }

            base.Dispose(disposing);
        }

        private void Initialize()
        {
            CurrentPositionChanged += PositionChanged;
        }

        /// <summary>
        /// Copies the native current position into the element's CurrentPosition, and is ignored
        /// once the element has been cleared.
        /// </summary>
        private void PositionChanged(object sender, int position)
        {
            if(_element != null)
                _element.CurrentPosition = position;
        }

        #endregion
    }
}
