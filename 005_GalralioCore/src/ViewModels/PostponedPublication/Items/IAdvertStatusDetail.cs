using Galralio.Core.Enums;

namespace Galralio.Core.ViewModels.PostponedPublication.Items
{
    /// <summary>
    /// The editor shown under a favourite status for its extra data (price, deadline or reason).
    /// </summary>
    public interface IAdvertStatusDetail
    {
        FavoriteAdvertStatusType StatusType { get; }
    }
}
