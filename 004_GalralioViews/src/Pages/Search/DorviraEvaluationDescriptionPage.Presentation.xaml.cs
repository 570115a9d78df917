using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search;
using Galralio.Views.Base;
using ReactiveUI.XamForms;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(DorviraEvaluationDescriptionPageViewModel))]
    public partial class DorviraEvaluationDescriptionPage : ToolbarContentPage<DorviraEvaluationDescriptionPageViewModel>
    {
        
    }
}
