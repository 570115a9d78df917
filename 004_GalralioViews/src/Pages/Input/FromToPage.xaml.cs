/*
 * Shows the overlay page for FromToPageViewModel and, once a view model is bound, hides both title
 * labels and the "to" spinner when that view model reports no "to" items.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Input;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;
using Xamarin.Forms.Xaml.Internals;

using System;
using System.CodeDom.Compiler;
using Galralio.Core.Resources;
using Galralio.Views.Base.Overlay;
using Galralio.Views.Controls;
using Type = System.Type;

namespace Galralio.Views.Pages.Input
{
    [PagePresentation(typeof(FromToPageViewModel))]
    public partial class FromToPage:OverlayView<FromToPageViewModel>
    {
        public FromToPage()
        {
            InitializeComponent();
        }


        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Returns when the view model is null or HasItemsTo is true, because null != false is
            // true; only an explicit false collapses the layout.
            if (ViewModel?.HasItemsTo != false)
                return;

            FromLabelTitle.IsVisible = false;
            ToLabelTitle.IsVisible = false;
            ToSpinner.IsVisible = false;
            // Zero row heights stop the hidden controls from leaving empty space.
            FromLabelTitleRow.Height = 0;
            ToLabelTitleRow.Height = 0;
            ToSpinnerRow.Height = 0;
        }
    }
}
