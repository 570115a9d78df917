/*
 * Overlay offered when an SMS code does not arrive. It receives the phone number and lets the user
 * switch to login verification by an outgoing call. On success it opens the call verification page
 * and hides itself. If no call data is generated, it stays open.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Authorization.Popups
{
    public class CodeDidNotComePageViewModel : BaseOverlayVm<string, bool>
    {
        private readonly IAccountManager _accountManager;

        public CodeDidNotComePageViewModel(IAccountManager accountManager) =>
            (_accountManager, OutCallCommand) = (accountManager, this.CreateCommandFromTask(OutCallAsync));

        public ICommand OutCallCommand { get; }

        [Reactive]
        public string PhoneNumber { get; private set; }

        public override void UpdateData(string parameter)
        {
            // A null parameter keeps the current number.
            if (parameter is null)
            {
                return;
            }

            PhoneNumber = parameter;
        }

        private async Task OutCallAsync()
        {
            // The event is tagged with the class name passed through RemoveVM.
            ClickstreamProvider.Instance.Send(new LorvitraAuthorizationAuthByCallV0(
                nameof(CodeDidNotComePageViewModel).RemoveVM()));

            // The request uses the cleaned number, while the next page receives PhoneNumber as it
            // is shown.
            var phone = PhoneUtils.GetCleanNumberWithoutCountryCode(PhoneNumber);
            var response = await _accountManager.GenerateVerificationPhoneAsync(phone, UserAuthorizationActionType.Login);
            // With no generated call data, the overlay stays open and no navigation happens.
            if (response is null)
            {
                return;
            }

            var navigationParams = new PhoneOutcomeVerificationPageNavigationParameter
            {
                GenerateVerificationPhoneResponse = response,
                UserPhoneNumber = PhoneNumber,
                AuthorizationActionType = UserAuthorizationActionType.Login
            };

            await NavigationManager.ShowPhoneOutcomeVerificationPageAsync(navigationParams);
            // Hidden only after navigation. HideCommand may be null, and then nothing is invoked.
            HideCommand?.InvokeCommand();
        }
    }
}
