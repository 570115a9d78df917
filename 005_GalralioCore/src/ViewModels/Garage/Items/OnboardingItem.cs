/*
 * Turns an onboarding model into the title, text and image link of one onboarding item, choosing
 * the image by the app theme.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Services;
using Galralio.Core.ViewModels.Base.Items;

namespace Galralio.Core.ViewModels.Garage.Items
{
    public class OnboardingItem : BaseItemViewModel
    {
        public OnboardingItem(OnboardingModel onboarding)
        {
            // Null title and content become empty strings, so bindings never receive null text.
            Title = onboarding.Title ?? string.Empty;
            Content = onboarding.Content ?? string.Empty;
            var isDarkTheme = HProvider.Shared.UserAppTheme == HOSAppTheme.Dark;
            // The dark image is used only in dark theme and only when IsUrl accepts it. Otherwise
            // the regular image is used, with null replaced by an empty string.
            ImageUrl = isDarkTheme && onboarding.DarkImageUrl.IsUrl()
                ? onboarding.DarkImageUrl 
                : onboarding.ImageUrl ?? string.Empty;
        }

        public string Title { get; set; }
        public string Content { get; set; }
        public string ImageUrl { get; set; }
    }
}
