/*
 * Explicit rules 1 to 7 for when an in-app communication is shown; zero has no name.
 */
namespace Galralio.Core.Enums;

public enum InAppCommunicationShowRuleType
{
    OnEnterStoriesPage = 1,
    OnEnterPage = 2,
    OnEnterPageOnce = 3,
    OnPageOnBoarding = 4,
    BlockPage = 5,
    OnPageOnBannerListing = 6,
    EveryStart = 7,
}
