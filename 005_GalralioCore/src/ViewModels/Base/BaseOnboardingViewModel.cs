/*
 * Reads in-app communication entries from the settings service and, during construction, selects
 * banner entries and an onboarding card for the page. The constructor resolves ISettingsService,
 * creates ShowInAppCommunicationCommand, fills Banners, and, only when an onboarding entry
 * matches, fills the card's title, colours and close-button flag and creates OnboardingCommand and
 * OnboardingHideCommand. Every selection goes through GetInAppCommunications, which combines the
 * enabled flag, the target page name, the viewed state and a caller predicate. Hiding the card
 * disables its entry, sends a close event and marks it viewed. ShareViewModelClassName shows a
 * popup with the page class name when dev tools are enabled.
 */
using System;
using System.Linq;
using System.Reactive;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.InAppCommunications;
using Galralio.Core.Services.Rights;
using Galralio.Core.Services.Settings;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.InAppCommunication;

namespace Galralio.Core.ViewModels.Base;

public abstract class BaseOnboardingViewModel : BaseViewModel, IBaseOnboardingViewModel
{
    #region Properties

    [Reactive]
    public bool IsOnboardingVisible { get; private set; }

    public string OnboardingTitle { get; }

    public string OnboardingBackgroundColor { get; }

    public string OnboardingTextColor { get; }
    public bool? CloseCommandVisible { get; }

    public ReactiveCommand<InAppCommunicationModel[], bool> ShowInAppCommunicationCommand { get; }

    public ReactiveCommand<Unit, Unit> OnboardingCommand { get; }

    public ReactiveCommand<Unit, Unit> OnboardingHideCommand { get; }

    public InAppCommunicationModel[] Banners { get; private set; }

    protected bool ShowViewModelClassName { get; set; } = true;

    protected ISettingsService SettingsService { get; }

    #endregion

    #region Actions

    protected void InAppCommunicationAction(InAppCommunicationModel[] inAppCommunications)
    {
        // Opens the viewer at index 0 with the whole array; the returned task is not awaited.
        NavigationManager.ShowInAppCommunicationAsync(new InAppCommunicationSelectedModel { Model = inAppCommunications, Index = 0 });
    }

    #endregion

    #region Methods

    /// <summary>
    /// Compares against the runtime class name, so an entry with ShowRuleTarget equal to a derived
    /// page's class name targets that page.
    /// </summary>
    protected virtual bool GetInAppCommunicationRuleTarget(string showRuleTarget) => showRuleTarget == GetType().Name;

    /// <summary>
    /// Returns true for OnEnterPage and OnEnterPageOnce and false for every other rule type.
    /// </summary>
    protected virtual bool CheckInAppCommunicationShowRuleType(InAppCommunicationModel model)
    {
        InAppCommunicationShowRuleType ruleType = model.ShowRuleType;
        if (ruleType == InAppCommunicationShowRuleType.OnEnterPage)
        {
            return true;
        }
        if (ruleType != InAppCommunicationShowRuleType.OnEnterPageOnce)
        {
            return false;
        }

        return true;
    }

    protected InAppCommunicationModel[] GetInAppCommunications(
        Func<InAppCommunicationModel, bool> func,
        bool needCheckRule = true,
        InAppCommunicationShowRuleType showRuleType = InAppCommunicationShowRuleType.OnEnterPageOnce)
    {
        // An entry passes when it is enabled, its target matches (unless needCheckRule is false),
        // it has either never been viewed (no ViewedTime and no preference stored under its Id) or
        // has a rule type other than showRuleType, and func accepts it. A viewed OnEnterPageOnce
        // entry is therefore dropped, while an entry with another rule type is kept. Returns null
        // when the settings service or its data is null.
        return SettingsService?.InAppCommunicationsData?
                .Where(a => a.Enabled
                            && (!needCheckRule || GetInAppCommunicationRuleTarget(a.ShowRuleTarget))
                            && ((!a.ViewedTime.HasValue && !SettingsService.PreferencesContainsKey(a.Id.ToString()))
                                || a.ShowRuleType != showRuleType)
                            && func.Invoke(a))
                    .ToArray();
    }

    protected virtual bool ShowInAppCommunication(InAppCommunicationModel[] inAppCommunications)
    {
        if (inAppCommunications is null)
        {
            // A null argument means the entries are looked up here: those for this page with an
            // enter-page rule.
            inAppCommunications = GetInAppCommunications(CheckInAppCommunicationShowRuleType);
        }

        // A null or empty selection returns false, and no event is sent.
        if (inAppCommunications.IsNullOrEmpty())
        {
            return false;
        }

        // The open event carries the first entry's Id, or 0 if that entry is null.
        ClickstreamProvider.Instance.Send(new LorvitraOnboardingBarV1("open", inAppCommunications.FirstOrDefault()?.Id ?? 0));

        InAppCommunicationAction(inAppCommunications);

        return true;
    }

