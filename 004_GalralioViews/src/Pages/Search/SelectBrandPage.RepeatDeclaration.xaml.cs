using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Search
{
    public partial class SelectBrandPage : ToolbarContentPage<SelectBrandPageViewModel>
    {
    }
}
