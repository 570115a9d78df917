
/*
 * Offers two separate setups: the three-flag constructor leaves IsCreationMode false, and the
 * creation-mode constructor leaves IsPercentSelected, IsTelegramEnable and HasEmail false. No
 * value changes afterwards.
 */
namespace Galralio.Core.Navigation.Parameters
{
    public class SearchFilterPageNavigationParameter : INavigationParameter
    {
        public SearchFilterPageNavigationParameter(
            bool isPercentSelected,
            bool isTelegramEnable,
            bool hasEmail)
        {
            IsPercentSelected = isPercentSelected;
            IsTelegramEnable = isTelegramEnable;
            HasEmail = hasEmail;
        }

        public SearchFilterPageNavigationParameter(
            bool isCreationMode)
        {
            IsCreationMode = isCreationMode;
        }
        
        public bool IsPercentSelected { get; }
        
        public bool IsTelegramEnable { get; }
        
        public bool HasEmail { get; }
        
        public bool IsCreationMode { get; }
    }
}