    private void HideOnBoarding()
    {
        // The card is hidden at once, even if no matching entry is found below.
        IsOnboardingVisible = false;
        if (GetInAppCommunications(OnBoardingShowRuleType) is not { } inAppCommunications)
        {
            return;
        }

        if (inAppCommunications.FirstOrDefault() is not { } inAppCommunication)
        {
            return;
        }

        // A disabled entry fails the Enabled check in GetInAppCommunications, so later queries
        // skip it.
        inAppCommunication.Enabled = false;
        
        SettingsService?.InAppCommunicationsData?.Update(item =>
            item = inAppCommunication);
        
        ClickstreamProvider.Instance.Send(new LorvitraOnboardingBarV1("close", inAppCommunication.Id));
        
        // If the service cannot be resolved, marking the entry as viewed is skipped.
        BaseCompositionRoot.Container.Resolve<IInAppCommunicationsService>()?.SetViewed(inAppCommunication, true);
        
    }

    private bool OnBoardingShowRuleType(InAppCommunicationModel model) =>
        model is not null && model.ShowRuleType == InAppCommunicationShowRuleType.OnPageOnBoarding;

    private bool OnBannerShowRuleType(InAppCommunicationModel model) =>
        model is not null && model.ShowRuleType == InAppCommunicationShowRuleType.OnPageOnBannerListing;

    public void ShareViewModelClassName()
    {
        // The popup appears only when this flag is true, the rights service resolves and dev tools
        // are enabled.
        if (!ShowViewModelClassName) return;

        IRightsService rightsService =  BaseCompositionRoot.Container.Resolve<IRightsService>();
        if (rightsService is null) return;
        if (!rightsService.DevToolsIsEnable) return;

        string name = GetType().Name;

        // The popup shows the class name with two actions: one copies it to the clipboard and the
        // other shares it.
        var message = new MessageButtonBackdropPageNavigationParameter(
            "f8f3be20-60a3-4f0a-a079-9bc12f4a4efa",
            "Имя страницы показа попапа",
            name,
            "Скопировать",
            () => HProvider.Shared.ClipboardSetTextAsync(name),
            "Поделиться",
            () => HProvider.Shared.ShareRequestAsync(name));

        // Shown without awaiting, so the method returns before the popup closes.
        NavigationManager.ShowPopupPageAsync(message).FireAndForget();
    }

    #endregion

    public BaseOnboardingViewModel()
    {
        // The service may be null; GetInAppCommunications then returns null, leaving Banners and
        // the onboarding card unset.
        SettingsService = BaseCompositionRoot.Container.Resolve<ISettingsService>();

        if (SettingsService is not null)
        {
            IsDemo = SettingsService.IsDemoAccess;
        }

        ShowInAppCommunicationCommand = this.CreateCommandFromFunc<InAppCommunicationModel[], bool>(ShowInAppCommunication);

        // Banners stays null unless at least one banner entry matches.
        if (GetInAppCommunications(OnBannerShowRuleType) is {} banners && banners.IsNotNullOrEmpty())
        {
            Banners = banners;
        }


        // These early returns leave IsOnboardingVisible false and OnboardingCommand and
        // OnboardingHideCommand null, so callers must handle null commands.
        if (GetInAppCommunications(OnBoardingShowRuleType) is not { } onboarding)
        {
            return;
        }

        if (onboarding?.FirstOrDefault() is not { } inAppCommunication)
        {
            return;
        }
        
        OnboardingTitle = inAppCommunication.Name;
        // A blank colour from the entry falls back to the CoreColors default; the text colour
        // below works the same way.
        OnboardingBackgroundColor = !string.IsNullOrWhiteSpace(inAppCommunication.OnboardingBackgroundColor) 
            ? inAppCommunication.OnboardingBackgroundColor 
            : CoreColors.onboardingCardHex;
        OnboardingTextColor = !string.IsNullOrWhiteSpace(inAppCommunication.OnboardingTextColor) 
            ? inAppCommunication.OnboardingTextColor 
            : CoreColors.onboardingTextHex;
        CloseCommandVisible = inAppCommunication.OnboardingCloseButton;
        IsOnboardingVisible = true;

        OnboardingCommand = this.CreateCommandFromAction(() =>
        {
            // The already filtered onboarding array is passed in, so ShowInAppCommunication skips
            // its own enter-page lookup.
            ShowInAppCommunicationCommand.InvokeCommand(onboarding);
        });        
        OnboardingHideCommand = this.CreateCommandFromAction(HideOnBoarding);
    }
}
