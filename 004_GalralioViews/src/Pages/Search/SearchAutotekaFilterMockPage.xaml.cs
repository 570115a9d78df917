/*
 * Declares a Xamarin.Forms page that the PagePresentation attribute links to
 * SearchAutotekaFilterMockPageViewModel, built on ToolbarContentPage and constructed with false
 * passed to its base.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search;

/// <summary>
/// Страница проверки Автотеки
/// </summary>
[PagePresentation(typeof(SearchAutotekaFilterMockPageViewModel))]
public partial class SearchAutotekaFilterMockPage : ToolbarContentPage<SearchAutotekaFilterMockPageViewModel>
{
    /// <summary>
    /// Создать экземпляр SearchAutotekaFilterMockPage
    /// </summary>
    public SearchAutotekaFilterMockPage() : base(false)
    {
        // Loads the layout declared in the page's XAML, after the base constructor has run.
        InitializeComponent();
    }
}
