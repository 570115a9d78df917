/*
 * Drives a backdrop overlay where the user requests a phone callback and is then steered to a
 * trial, the training page or the support chat. UpdateData must run first: it stores the
 * navigation parameter, fills the phone field and picks the opening texts depending on whether an
 * application already exists. The primary button validates the phone and sends the request, then
 * on its first successful press swaps the texts for a trial offer or a training prompt. A later
 * press acts on that offer and hides the overlay. The secondary button either turns the "already
 * applied" screen back into the request form or opens the free business tariff page, and the third
 * opens support.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Models.RestResponses.Tariffs;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;
using System;
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Tariffs
{
    public class ReturnCallBackdropPageViewModel : BaseOverlayVm<ReturnCallBackdropPageNavigationParameter, bool>
    {
        private readonly ISettingsService _settingsService;
        private readonly ITariffsManager _tariffManager;
        private readonly IDialogsService _dialogsService;
        private readonly IAccountManager _accountManager;
        private readonly IAuthorizationService _authorizationService;

        /// <summary>
        /// Set only by UpdateData; every command reads it, so they depend on UpdateData having run.
        /// </summary>
        private ReturnCallBackdropPageNavigationParameter _parameter;
        /// <summary>
        /// Stays null until a send succeeds and the form status is fetched; FirstButtonAsync treats
        /// null as failure, and once set it is not cleared.
        /// </summary>
        private CallbackCallResponse _callbackCallInfo;
        /// <summary>
        /// Becomes true on the first primary press that gets callback info, switching
        /// FirstButtonAsync from showing the follow-up texts to acting on them and stopping
        /// SecondaryAsync from resetting the form.
        /// </summary>
        private bool _isClicked;

        /// <summary>
        /// Derived from CallInfo in UpdateData: true when the trial has not yet been activated.
        /// </summary>
        private bool? _canApplyDemoPeriod;
        private bool? _sendRequest;

        public ReturnCallBackdropPageViewModel(
            ISettingsService settingsService,
            ITariffsManager tariffsManager,
            IDialogsService dialogsService,
            IAccountManager accountManager,
            IAuthorizationService authorizationService)
        {
            // All texts start empty so bindings never see null before UpdateData fills them.
            this.Title = string.Empty;
            this.Message = string.Empty;
            this.PrimaryText = string.Empty;
            this.SecondaryText = string.Empty;
            this.ThirdText = string.Empty;
            _settingsService = settingsService;
            _tariffManager = tariffsManager;
            _dialogsService = dialogsService;
            _accountManager = accountManager;
            _authorizationService = authorizationService;
            this.SecondaryCommand = this.CreateCommandFromTask(SecondaryAsync, useIsBusyWrapper: false);
            this.ThirdCommand = this.CreateCommandFromTask(ThirdAsync, useIsBusyWrapper: false);
            this.OpenPrivacyPolicyCommand = this.CreateCommandFromTask(OpenPrivacyPolicyAsync, useIsBusyWrapper: false);
            this.FirstButtonCommand = this.CreateCommandFromTask(FirstButtonAsync, useIsBusyWrapper: false);
            this.Phone = new InputEntity<string>();
        }

        public ICommand FirstButtonCommand { get; }

        public ICommand SecondaryCommand { get; }

        public ICommand ThirdCommand { get; }

        public ICommand OpenPrivacyPolicyCommand { get; }

        #region Properties

        [Reactive]
        public string Title { get; private set; }

        [Reactive]
        public string Message { get; private set; }

        [Reactive]
        public string PrimaryText { get; private set; }

        [Reactive]
        public string SecondaryText { get; private set; }

        [Reactive]
        public string ThirdText { get; private set; }

        [Reactive]
        public InputEntity<string> Phone { get; set; }

        [Reactive]
        public bool IsSecondInfoVisible { get; set; }

        [Reactive]
        public HTextAlignment TitleAlignment { get; set; }

        public override void UpdateData(ReturnCallBackdropPageNavigationParameter parameter)
        {
            _parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
            _sendRequest = parameter.CallInfo.HasApplication;
            _canApplyDemoPeriod = !parameter.CallInfo.TrialActivated;

            this.Phone.Validator = new PhoneValidator();
            // The stored phone is pre-filled in masked form; with no user info or no phone the
            // field starts empty.
            this.Phone.Value = (_settingsService.UserInfo?.Phone)?.ToPhoneMask() ?? string.Empty;
            // With an existing application the overlay opens on an "already applied" screen
            // offering another request or support, with no primary button text.
            if (_sendRequest == true)
            {
                this.IsSecondInfoVisible = true;
                this.Title = "Вы уже оставили заявку";
                this.Message = "Если мы\u00A0еще не\u00A0позвонили или у вас остались вопросы, напишите нашей поддержке\u00A0— поможем разобраться.";
                this.PrimaryText = string.Empty;
                this.SecondaryText = "Оставить еще заявку";
                this.ThirdText = "Написать в поддержку";
            }
            else
            {
                this.Title = parameter.CallInfo.Title;
                this.Message = _parameter.CallInfo.Message;
                this.PrimaryText = "Жду звонка";
            }
        }

        #endregion

        #region Private methods

        private async Task SecondaryAsync()
        {
            // Only on the "already applied" screen before any primary press: swap to the request
            // form texts and stay on the overlay instead of navigating.
            if (!_isClicked && _parameter.CallInfo.HasApplication)
            {
                this.IsSecondInfoVisible = false;
                this.Title = _parameter.CallInfo.Title;
                this.Message = _parameter.CallInfo.Message;
                this.PrimaryText = "Жду звонка";
                this.SecondaryText = string.Empty;
                this.ThirdText = string.Empty;
                return;
            }

            // The overlay is hidden before navigating to the free business tariff page, which is
            // where "Что за тариф" leads after the trial offer.
            HideCommand?.InvokeCommand();
            await NavigationManager.NavigateAsync<FreeBusinessTariffPageViewModel>();
        }

        private Task ThirdAsync()
        {
            HideCommand?.InvokeCommand();
            return NavigationManager.ShowSupportChatPageAsync();
        }

        private async Task SendRequestAsync()
        {
            // The request carries the phone text as typed, with its mask, together with the source
            // from the navigation parameter.
            var request = new CallbackCallRequest(this.Phone.Value, _parameter.CallbackCallSource);

            // The status is fetched only after the send reports success; a failed send shows the
            // network toast and leaves _callbackCallInfo as it was.
            if (await _tariffManager.SendCallbackCallApplicationAsync(request))
                _callbackCallInfo = await _tariffManager.GetCallbackCallFormStatusAsync();
            else
                ShowToast();
        }

        private Task OpenPrivacyPolicyAsync() => HProvider.Shared.BrowserOpenAsync(_settingsService.PrivacyPolicy);

        private void ShowToast()
            => _dialogsService.Toast("Проблемы с сетью", backgroundColor: CoreColors.BorderDanger);

        private async Task FirstButtonAsync()
        {
            // Validation runs on every press, and an invalid phone stops here before any request
            // is sent.
            this.Phone.RequestValidation();
            if (!this.Phone.IsValidationValid)
                return;

            // Each press sends a new callback request, including the press that acts on the offer
            // shown after the first.
            await SendRequestAsync();
            if (_callbackCallInfo == null)
            {
                ShowToast();
                return;
            }

            // First successful press with the trial still available: show the Business trial offer
            // and keep the overlay open.
            if (!_isClicked && _canApplyDemoPeriod == true)
            {
                _isClicked = true;
                this.IsSecondInfoVisible = true;
                this.Title = "Попробуйте тариф Бизнес, пока мы\u00A0набираем ваш\u00A0номер";
                this.Message = "Первые 15 минут — бесплатно. Этого хватит, чтобы выбрать хорошее авто, проверенное по Автотеке.";
                this.PrimaryText = "Попробовать";
                this.SecondaryText = "Что за тариф";
                return;
            }

            // First successful press when the trial was already used: show a centred "we'll call
            // soon" message that offers training.
            if (!_isClicked && _canApplyDemoPeriod == false)
            {
                _isClicked = true;
                this.IsSecondInfoVisible = true;
                this.TitleAlignment = HTextAlignment.Center;
                this.Title = "Скоро позвоним 🙌";
                this.Message = "А\u00A0пока можно посмотреть вебинары от\u00A0экспертов\u00A0— там есть чему поучиться";
                this.PrimaryText = "Перейти к обучению";
                return;
            }

            // Reached only after _isClicked is set; because UpdateData always assigns
            // _canApplyDemoPeriod, this picks the trial or the training path.
            if (_canApplyDemoPeriod == true)
                await ContinueTariffAsync();
            else
                OpenTrainingPageAsync();

            // The trial path also hides the overlay inside ContinueTariffAsync, after navigating.
            HideCommand?.InvokeCommand();
        }

        private void OpenTrainingPageAsync()
        {
            // The analytics event is sent before the training page is shown, and that call is not
            // awaited.
            ClickstreamProvider.Instance.Send(new LorvitraMainNewbieTrainingV0());
            NavigationManager.ShowTrainingPage();
        }

        private async Task ContinueTariffAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraDemoPeriodOpenV1());
            // Success re-checks authorization, failure shows a confirm dialog; either way the user
            // is then taken to the default tab.
            var success = await _accountManager.ActivateTrialTariffAsync();
            if (success)
            {
                await _authorizationService.CheckAuthAsync();
            }
            else
            {
                await _dialogsService.NewConfirmAsync(string.Empty, "Не удалось активировать пробный период. Попробуйте позже.", "Понял");
            }

            // The page name sent with the tariff event is resolved from this view model's type.
            var pageName = RegistrationViews.GetPageName(GetType());
            ClickstreamProvider.Instance.Send(new LorvitraMainTariffV1(pageName));
            await NavigationManager.NavigateToTabbedPageAsync(ConstantsBuild.DefaultTabbedPageTab);
            HideCommand?.InvokeCommand();
        }

        #endregion
    }
}
