/*
 * Supplies the list item templates and binding helpers for the garage cars page. Each template's
 * factory builds one item view and binds its BindingContext to ".", so the view receives the list
 * item itself; each helper returns a Binding whose path is a view-model property name.
 */
using System.Reactive.Linq;
using Galralio.Core.ViewModels.Garage;
using Galralio.Views.Base;
using Galralio.Views.Pages.Garage.Items;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Garage
{
    public partial class MyCarsPage : ToolbarContentPage<MyCarsPageViewModel>
    {
        /// <summary>
        /// The getter builds a new DataTemplate on every access.
        /// </summary>
        private static DataTemplate GoalTemplate => new DataTemplate(() =>
        {
            // A 2-unit bottom margin separates stacked goal rows.
            var view = new GoalWithVerticalProgressItemView
            {
                Margin = new Thickness(0, 0, 0, 2)
            };
            view.SetBinding(BindableObject.BindingContextProperty, ".");
            return view;
        });

        private static DataTemplate GarageCarTemplate => new DataTemplate(() =>
        {
            var view = new Items.GarageCarItem();
            view.SetBinding(BindableObject.BindingContextProperty, ".");
            return view;
        });

        /// <summary>
        /// nameof keeps the binding path matching the view-model property if it is renamed.
        /// </summary>
        private static Binding IsSkeletonBinding() =>
            new Binding(nameof(MyCarsPageViewModel.IsSkeleton));

        private static Binding ShowSearchCommandBinding() =>
            new Binding(nameof(MyCarsPageViewModel.ShowSearchCommand));

        private static Binding AddMyCarCommandBinding() =>
            new Binding(nameof(MyCarsPageViewModel.AddMyCarCommand));
    }
}
