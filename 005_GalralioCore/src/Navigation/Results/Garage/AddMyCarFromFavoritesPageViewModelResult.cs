/*
 * Result listing favorite ids to add as cars with optional purchase details; the id array starts
 * empty, not null.
 */
using Galralio.Core.Models.Dto.Garage;

namespace Galralio.Core.Navigation.Results.Garage;

public class AddMyCarFromFavoritesPageViewModelResult : INavigationResult
{
    public int[] FavoritesToAdd { get; set; } = [];
    public PurchaseDetailsContainer PurchaseDetails { get; set; }
}
