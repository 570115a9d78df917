/*
 * Wraps one onboarding step as a selectable item, copying its title, description and answers. It
 * creates one ProgressItemViewModel for each unit of the step's ItemProgressOccupation.
 * SetProgressColor then gives all of those segments the same colour.
 */
using System.Drawing;
using Galralio.Core.Models.RestRequests.Onboarding;
using Galralio.Core.ViewModels.Common;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Welcome.Items;

public class WelcomeProgressItemViewModel : SelectableItemVm<OnboardingItemProgress>
{
    public WelcomeProgressItemViewModel(OnboardingItemProgress model) : base(model)
    {
        Title = model.Title;
        Description = model.Description;
        // Assigns the model's array reference, so both objects share the same answer array.
        Answers = model.Answers;

        // The array length equals ItemProgressOccupation: 3 gives three segments and 0 gives none.
        // A negative value throws OverflowException.
        ProgressItems = new ProgressItemViewModel[model.ItemProgressOccupation];

        for (var i = 0; i < ProgressItems.Length; i++)
        {
            ProgressItems[i] = new ProgressItemViewModel();
        }
    }

    public ProgressItemViewModel[] ProgressItems { get; }

    [Reactive] public string Title { get; set; }

    [Reactive] public string Description { get; set; }

    [Reactive] public OnboardingItemAnswer[] Answers { get; set; }

    /// <summary>
    /// Sets the colour on each segment. With no segments, nothing changes.
    /// </summary>
    public void SetProgressColor(Color color)
    {
        foreach (var progressItem in ProgressItems)
        {
            progressItem.ProgressColor = color;
        }
    }
}
