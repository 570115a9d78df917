/*
 * Carries a link string back from the add-car-by-link page, defaulting to empty.
 */
namespace Galralio.Core.Navigation.Results.Garage;

public class AddMyCarFromLinkPageViewModelResult
{
    public string Link { get; set; } = string.Empty;
}
