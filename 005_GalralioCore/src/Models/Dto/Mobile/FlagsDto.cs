/*
 * Carries client flags: whether an email is needed, optional mailing and onboarding switches, and
 * an action string.
 */
namespace Galralio.Core.Models.Dto.Mobile
{
    public sealed class FlagsDto
    {
        public bool NeedEmail { get; set; }
        
        public bool? AllowAdsOrInfoMailing { get; set; }
        
        public string Action { get; set; }
        
        public bool? ShowOnboarding { get; set; }
    }
}
