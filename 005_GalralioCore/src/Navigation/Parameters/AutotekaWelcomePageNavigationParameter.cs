/*
 * Welcome page parameter that always carries a one-element array holding the Autoteka check type,
 * plus a flag for sample mode.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Navigation.Parameters
{
    public class AutotekaWelcomePageNavigationParameter : NavigationParameter<ChecksType[]>
    {
        public AutotekaWelcomePageNavigationParameter(bool isSample)
            : base(new[] { ChecksType.Autoteka }) => IsSample = isSample;
        
        public bool IsSample { get; }
    }
}
