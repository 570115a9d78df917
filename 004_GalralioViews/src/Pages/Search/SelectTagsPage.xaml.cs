/*
 * Declares the page typed to SelectTagsPageViewModel, built on a toolbar content page base, which
 * loads its XAML layout on construction.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(SelectTagsPageViewModel))]
    public partial class SelectTagsPage : ToolbarContentPage<SelectTagsPageViewModel>
    {
        public SelectTagsPage() : base(false)
        {
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
