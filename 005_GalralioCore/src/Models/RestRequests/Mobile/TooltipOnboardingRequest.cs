/*
 * Names the tooltip onboarding a request concerns, as a TooltipOnboardings value.
 */
using System.Text.Json.Serialization;
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestRequests.Mobile
{
	public class TooltipOnboardingRequest
	{
		public TooltipOnboardings Onboarding { get; set; }
	}
}
