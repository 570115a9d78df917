/*
 * Result with the selected models as dictionary items and the selected generations as constant
 * model DTOs; unlike the model-or-generation result, both arguments are required, though either
 * may still be null.
 */
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.Navigation.Results;

public class SelectModelPageViewModelNavigationResult : INavigationResult
{
    public SelectModelPageViewModelNavigationResult(
        DictionaryItemModelDto[] selectedModels,
        ConstantModelDto[] selectedGenerations)
    {
        SelectedModels = selectedModels;
        SelectedGenerations = selectedGenerations;
    }
    
    public DictionaryItemModelDto[] SelectedModels { get; set; }

    public ConstantModelDto[] SelectedGenerations { get; set; }
}
