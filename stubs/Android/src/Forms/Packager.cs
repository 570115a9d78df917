// Stand-in for Xamarin.Forms.Platform.Android's VisualElementPackager and the items adapter:
// a renderer holds the renderers of its element's children. A page container shows only its
// current page (navigation top, selected tab, flyout detail); an items view makes one templated
// view per item of its source (of each group in turn, when grouped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace Xamarin.Forms.Platform.Android
{
	sealed class VisualElementPackager : IDisposable
	{
		readonly AViewGroup host;
		readonly Element element;
		readonly Dictionary<VisualElement, IVisualElementRenderer> children = new Dictionary<VisualElement, IVisualElementRenderer>();

		public VisualElementPackager(AViewGroup host, Element element)
		{
			this.host = host;
			this.element = element;
			element.ChildAdded += OnChildrenChanged;
			element.ChildRemoved += OnChildrenChanged;
			element.PropertyChanged += OnPropertyChanged;
			if (element is NavigationPage navigation) {
				navigation.Pushed += OnNavigated;
				navigation.Popped += OnNavigated;
				navigation.PoppedToRoot += OnNavigated;
			}
			Sync();
		}

		/// <summary>The child elements that are on screen.</summary>
		IEnumerable<VisualElement> Shown()
		{
			switch (element) {
			case NavigationPage navigation:
				return navigation.CurrentPage == null ? Enumerable.Empty<VisualElement>() : new[] { navigation.CurrentPage };
			case MultiPage<Page> multi:
				return multi.CurrentPage == null ? Enumerable.Empty<VisualElement>() : new[] { multi.CurrentPage };
			case FlyoutPage flyout:
				return new VisualElement[] { flyout.IsPresented ? flyout.Flyout : null, flyout.Detail }.Where(p => p != null);
			default:
				return ((IElementController)element).LogicalChildren.OfType<VisualElement>();
			}
		}

		void OnChildrenChanged(object sender, ElementEventArgs e) => Sync();
		void OnNavigated(object sender, NavigationEventArgs e) => Sync();

		void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(MultiPage<Page>.CurrentPage) || e.PropertyName == nameof(FlyoutPage.Detail) || e.PropertyName == nameof(FlyoutPage.IsPresented)
				|| e.PropertyName == nameof(ContentPage.Content) || e.PropertyName == nameof(ContentView.Content))
				Sync();
		}

		void Sync()
		{
			var shown = Shown().ToList();
			// Renderers of children that leave the screen are only detached here, not disposed,
			// and are picked up again through Platform.GetRenderer if the child comes back;
			// Xamarin.Forms disposes them.
			foreach (var gone in children.Keys.Except(shown).ToList()) {
				var renderer = children[gone];
				children.Remove(gone);
				host.RemoveView(renderer.View);
			}
			foreach (var child in shown)
				if (!children.ContainsKey(child)) {
					var renderer = Platform.GetRenderer(child) ?? Platform.CreateRendererWithContext(child, host.Context);
					Platform.SetRenderer(child, renderer);
					children[child] = renderer;
					if (renderer.View.Parent is AViewGroup parent)
						parent.RemoveView(renderer.View);
					host.AddView(renderer.View);
				}
		}

		public void Dispose()
		{
			element.ChildAdded -= OnChildrenChanged;
			element.ChildRemoved -= OnChildrenChanged;
			element.PropertyChanged -= OnPropertyChanged;
			if (element is NavigationPage navigation) {
				navigation.Pushed -= OnNavigated;
				navigation.Popped -= OnNavigated;
				navigation.PoppedToRoot -= OnNavigated;
			}
		}
	}

	/// <summary>The item views of an items view, made from its template for each item of its source.</summary>
	sealed class ItemViews : IDisposable
	{
		readonly AViewGroup host;
		readonly ItemsView itemsView;
		readonly List<View> views = new List<View>();
		INotifyCollectionChanged observed;

		public ItemViews(AViewGroup host, ItemsView itemsView)
		{
			this.host = host;
			this.itemsView = itemsView;
			itemsView.PropertyChanged += OnPropertyChanged;
			Rebuild();
		}

		public IReadOnlyList<View> Views => views;

		void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == ItemsView.ItemsSourceProperty.PropertyName || e.PropertyName == ItemsView.ItemTemplateProperty.PropertyName
				|| e.PropertyName == ItemsView.EmptyViewProperty.PropertyName || e.PropertyName == StructuredItemsView.HeaderProperty.PropertyName)
				Rebuild();
		}

		/// <summary>As the platform's observable items source: a change made off the main thread is shown from it.</summary>
		void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (Device.IsInvokeRequired)
				Device.BeginInvokeOnMainThread(Rebuild);
			else
				Rebuild();
		}

		/// <summary>
		/// Every change rebuilds all item views at once in this stub, unlike Xamarin.Forms, whose
		/// RecyclerView adapter makes views only for visible items and applies each change on its
		/// own.
		/// </summary>
		void Rebuild()
		{
			if (observed != null)
				observed.CollectionChanged -= OnCollectionChanged;
			observed = itemsView.ItemsSource as INotifyCollectionChanged;
			if (observed != null)
				observed.CollectionChanged += OnCollectionChanged;
			foreach (var view in views) {
				var renderer = Platform.GetRenderer(view);
				if (renderer != null)
					host.RemoveView(renderer.View);
				itemsView.RemoveLogicalChild(view);
			}
			views.Clear();
			// A list's header view comes first and takes the list's binding context.
			if ((itemsView as StructuredItemsView)?.Header is View header)
				Add(header, null);
			// Group header and footer templates and the list's footer get no views in this stub,
			// unlike Xamarin.Forms.
			var items = itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
			// A grouped list shows its groups' items one after another.
			if (itemsView is GroupableItemsView { IsGrouped: true })
				items = items.SelectMany(group => ((IEnumerable)group).Cast<object>()).ToList();
			if (items.Count == 0) {
				var empty = itemsView.EmptyView as View ?? (itemsView.EmptyView is string text ? new Label { Text = text } : null)
					?? itemsView.EmptyViewTemplate?.CreateContent() as View;
				if (empty != null)
					Add(empty, itemsView.BindingContext);
				return;
			}
			foreach (var item in items) {
				var template = itemsView.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, itemsView) : itemsView.ItemTemplate;
				var content = template?.CreateContent();
				var view = content as View ?? (content as ViewCell)?.View ?? new Label { Text = item?.ToString() };
				Add(view, item);
			}
		}

		void Add(View view, object bindingContext)
		{
			if (bindingContext != null)
				view.BindingContext = bindingContext;
			itemsView.AddLogicalChild(view);
			views.Add(view);
			var renderer = Platform.CreateRendererWithContext(view, host.Context);
			Platform.SetRenderer(view, renderer);
			host.AddView(renderer.View);
		}

		public void Dispose()
		{
			itemsView.PropertyChanged -= OnPropertyChanged;
			if (observed != null)
				observed.CollectionChanged -= OnCollectionChanged;
		}
	}
}
