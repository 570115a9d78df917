using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Resources;
using Galralio.Core.Utils;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Core.ViewModels.Search.Filter.Common;
using Galralio.Core.ViewModels.Search.Filter.Common.Subway;
using Galralio.Core.ViewModels.Search.Filter.Criteria;
using Galralio.Resources;
using Galralio.Views.Base;
using Syncfusion.XForms.PopupLayout;
using Syncfusion.XForms.TextInputLayout;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Search;

[PagePresentation(typeof(NewSearchFilterPageViewModel))]
public partial class NewSearchFilterPage : ToolbarContentPage<NewSearchFilterPageViewModel>
{
}
