/*
 * Plain data for one onboarding step: its number, texts, a count used for progress segments, and
 * its answer options.
 */
using Galralio.Core.Models.RestRequests.Onboarding;

namespace Galralio.Core.ViewModels.Welcome.Items;

public class OnboardingItemProgress
{
    public int Step { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    public int ItemProgressOccupation { get; set; }

    /// <summary>
    /// Starts as an empty array, so reading it is safe until null is assigned.
    /// </summary>
    public OnboardingItemAnswer[] Answers { get; set; } = System.Array.Empty<OnboardingItemAnswer>();
}
