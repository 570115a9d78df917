/*
 * Wraps one onboarding answer as a selectable item and copies its id, image and label into
 * reactive properties.
 */
using Galralio.Core.Models.RestRequests.Onboarding;
using Galralio.Core.ViewModels.Common;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Welcome.Items;

public class WelcomeAnswerItemViewModel : SelectableItemVm<OnboardingItemAnswer>
{
    public WelcomeAnswerItemViewModel(OnboardingItemAnswer model) : base(model)
    {
        Id = model.Id;
        Image = model.Image;
        Label = model.Label;
        // The initial selection comes from the model's IsChecked flag, while this class's own
        // IsChecked property keeps its default false.
        IsSelected = model.IsChecked;
    }

    [Reactive] public int? Id { get; set; }

    [Reactive] public string Image { get; set; }

    [Reactive] public string Label { get; set; }

    [Reactive] public bool IsChecked { get; set; }
}
