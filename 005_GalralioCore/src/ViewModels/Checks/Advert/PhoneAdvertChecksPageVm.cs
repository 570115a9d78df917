/*
 * Checks adverts by a seller's phone number. Prepare can prefill the input from the "phone" URI
 * query. A check sends an analytics event and asks the search manager for adverts on that number.
 * Any adverts found open the grouped search results page; otherwise validation messages explain
 * what went wrong. GetItems loads the history of phone checks, and OpenCarCommand reruns a check
 * from a history entry.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Check;
using Galralio.Core.Managers.Search;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Checks.Advert;

public class PhoneAdvertChecksPageVm : BaseAdvertChecksPageVm
{
    private const string UriQeryPhoneKey = "phone";
    private readonly ICheckManager _checkManager;
    private readonly ISearchManager _searchManager;

    public PhoneAdvertChecksPageVm(ISearchManager searchManager,
        ICheckManager checkManager,
        IDialogsService dialogsService) : base(dialogsService, "По номеру телефона")
    {
        // Starts as true, so the history area counts as present until GetItems reports otherwise.
        HasItemPhone = true;

        Input.Validator = new PhoneValidator();

        _searchManager = searchManager;
        _checkManager = checkManager;

        OpenCarCommand = this.CreateCommandFromTask<AdvertResultItemViewModel>(OpenCarAsync);
    }

    #region Properties

    [Reactive]
    public bool HasItemPhone { get; set; }

    public ReactiveCommand<AdvertResultItemViewModel, System.Reactive.Unit> OpenCarCommand { get; }

    #endregion

    protected override async Task<IEnumerable<AdvertResultItemViewModel>> GetItems()
    {
        var adverts = await _checkManager
            .GetHistoryChecksAsync(default, ChecksType.Phone);

        // A null history gives false, because a null length is not greater than 0.
        HasItemPhone = adverts?.Length > 0;

        // No history is reported as null, the same as on the link check page.
        return HasItemPhone
            ? adverts
            : null!;
    }

    public override void Prepare(UriNavigationParameter param)
    {
        // A missing query value leaves the input empty instead of null.
        Input.Value = param.Queries.GetStringValue(UriQeryPhoneKey)!
            ?? string.Empty;
    }

    protected override Task<bool> CheckWithValidateAsync()
    {
        // The event is sent before any validation, so a blank-input attempt is counted too.
        ClickstreamProvider.Instance.Send(new LorvitraPhoneCheckFindV0());

        return OpenAdsByPhoneNumberAsync();
    }

    private async Task<bool> OpenAdsByPhoneNumberAsync()
    {
        string phone = Input.Value;

        if (string.IsNullOrWhiteSpace(phone))
        {
            Input.SetValidation(ValidationResult.Invalid("Введите номер телефона"));

            return false;
        }

        var response = await _searchManager
            .GetPhoneAdvertsAsync(phone, true);

        // Only an explicit failure lands here; a null response falls through to the "not found"
        // message below.
        if (response?.Success == false)
        {
            // The server message becomes the validation error, even when it is blank.
            Input.SetValidation(ValidationResult.Invalid(response.Message));

            if (string.IsNullOrWhiteSpace(response.Message))
            {
                // Failures still return true; they are reported through Input validation, not
                // through the result.
                return true;
            }

            // A message mentioning a substitute number adds a dialog asking for the seller's real
            // number.
            if (response.Message.Contains("Подменный номер", StringComparison.InvariantCultureIgnoreCase))
            {
                await dialogsService.AlertAsync("Один и тот же подменный номер в разный\nпериод времени может быть у разных\nпродавцов. Введите реальный номер\nпродавца.", null, "Ок");
            }

            return true;
        }

        var adverts = response?.Data;
        if (adverts is { Length: > 0 })
        {
            // The item actions command is passed on so the results page can show actions for each
            // advert.
            await NavigationManager
                .SearchItemsGroupPageAsync(
                    adverts,
                    phone,
                    showActionsCommand: ShowItemActionsCommand);

            return true;
        }

        if (!string.IsNullOrWhiteSpace(phone))
        {
            // Reached when the response had no adverts, or when there was no response at all.
            Input.SetValidation(ValidationResult.Invalid("Не найден в базе Galralio"));
        }

        return true;
    }

    protected override void OpenAdvertAnalytics(
        long advertId)
    {
        ClickstreamProvider
            .Instance
            .Send(new LorvitraAdClickV1(
                advertId,
                "phone_check"));
    }

    #region Commands

    /// <summary>
    /// A history tap sends its own event, copies the number into the input and then runs the same
    /// lookup as a manual check.
    /// </summary>
    private Task OpenCarAsync(AdvertResultItemViewModel obj)
    {
        ClickstreamProvider.Instance.Send(new LorvitraPhoneCheckFromHistoryV0());

        Input.Value = obj.Number;

        return OpenAdsByPhoneNumberAsync();
    }

    #endregion
}
