// Stand-in for ReactiveUI.Validation.Extensions, as the app calls it: BindInOut binds a view
// model's validity or error state to a field both ways (view model to view and back), on
// ReactiveUI's own two-way binding.
using System;
using System.Linq.Expressions;
using ReactiveUI;

namespace ReactiveUI.Validation.Extensions
{
    public static class ViewForExtensions
    {
        public static IReactiveBinding<TView, (object view, bool isViewModel)> BindInOut<TView, TViewModel, TVMProp, TVProp>(
            this TView view,
            TViewModel viewModel,
            Expression<Func<TViewModel, TVMProp>> viewModelProperty,
            Expression<Func<TView, TVProp>> viewProperty)
            where TView : class, IViewFor
            where TViewModel : class
        {
            if (view == null)
                throw new ArgumentNullException(nameof(view));

            return view.Bind(viewModel, viewModelProperty, viewProperty);
        }
    }
}
