/*
 * Acts as the Android renderer for the shared MaskClipOutView by being the native clip-out view
 * itself, and keeps its clip in step with the element. SetElement, and later changes to
 * MaskRegion, MaskPadding or MaskRadius, all end in PerformClip. PerformClip passes the element's
 * three current values to the native Clip in one call. Other property changes are only passed on
 * to ElementPropertyChanged.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Util;
using Android.Views;
using Galralio.Droid.Renderers.Forms;
using Galralio.Views.Controls;
using AndroidX.Core.View;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.FastRenderers;
using Color = Android.Graphics.Color;
using NativeMaskClipOutView = Galralio.Droid.Views.Controls.MaskClipOutView;
using View = Android.Views.View;
using ViewCompat = AndroidX.Core.View.ViewCompat;
using ViewGroup = Android.Views.ViewGroup;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.MaskClipOutView), typeof(Galralio.Droid.Renderers.MaskClipOutViewRenderer))]

namespace Galralio.Droid.Renderers
{
    public class MaskClipOutViewRenderer : NativeMaskClipOutView, IVisualElementRenderer
    {
        int? _defaultLabelFor;

        bool _disposed;
        MaskClipOutView _element;
        VisualElementRenderer _visualElementRenderer;

        [Obsolete("This constructor is obsolete as of version 2.5. Please use MaskClipOutViewRenderer(Context) instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MaskClipOutViewRenderer() : base(Xamarin.Forms.Forms.Context)
        {
        }

        public MaskClipOutViewRenderer(Context context) : base(context)
        {
        }

        public MaskClipOutViewRenderer(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MaskClipOutViewRenderer(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        #region IVisualElementRenderer
        
        public Xamarin.Forms.VisualElement Element => _element;

        public VisualElementTracker Tracker { get; private set; }

        public ViewGroup ViewGroup => null;

        public View View => this;

        public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

        public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

        /// <summary>
        /// Returns an empty request once disposed. Otherwise the Android measure specs go straight
        /// to Measure, and the measured pixel size is returned.
        /// </summary>
        public Xamarin.Forms.SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint)
        {
            if (_disposed)
                return new Xamarin.Forms.SizeRequest();

            Measure(widthConstraint, heightConstraint);
            return new Xamarin.Forms.SizeRequest(new Xamarin.Forms.Size(MeasuredWidth, MeasuredHeight));
        }
        
        /// <summary>
        /// Measures at exactly the element's Forms size in pixels, so 40 by 40 units at density 3
        /// give exact specs of 120 by 120. It is skipped until an element with positive sizes is
        /// set.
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

        /// <summary>
        /// Moves the PropertyChanged handler from the old element to the new one, then applies the
        /// clip at once from the new element's values, since no change event may follow for values
        /// that are already set.
        /// </summary>
        public void SetElement(Xamarin.Forms.VisualElement element)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            if (!(element is MaskClipOutView newElement))
                throw new ArgumentException($"Element is not of type {typeof(MaskClipOutView)}", nameof(element));

            var oldElement = _element;
            _element = newElement;

            if (oldElement != null)
                oldElement.PropertyChanged -= OnElementPropertyChanged;
            element.PropertyChanged += OnElementPropertyChanged;

            PerformClip();
            
            if (Tracker == null)
            {
                //VisualElementTracker has to be created for renderers to function properly
                Tracker = new VisualElementTracker(this);
            }

            // The tracker, VisualElementRenderer and background manager are created once and
            // reused when the element is swapped.
            if (_visualElementRenderer == null)
            {
                _visualElementRenderer = new VisualElementRenderer(this);
                BackgroundManager.Init(this);
            }

            // Raised after the clip so that listeners see the view already configured for the new
            // element.
            ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(oldElement, _element));
        }

        public void SetLabelFor(int? id)
        {
            // Caches the view's original labelFor on first use, so that a null id later restores
            // it.
            if (_defaultLabelFor == null)
                _defaultLabelFor = ViewCompat.GetLabelFor(this);
            ViewCompat.SetLabelFor(this, id ?? _defaultLabelFor.Value);
        }

        public void UpdateLayout()
        {
            Tracker?.UpdateLayout();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Any of the three mask properties triggers a full re-clip, because Clip takes region,
        /// padding and radius together.
        /// </summary>
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs ev)
        {
            if (_disposed)
                return;

            if (_element != null)
            {
                if (ev.PropertyName == MaskClipOutView.MaskRegionProperty.PropertyName ||
                    ev.PropertyName == MaskClipOutView.MaskPaddingProperty.PropertyName ||
                    ev.PropertyName == MaskClipOutView.MaskRadiusProperty.PropertyName)
                    PerformClip();
            }

            ElementPropertyChanged?.Invoke(this, ev);
        }

        /// <summary>
        /// Does nothing without an element; otherwise it hands the current region, padding and
        /// radius to the native Clip.
        /// </summary>
        private void PerformClip()
        {
            if (_element == null)
                return;
            Clip(_element.MaskRegion, _element.MaskPadding, _element.MaskRadius);
        }
        #endregion
    }
}
