/*
 * Declares a Xamarin.Forms page with compiled XAML, marked by PagePresentation for
 * SelectBodyTypePageViewModel and built on ToolbarContentPage.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(SelectBodyTypePageViewModel))]
    public partial class SelectBodyTypePage : ToolbarContentPage<SelectBodyTypePageViewModel>
    {
        /// <summary>
        /// Passes false to the ToolbarContentPage constructor, then InitializeComponent loads the
        /// page's compiled XAML layout.
        /// </summary>
        public SelectBodyTypePage() : base(false) => InitializeComponent();
    }
}
