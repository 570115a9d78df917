// Stand-in for Xamarin.CommunityToolkit.Markup: the fluent helpers the app's code-built views use
// (Bind, Row, Column, RowSpan, Height, Width, Margin, TextColor).
using System;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Markup
{
    public static class ElementExtensions
    {
        public static TBindable Bind<TBindable>(
            this TBindable bindable,
            BindableProperty targetProperty,
            string path = ".",
            BindingMode mode = BindingMode.Default,
            IValueConverter converter = null,
            object converterParameter = null,
            string stringFormat = null,
            object source = null,
            object targetNullValue = null,
            object fallbackValue = null) where TBindable : BindableObject
        {
            bindable.SetBinding(targetProperty, new Binding(path, mode, converter, converterParameter, stringFormat, source)
            {
                TargetNullValue = targetNullValue,
                FallbackValue = fallbackValue
            });
            return bindable;
        }

        public static TBindable Row<TBindable>(this TBindable bindable, int row) where TBindable : BindableObject
        {
            bindable.SetValue(Grid.RowProperty, row);
            return bindable;
        }

        public static TBindable RowSpan<TBindable>(this TBindable bindable, int span) where TBindable : BindableObject
        {
            bindable.SetValue(Grid.RowSpanProperty, span);
            return bindable;
        }

        public static TBindable Column<TBindable>(this TBindable bindable, int column) where TBindable : BindableObject
        {
            bindable.SetValue(Grid.ColumnProperty, column);
            return bindable;
        }

        public static TBindable ColumnSpan<TBindable>(this TBindable bindable, int span) where TBindable : BindableObject
        {
            bindable.SetValue(Grid.ColumnSpanProperty, span);
            return bindable;
        }

        public static TElement Height<TElement>(this TElement element, double request) where TElement : VisualElement
        {
            element.HeightRequest = request;
            return element;
        }

        public static TElement Width<TElement>(this TElement element, double request) where TElement : VisualElement
        {
            element.WidthRequest = request;
            return element;
        }

        public static TView Margin<TView>(this TView view, double left, double top, double right, double bottom) where TView : View
        {
            view.Margin = new Thickness(left, top, right, bottom);
            return view;
        }

        public static TView Margin<TView>(this TView view, Thickness margin) where TView : View
        {
            view.Margin = margin;
            return view;
        }

        public static TLabel TextColor<TLabel>(this TLabel label, Color color) where TLabel : Label
        {
            label.TextColor = color;
            return label;
        }
    }
}
