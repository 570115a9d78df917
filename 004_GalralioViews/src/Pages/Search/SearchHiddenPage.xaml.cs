/*
 * Declares a XAML page tied to SearchHiddenPageViewModel by the PagePresentation attribute,
 * passing false to its base constructor.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search;

namespace Galralio.Views.Pages.Search;

[PagePresentation(typeof(SearchHiddenPageViewModel))]
public partial class SearchHiddenPage
{
    /// <summary>
    ///     Ctor
    /// </summary>
    public SearchHiddenPage()
        : base(false)
    {
        // Builds the elements declared in the page's XAML.
        InitializeComponent();
    }
}
