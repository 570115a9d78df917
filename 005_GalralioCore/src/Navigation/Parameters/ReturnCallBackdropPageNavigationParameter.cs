/*
 * Carries callback call response data and an optional call source; when no source is passed,
 * CallbackCallSource stays null, which is distinct from every enum value.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.Tariffs;

namespace Galralio.Core.Navigation.Parameters
{
    public class ReturnCallBackdropPageNavigationParameter : INavigationParameter
    {
        public ReturnCallBackdropPageNavigationParameter(CallbackCallResponse callInfo, CallbackCallSource? callbackCallSource = null)
        {
            CallInfo = callInfo;
            CallbackCallSource = callbackCallSource;
        }

        public CallbackCallResponse CallInfo { get; }

        public CallbackCallSource? CallbackCallSource { get; }
    }
}
