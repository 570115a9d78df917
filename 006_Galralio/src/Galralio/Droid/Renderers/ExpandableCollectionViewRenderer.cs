/*
 * Android renderer that shows the expandable collection view as a RecyclerView with a
 * LinearLayoutManager and an ExpandableCollectionViewAdapter. The control and the adapter are
 * created together on the first attach. ItemsSource and ItemTemplate are then copied into the
 * adapter, and later changes to either property are forwarded the same way. ItemTemplate must be a
 * DataTemplateSelector, since it is cast directly.
 */
#region

using System.ComponentModel;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Galralio.Droid.Views.Controls.ExpandableCollectionView;
using Galralio.Views.Controls.ExpandableCollectionView;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

#endregion

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.ExpandableCollectionView.ExpandableCollectionView), typeof(Galralio.Droid.Renderers.ExpandableCollectionViewRenderer))]

namespace Galralio.Droid.Renderers
{
    public class ExpandableCollectionViewRenderer : ViewRenderer<ExpandableCollectionView, RecyclerView>
    {
        /// <summary>
        /// Assigned only in CreateNativeControl, so property forwarding relies on the native
        /// control having been created first.
        /// </summary>
        private ExpandableCollectionViewAdapter _expandableRecyclerViewAdapter;

        protected override void OnElementChanged(ElementChangedEventArgs<ExpandableCollectionView> e)
        {
            base.OnElementChanged(e);

            // On detach nothing is cleared, and the adapter keeps its last data.
            if (e.NewElement == null)
            {
                return;
            }

            // The control and adapter are created once and reused when a new element arrives.
            if (Control == null)
            {
                var recyclerView = CreateNativeControl();
                SetNativeControl(recyclerView);
            }

            _expandableRecyclerViewAdapter.ItemsSource = Element.ItemsSource;
            // A plain DataTemplate throws InvalidCastException here; a null template passes
            // through as null.
            _expandableRecyclerViewAdapter.DataTemplateSelector = (DataTemplateSelector)Element.ItemTemplate;
        }

        protected override RecyclerView CreateNativeControl()
        {
            var recyclerView = new RecyclerView(Context);

            _expandableRecyclerViewAdapter = new ExpandableCollectionViewAdapter();

            recyclerView.SetAdapter(_expandableRecyclerViewAdapter);

            // LinearLayoutManager defaults to vertical orientation.
            var layoutManager = new LinearLayoutManager(Context);
            recyclerView.SetLayoutManager(layoutManager);
            return recyclerView;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == ItemsView.ItemsSourceProperty.PropertyName)
            {
                _expandableRecyclerViewAdapter.ItemsSource = Element.ItemsSource;
                // A notification names one property, so the second check can be skipped.
                return;
            }

            if (e.PropertyName == ItemsView.ItemTemplateProperty.PropertyName)
            {
                _expandableRecyclerViewAdapter.DataTemplateSelector = (DataTemplateSelector)Element.ItemTemplate;
            }
        }
    }
}
