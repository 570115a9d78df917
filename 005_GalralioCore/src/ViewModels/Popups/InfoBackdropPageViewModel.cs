/*
 * Overlay view model that displays a chips info DTO with a chosen text alignment, both copied from
 * the navigation parameter in UpdateData.
 */
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Auction;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;

#nullable disable

namespace Galralio.Core.ViewModels.Popups;

public class InfoBackdropPageViewModel : BaseOverlayVm<InfoPageNavigationParameter, ChipsInfoDto>
{
    public ChipsInfoDto Info { get; set; }
    public HTextAlignment TextAlignment { get; private set; }

    public override void UpdateData(InfoPageNavigationParameter parameter)
    {
        // A null parameter leaves Info and TextAlignment at their earlier values instead of
        // clearing them.
        if (parameter is null)
        {
            return;
        }

        Info = parameter.InfoPageDto;
        TextAlignment = parameter.TextAlignment;
    }
}
