/*
 * Bridges the Xamarin.Forms CarAdvertsListView element to a native Android list by being that list
 * itself and implementing IVisualElementRenderer. SetElement binds an element and does several
 * things: it copies the element's bindable values onto the native properties, wires
 * scroll-position save and load delegates back to the element, creates the tracker and background
 * handling once, and renders the element's Header and Footer views into reusable containers. After
 * that, OnElementPropertyChanged forwards each property change, and the Scrolled handler attached
 * at construction pushes IsOnTop back to the element. Dispose releases the header and footer
 * renderers, the subscriptions and the element link in one guarded pass.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Reactive.Disposables;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.FastRenderers;

using AndroidX.Core.View;

using Galralio.Core.ViewModels.Common;

using Galralio.Droid.Renderers.Forms;
using Galralio.Droid.Extensions;
using Galralio.Droid.Views.Controls;
using Galralio.Droid.Views.Controls.CarAdverts;

using Galralio.Core.Extensions;

using Android.OS;
using System.Reactive;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.CarAdvertsListView), typeof(Galralio.Droid.Renderers.CarAdvertsListViewRenderer))]

namespace Galralio.Droid.Renderers
{
    /// <summary>
    /// Acts as its own native view: View returns this and ViewGroup returns null, so Forms places
    /// this list directly in the layout.
    /// </summary>
    public class CarAdvertsListViewRenderer : CarAdvertsListView, IVisualElementRenderer
    {
        /// <summary>
        /// Bound to the main looper, so the delayed invalidation posted from OnItemViewDisplayed
        /// runs on the UI thread.
        /// </summary>
        private readonly Android.OS.Handler _handler = new Android.OS.Handler(Looper.MainLooper);

        /// <summary>
        /// Holds the view's labelFor value from before the first SetLabelFor call, so passing null
        /// later restores it.
        /// </summary>
        private int? _defaultLabelFor;

        /// <summary>
        /// Set on the first Dispose; GetDesiredSize, OnElementPropertyChanged and any later Dispose
        /// check it and do nothing afterwards.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// The bound Forms element; null before SetElement and after Dispose, which the delegates
        /// and handlers here check before using it.
        /// </summary>
        private Galralio.Views.Controls.CarAdvertsListView _element;

        private VisualElementRenderer _visualElementRenderer;

        /// <summary>
        /// Renderers of the element's current Header and Footer views; replaced or disposed by
        /// UpdateHeader, UpdateFooter and the DisposeOld methods.
        /// </summary>
        private IVisualElementRenderer _headerRenderer;

        private IVisualElementRenderer _footerRenderer;

        /// <summary>
        /// Native wrappers created for the first non-null header or footer and assigned once to the
        /// base Header and Footer; later changes only swap their Child.
        /// </summary>
        private RendererViewContainer _headerContainer;

        private RendererViewContainer _footerContainer;

        /// <summary>
        /// The current model's IsExecuting subscription, kept on its own so SetCarAdverts can drop
        /// it when the model changes while other subscriptions stay.
        /// </summary>
        private IDisposable _isRefreshingSubscribe;

        /// <summary>
        /// Collects subscriptions for the current element; SetElement disposes it and creates a
        /// fresh one when the element is replaced, and Dispose disposes it.
        /// </summary>
        private CompositeDisposable _subscriptionDisposables = new CompositeDisposable();

        [Obsolete("This constructor is obsolete as of version 2.5. Please use CarAdvertsListViewRenderer(Context) instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CarAdvertsListViewRenderer()
            : base(Xamarin.Forms.Forms.Context) { Initialize(); }

        /// <summary>
        /// Each constructor that takes a context runs Initialize, so the Scrolled handler is
        /// attached from creation.
        /// </summary>
        public CarAdvertsListViewRenderer(Context context) : base(context) { Initialize(); }

        public CarAdvertsListViewRenderer(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(); }

        public CarAdvertsListViewRenderer(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Initialize(); }

        public CarAdvertsListViewRenderer(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Initialize(); }

        protected CarAdvertsListViewRenderer(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

        public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

        /// <summary>
        /// Forces a measure pass at the element's current Forms size converted to pixels. For
        /// example, Width 180 and Height 320 on a display with density 2 give exact specs of 360 by
        /// 640 pixels.
        /// </summary>
        public void MeasureExactly()
        {
            if (_element == null)
            {
                return;
            }

            double width = _element.Width;
            double height = _element.Height;

            // Forms reports non-positive sizes before a layout pass has assigned one, so no
            // measure is forced then.
            if (width <= 0 || height <= 0)
            {
                return;
            }

            int widthInPixels = (int)Context.ToPixels(width);
            int heightInPixels = (int)Context.ToPixels(height);

            int widthSpec = MeasureSpecFactory.MakeMeasureSpec(widthInPixels, MeasureSpecMode.Exactly);
            int heightSpec = MeasureSpecFactory.MakeMeasureSpec(heightInPixels, MeasureSpecMode.Exactly);

            Measure(widthSpec, heightSpec);
        }

        /// <summary>
        /// Measures the native view with the given Android measure specs and reports the measured
        /// pixel size to Forms; after Dispose it returns an empty request.
        /// </summary>
        public SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint)
        {
            if (_disposed)
            {
                return new SizeRequest();
            }

            // In single-item mode the caller's constraints are replaced by exact specs equal to
            // ContentSize, each clamped to at least 1 pixel; a content size of 0 by 400 becomes
            // exactly 1 by 400.
            if (SingleItem)
            {
                var size = ContentSize;
                widthConstraint = MeasureSpecFactory.MakeMeasureSpec(Math.Max(size.Width(), 1), MeasureSpecMode.Exactly);
                heightConstraint = MeasureSpecFactory.MakeMeasureSpec(Math.Max(size.Height(), 1), MeasureSpecMode.Exactly);
            }

            Measure(widthConstraint, heightConstraint);

            return new SizeRequest(new Xamarin.Forms.Size(MeasuredWidth, MeasuredHeight));
        }

        public VisualElement Element => _element;

        public VisualElementTracker Tracker { get; private set; }

        public ViewGroup ViewGroup => null;

        public Android.Views.View View => this;

        /// <summary>
        /// Binds a CarAdvertsListView element and throws ArgumentNullException for null and
        /// ArgumentException for any other element type. It can be called again with a new element:
        /// the old element is unsubscribed and its subscriptions are disposed before the new one is
        /// wired.
        /// </summary>
        public void SetElement(VisualElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            var carAdvertsListView = element as Galralio.Views.Controls.CarAdvertsListView;

            if (carAdvertsListView == null)
            {
                throw new ArgumentException("Element is not of type " + typeof(Galralio.Views.Controls.CarAdvertsListView), "element");
            }

            Galralio.Views.Controls.CarAdvertsListView oldElement = _element;
            _element = carAdvertsListView;

            if (oldElement != null)
            {
                oldElement.PropertyChanged -= OnElementPropertyChanged;
                _subscriptionDisposables?.Dispose();
            }

            // A fresh container is needed because a disposed CompositeDisposable immediately
            // disposes anything added to it.
            _subscriptionDisposables = new CompositeDisposable();

            element.PropertyChanged += OnElementPropertyChanged;

            // Removing the handler before adding it keeps exactly one OnItemViewDisplayed handler
            // when SetElement runs more than once.
            ItemViewDisplayed -= OnItemViewDisplayed;
            ItemViewDisplayed += OnItemViewDisplayed;
            // Scroll position is stored on the Forms element rather than in this renderer; saves
            // are ignored and loads return (0, 0) while no element is bound.
            SaveCarAdvertScrollPositionAction = (id, offset) =>
            {
                if (_element == null)
                {
                    return;
                }

                _element.DroidScrollPositionId = id;
                _element.DroidScrollPositionOffset = offset;
            };
            LoadCarAdvertScrollPositionFunc = () => _element == null
                ? (0, 0)
                : (_element.DroidScrollPositionId, _element.DroidScrollPositionOffset);

            // Copies the element's current values onto the native list so it matches before any
            // change notification arrives.
            SetCarAdverts(_element.CarAdverts);
            BigItem = _element.BigItem;
            Padding = _element.Padding;
            ShowHeaderWhenEmpty = _element.ShowHeaderWhenEmpty;
            ShowFooterWhenEmpty = _element.ShowFooterWhenEmpty;
            IsEditing = _element.IsEditing;
            IsRefreshable = _element.IsRefreshable;
            SingleItem = _element.SingleItem;

            // The tracker, and the VisualElementRenderer with its background handling, are created
            // only on the first SetElement and kept for later elements.
            if (Tracker == null)
            {
                Tracker = new VisualElementTracker(this);
            }

            if (_visualElementRenderer == null)
            {
                _visualElementRenderer = new VisualElementRenderer(this);
                BackgroundManager.Init(this);
            }

            // ElementChanged is raised after the native values are set but before the header,
            // footer and automation id are applied.
            ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(oldElement, _element));

            UpdateHeader();
            UpdateFooter();
            SetupAutomationId();
        }

        /// <summary>
        /// A null id restores the labelFor value the view had before the first call.
        /// </summary>
        public void SetLabelFor(int? id)
        {
            _defaultLabelFor ??= ViewCompat.GetLabelFor(this);

            ViewCompat.SetLabelFor(this, id ?? _defaultLabelFor.Value);
        }

        public void UpdateLayout() { Tracker?.UpdateLayout(); }

        /// <summary>
        /// Maps each handled bindable property change to its native counterpart; a NeedScrollToTop
        /// notification scrolls to the top whatever the new value is. ElementPropertyChanged is
        /// raised for every notification, handled or not, unless the renderer is disposed.
        /// </summary>
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs ev)
        {
            if (_disposed)
            {
                return;
            }

            if (_element != null)
            {
                if (ev.PropertyName == Galralio.Views.Controls.CarAdvertsListView.CarAdvertsProperty.PropertyName)
                {
                    SetCarAdverts(_element.CarAdverts);
                }
                else if (ev.PropertyName == Galralio.Views.Controls.CarAdvertsListView.BigItemProperty.PropertyName)
                {
                    BigItem = _element.BigItem;
                }
                else if (ev.PropertyName == Galralio.Views.Controls.CarAdvertsListView.PaddingProperty.PropertyName)
                {
                    Padding = _element.Padding;
                }
                else if (ev.PropertyName == Galralio.Views.Controls.CarAdvertsListView.NeedScrollToTopProperty.PropertyName)
                {
                    ScrollToTop();
                }
                else if (ev.PropertyName == Galralio.Views.Controls.CarAdvertsListView.HeaderProperty.PropertyName)
                {
                    UpdateHeader();
                }
                else if (ev.PropertyName == Galralio.Views.Controls.CarAdvertsListView.FooterProperty.PropertyName)
                {
                    UpdateFooter();
                }
                else if (ev.PropertyName == Galralio.Views.Controls.CarAdvertsListView.ShowHeaderWhenEmptyProperty.PropertyName)
                {
                    ShowHeaderWhenEmpty = _element.ShowHeaderWhenEmpty;
                }
                else if (ev.PropertyName == Galralio.Views.Controls.CarAdvertsListView.ShowFooterWhenEmptyProperty.PropertyName)
                {
                    ShowFooterWhenEmpty = _element.ShowFooterWhenEmpty;
                }
                else if (ev.PropertyName == Galralio.Views.Controls.CarAdvertsListView.AutomationIdProperty.PropertyName)
                {
                    SetupAutomationId();
                }
                else if (ev.PropertyName == Galralio.Views.Controls.CarAdvertsListView.IsEditingProperty.PropertyName)
                {
                    IsEditing = _element.IsEditing;
                }
                else if (ev.PropertyName == Galralio.Views.Controls.CarAdvertsListView.IsRefreshableProperty.PropertyName)
                {
                    IsRefreshable = _element.IsRefreshable;
                }
                else if (ev.PropertyName == Galralio.Views.Controls.CarAdvertsListView.SingleItemProperty.PropertyName)
                {
                    SingleItem = _element.SingleItem;
                }
            }

            ElementPropertyChanged?.Invoke(this, ev);
        }

        /// <summary>
        /// Runs its cleanup only once; a second call returns before reaching base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            if (disposing)
            {
                // Each container is emptied before its renderer is disposed, so it no longer holds
                // a disposed child view.
                if (_headerContainer != null)
                {
                    _headerContainer.Child = null;
                }
                DisposeOldHeader();
                if (_footerContainer != null)
                {
                    _footerContainer.Child = null;
                }
                DisposeOldFooter();

                // Matches the subscription made in Initialize.
                Scrolled -= ListViewScrolled;

                _subscriptionDisposables?.Dispose();

                if (_element != null)
                {
                    _element.PropertyChanged -= OnElementPropertyChanged;
                    // The Forms renderer registration is cleared only when it still points to this
                    // renderer, so a newer renderer for the same element is left in place.
                    if (Platform.GetRenderer(_element) == this)
                        Platform.ClearRenderer(this);
                    _element = null;
                }

                ItemViewDisplayed -= OnItemViewDisplayed;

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

                if (Element != null && Platform.GetRenderer(Element) == this)
                {
                    Platform.ClearRenderer(this);
                }
            }

            base.Dispose(disposing);
        }

        private void Initialize() { Scrolled += ListViewScrolled; }

        /// <summary>
        /// Does nothing when the same model is passed again. Otherwise the previous IsExecuting
        /// subscription is disposed and, for a non-null model, a new one is made; a null model
        /// leaves no subscription.
        /// </summary>
        private void SetCarAdverts(CarAdvertsViewModel carAdverts)
        {
            if (CarAdverts == carAdverts)
            {
                return;
            }

            CarAdverts = carAdverts;
            _isRefreshingSubscribe?.Dispose();
            // Only false values pass the filter, so this subscription only ever clears
            // IsRefreshing, after RefreshCommand stops executing and through ThrottleMs(100). It
            // also goes into the composite, so element replacement and Dispose release it.
            _isRefreshingSubscribe = carAdverts?.RefreshCommand.IsExecuting
                .Where(a => !a)
                .ThrottleMs(100)
                .Subscribe(val => IsRefreshing = val)
                .DisposeWith(_subscriptionDisposables);
        }

        private void OnItemViewDisplayed(object sender, CarAdvertsListViewAdapter.ItemViewDisplayedEventArgs ev)
        {
            // Почему-то после первого показа объявления на всю высоту списка, при перемешении списка вокруг, 
            // объявление иногда чуть сдвигается вверх, но не перерисовывается визуально.
            // Обновление без задержки не помогает. Поэтому пришлось пробрасывать событие в элемент, который обрабатывает событие и вызывает
            // принудительную инвалидацию для перерисовки объявления. Но мы не можем сделать это сразу, т.к. объявление в этот момент может быть
            // еще не готово и подвигаться, поэтому сделали задержку в 50мс. Граница в 50мс выбрана по тестам, чтоб объявление точно успело задвинуться,
            // но проезжать амимацией само.
            if (SingleItem)
            {
                // Element is read when the callback runs, so if the renderer was disposed within
                // the 50 ms it is null and nothing is invalidated.
                _handler.PostDelayed(() => (Element as Galralio.Views.Controls.CarAdvertsListView)?.InvalidateMeasure(), 50);
            }
        }

        /// <summary>
        /// Runs on every scroll, keeping the element's IsAtTop equal to the native IsOnTop.
        /// </summary>
        private void ListViewScrolled(object sender, EventArgs ev)
        {
            if (_element != null)
            {
                _element.IsAtTop = IsOnTop;
            }
        }

        /// <summary>
        /// Renders the element's Header into the header container. A null header, or no element,
        /// empties the container and disposes the old renderer. Otherwise the view's existing
        /// renderer is reused or a new one is created, and the old renderer is disposed only when
        /// it differs.
        /// </summary>
        private void UpdateHeader()
        {
            Xamarin.Forms.View newView = _element?.Header;

            if (newView == null)
            {
                if (_headerContainer != null)
                {
                    _headerContainer.Child = null;
                }

                DisposeOldHeader();
                return;
            }

            IVisualElementRenderer renderer = newView.GetRenderer() ?? Platform.CreateRendererWithContext(newView, Context);

            if (renderer != _headerRenderer)
            {
                DisposeOldHeader();
                _headerRenderer = renderer;
            }

            // Registers the renderer on the Forms view so a later GetRenderer call returns it and
            // it is reused rather than recreated.
            Platform.SetRenderer(newView, _headerRenderer);

            if (_headerContainer == null)
            {
                _headerContainer = new RendererViewContainer(Context);
                Header = _headerContainer;
            }

            _headerContainer.Child = _headerRenderer;
        }

        /// <summary>
        /// Same steps as UpdateHeader, applied to Footer, _footerRenderer and _footerContainer.
        /// </summary>
        private void UpdateFooter()
        {
            Xamarin.Forms.View newView = _element?.Footer;

            if (newView == null)
            {
                if (_footerContainer != null)
                {
                    _footerContainer.Child = null;
                }

                DisposeOldFooter();
                return;
            }

            IVisualElementRenderer renderer = newView.GetRenderer() ?? Platform.CreateRendererWithContext(newView, Context);

            if (renderer != _footerRenderer)
            {
                DisposeOldFooter();
                _footerRenderer = renderer;
            }

            Platform.SetRenderer(newView, _footerRenderer);

            if (_footerContainer == null)
            {
                _footerContainer = new RendererViewContainer(Context);
                Footer = _footerContainer;
            }

            _footerContainer.Child = _footerRenderer;
        }

        /// <summary>
        /// The field is cleared before disposal so repeated calls find nothing to dispose, and the
        /// renderer is unregistered from its native view before it is disposed.
        /// </summary>
        private void DisposeOldHeader()
        {
            IVisualElementRenderer oldRenderer = _headerRenderer;
            if (oldRenderer == null)
            {
                return;
            }

            _headerRenderer = null;
            Platform.ClearRenderer(oldRenderer.View);
            oldRenderer.Dispose();
        }

        private void DisposeOldFooter()
        {
            IVisualElementRenderer oldRenderer = _footerRenderer;
            if (oldRenderer == null)
            {
                return;
            }

            _footerRenderer = null;
            Platform.ClearRenderer(oldRenderer.View);
            oldRenderer.Dispose();
        }

        /// <summary>
        /// Exposes the element's AutomationId as the native ContentDescription, which becomes null
        /// when no element is bound.
        /// </summary>
        private void SetupAutomationId()
        {
            ContentDescription = Element?.AutomationId;
        }
    }
}
