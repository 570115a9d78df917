/*
 * Result with the selected models and, optionally, the selected generations, both as constant
 * model DTO arrays.
 */
using Galralio.Core.Models.Dto.Client;

namespace Galralio.Core.Navigation.Results;

public class SelectModelOrGenerationPageViewModelNavigationResult : INavigationResult
{
    public SelectModelOrGenerationPageViewModelNavigationResult(
        ConstantModelDto[] selectedModels,
        ConstantModelDto[] selectedGenerations = null)
    {
        SelectedModels = selectedModels;
        // Null when only models are chosen, since the generations argument defaults to null.
        SelectedGenerations = selectedGenerations;
    }

    public ConstantModelDto[] SelectedModels { get; set; }

    public ConstantModelDto[] SelectedGenerations { get; set; }
}
