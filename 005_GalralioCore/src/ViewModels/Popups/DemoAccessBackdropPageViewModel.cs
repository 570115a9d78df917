/*
 * Shows a message overlay with a title, text and one primary button, plus links to the terms of
 * use, the privacy policy and a support chat. UpdateData copies the texts from the navigation
 * parameter into reactive properties the view binds to. The primary button records true as the
 * overlay result, hides the overlay and only then runs the action supplied by the caller. The link
 * commands open URLs from settings in a browser or push the support chat page, and they leave the
 * overlay open.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Popups
{
    public class DemoAccessBackdropPageViewModel : BaseOverlayVm<MessageButtonBackdropPageNavigationParameter, bool>
    {
        readonly ISettingsService _settingsService;

        MessageButtonBackdropPageNavigationParameter _parameter;

        public DemoAccessBackdropPageViewModel(
            ISettingsService settingsService
            )
        {
            // The texts start empty, so bindings see non-null strings before UpdateData runs.
            Title = string.Empty;
            Message = string.Empty;
            PrimaryText = string.Empty;

            _settingsService = settingsService;

            PrimaryCommand = this.CreateCommandFromTask(PrimaryAsync);
            OpenTermsOfUseCommand = this.CreateCommandFromTask(OpenTermsOfUseAsync);
            OpenPrivacyPolicyCommand = this.CreateCommandFromTask(OpenPrivacyPolicyAsync);
            
            // Debounce is switched off for the chat command only; the other commands keep the
            // default of CreateCommandFromTask.
            ShowChatCommand = this.CreateCommandFromTask(ShowChatAsync, debounceMs: 0);
        }


        public ICommand ShowChatCommand { get; }
        public ICommand OpenTermsOfUseCommand { get; }
        public ICommand OpenPrivacyPolicyCommand { get; }

        public ICommand PrimaryCommand { get; }

        [Reactive]
        public string Title { get; private set; }

        [Reactive]
        public string Message { get; private set; }

        [Reactive]
        public string PrimaryText { get; private set; }
        

        public override void UpdateData(MessageButtonBackdropPageNavigationParameter parameter)
        {
            // A null parameter throws; PrimaryAsync later reads the stored parameter, so
            // UpdateData must run before the primary button is used.
            _parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
            Title = parameter.Title;
            Message = _parameter.Message;
            PrimaryText = _parameter.PrimaryText;
        }

        private async Task ButtonAction(Func<Task> action)
        {
            // Hiding is awaited first, so the caller's action runs after the overlay has been
            // dismissed.
            await HideAsync();
            await action.InvokeSafe();
        }

        private Task PrimaryAsync()
        {
            // Only this path sets a result of true; the link and chat commands never set a result.
            SetResult(true);
            return ButtonAction(_parameter.PrimaryAction);
        }

        Task OpenTermsOfUseAsync() => HProvider.Shared.BrowserOpenAsync(_settingsService.TermsOfUse);
        Task OpenPrivacyPolicyAsync() => HProvider.Shared.BrowserOpenAsync(_settingsService.PrivacyPolicy);
        
        Task ShowChatAsync() => NavigationManager.ShowSupportChatPageAsync(NavigationType.Push);
    }
}
