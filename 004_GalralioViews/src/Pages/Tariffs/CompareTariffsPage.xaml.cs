using System.Reactive.Disposables;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Tariffs;

[PagePresentation(typeof(CompareTariffsPageViewModel))]
public partial class CompareTariffsPage : ToolbarContentPage<CompareTariffsPageViewModel>
{
    /// <summary>
    /// Passes false so the toolbar frame is not built in its default mode.
    /// </summary>
    public CompareTariffsPage() : base(false)
    {
        // The comparison screen has no XAML; its layout is built in code.
        BindProperties();
    }
}
