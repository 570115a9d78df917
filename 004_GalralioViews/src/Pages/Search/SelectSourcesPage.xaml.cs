/*
 * Pairs a XAML page with SelectSourcesPageViewModel through the PagePresentation attribute,
 * passing false to the toolbar base before loading its markup.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Search;

[PagePresentation(typeof(SelectSourcesPageViewModel))]
public partial class SelectSourcesPage : ToolbarContentPage<SelectSourcesPageViewModel>
{
    public SelectSourcesPage() : base(false)
    {
        // Builds the controls declared in the matching XAML markup.
        InitializeComponent();
    }
}
