using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Tariffs
{
    public partial class NewTariffsGroupPage : TransparentToolbarContentPage<NewTariffsGroupPageViewModel>
    {
    }
}
