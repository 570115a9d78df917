/*
 * Result with the selected brand DTOs and a flag, IsBrandsExclude, marking the selection as a list
 * of brands to exclude.
 */
using Galralio.Core.Models.Dto.Client;

namespace Galralio.Core.Navigation.Results;

public class SelectBrandPageViewModelNavigationResult : INavigationResult
{
    public SelectBrandPageViewModelNavigationResult(ConstantModelDto[] selectedMarks, bool isBrandsExclude)
    {
        IsBrandsExclude = isBrandsExclude;
        SelectedMarks = selectedMarks;
    }

    public bool IsBrandsExclude { get; set; }

    public ConstantModelDto[] SelectedMarks { get; set; }
}
