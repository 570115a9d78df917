/*
 * Passes two arrays of checks types: the first becomes Data through the generic base and the
 * second is kept as AvailableTypes; both are stored as references, not copies.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.ViewModels;
using Galralio.Core.ViewModels.PopupsViewModel;

namespace Galralio.Core.Navigation.Parameters
{
    public class ChecksHistoryFilterNavigationParameter : NavigationParameter<ChecksType[]>
    {
        public ChecksHistoryFilterNavigationParameter(
            ChecksType[] data,
            ChecksType[] availableTypes) : base(data)
        {
            AvailableTypes = availableTypes;
        }

        public ChecksType[] AvailableTypes { get; }
    }
}
