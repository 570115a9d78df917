/*
 * Fixes the generic checks history page model to a navigation parameter carrying an array of check
 * types. All four services are forwarded to the base unchanged.
 */
using Galralio.Core.Enums;
using Galralio.Core.Managers.Check;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.ChecksInfo;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.ViewModels.Checks.Car
{
    /// <summary>
    /// The constructor adds nothing of its own; all behaviour comes from the generic base.
    /// </summary>
    public sealed class ChecksHistoryPageVm : ChecksHistoryPageVm<NavigationParameter<ChecksType[]>>
    {
        public ChecksHistoryPageVm(
            ICheckManager checkManager,
            ISettingsService settingsService,
            IChecksInfoService checksInfoService,
            IGarageManager garageManager)
            : base(
                  checkManager,
                  settingsService,
                  checksInfoService,
                  garageManager)
        {

        }
    }
}
