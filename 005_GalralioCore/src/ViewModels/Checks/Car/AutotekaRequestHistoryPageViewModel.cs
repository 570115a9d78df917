/*
 * Lets the user type a car plate number or VIN, check it against the Autoteka preview service and
 * keep a saved list of past requests. The list lives in the settings service: AddToRequestHistory
 * writes it there and ReloadRequestHistory rebuilds the bound collection from it. Each change to
 * Number goes through a short main-thread delay, then through ReformatNumberAndRequestHistory,
 * which trims the text and highlights the match in every history row. A check runs
 * CheckWithValidateAsync (which sends an analytics event) and then CheckAsync; it can be started
 * by the Check button or by tapping a history row.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Common.Utils;
using Galralio.Core.Managers.Check;
using Galralio.Core.Models;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Mappers;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Checks.Advert;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Checks.Car
{
    public class AutotekaRequestHistoryPageViewModel : BaseCarChecksPageVm
    {
        private readonly ICheckManager _checkManager;
        private readonly ISettingsService _settingsService;

        public AutotekaRequestHistoryPageViewModel(
            IDialogsService dialogsService,
            ICheckManager checkManager,
            ISettingsService settingsService)
            : base(dialogsService, string.Empty, string.Empty)
        {
            _checkManager = checkManager;
            _settingsService = settingsService;
            
            ShowAlert = false;
            RequestHistory = new MvxObservableCollection<AutotekaRequestHistoryItem>();
            ReloadRequestHistoryCommand = this.CreateCommandFromAction(ReloadRequestHistory);
            SelectRequestHistoryItemCommand = this.CreateCommandFromTask<AutotekaRequestHistoryItem>(SelectRequestHistoryItem);
            // After the 2 ms delay, a value is passed on only if Number still holds it, so faster
            // edits drop the older value. Each value that gets through is stripped of disallowed
            // characters, cut to 17 characters, and used to re-highlight the history rows.
            this
                .WhenAnyValue(o => o.Number)
                .Delay(TimeSpan.FromMilliseconds(2), RxApp.MainThreadScheduler)
                .Where(o => o == Number)
                .Select(o => (o ?? string.Empty).RemoveUnallowedChars())
                .Subscribe(o => ReformatNumberAndRequestHistory(o ?? string.Empty))
                .DisposeWith(SubscriptionDisposables);

            // The Check button can run only while ValidateNumber has left CheckButtonEnabled true.
            CheckCommand = this.CreateCommandFromTask(
                CheckWithValidateAsync,
                this.WhenAnyValue(x => x.CheckButtonEnabled)
            );
        }

        public ICommand ReloadRequestHistoryCommand { get; }
        public ICommand SelectRequestHistoryItemCommand { get; }

        [Reactive]
        public MvxObservableCollection<AutotekaRequestHistoryItem> RequestHistory { get; private set; }

        [Reactive]
        public bool IsChecking { get; private set; }

        [Reactive]
        public bool ShowHistoryTitle { get; private set; }

        public override bool IsFree => false;

        [Reactive]
        public bool CheckButtonEnabled { get; private set; }

        public override Task InitializeAsync()
        {
            // The history is loaded before base initialisation, so the list is filled as the page
            // opens.
            ReloadRequestHistoryCommand.Execute(null);
            return base.InitializeAsync();
        }

        /// <summary>
        /// Returns an error message when characters had to be removed, and an empty message
        /// otherwise. It also sets CheckButtonEnabled, which stays true only for a non-empty
        /// cleaned number.
        /// </summary>
        protected override string ValidateNumber(string number)
        {
            CheckButtonEnabled = false;
            if ((number = (number ?? string.Empty).RemoveUnallowedChars()) != null)
            {
                var number2 = number.RemoveUnallowedChars();
                if (number2 != number)
                {
                    // The cleaned text is written back to Number, so the bad character disappears
                    // from the input.
                    Number = number2;
                    return "Введен недопустимый символ";
                }
            }
            CheckButtonEnabled = !string.IsNullOrEmpty(number);
            return string.Empty;
        }

        protected override Task<IEnumerable<AdvertResultItemViewModel>> LoadItemsAsync(bool forceUpdate) => null;

        protected override async Task<bool> CheckAsync()
        {
            bool result = false;
            try
            {
                // IsChecking stays true for the whole check, including the 500 ms wait; the
                // finally block resets it even if the preview call throws.
                IsChecking = true;
                // The number is read before the delay, so edits made during the wait don't change
                // what is checked.
                var number = Number;
                await Task.Delay(500);
                if (string.IsNullOrEmpty(number))
                {
                    return result;
                }

                ClickstreamProvider.Instance.Send(new LorvitraCarCheckFromHistoryV1("vin"));
                
                // The number is saved to history before the lookup, so it is recorded even when no
                // report is found.
                AddToRequestHistory(number);

                var (previewDto, _) = await _checkManager.AutotekaPreviewAsync(number, AutotekaCheckType.Lite);
                if (previewDto is not null)
                {
                    result = true;
                    await ShowAutotekaFoundChecksPage(number, previewDto);
                }
                else
                {
                    IncorrectNumberMessage = "Не удалось найти отчет по авто";
                }
            }
            finally
            {
                IsChecking = false;
            }
            
            return result;
        }

        /// <summary>
        /// Length is checked first, so a short number gets the minimum-length message and the base
        /// check never runs. For example, "A12" (3 characters) fails here. An empty or null number
        /// passes this step and is left to the base check.
        /// </summary>
        protected override bool IsCorrectNumber(string number, bool emptyValue = false)
        {
            bool result = ValidateMinNumberLength(number);
            if (result)
            {
                result = base.IsCorrectNumber(number, emptyValue);
                if (!result)
                {
                    IncorrectNumberMessage = "Госномер – 8 или 9 символов\nVIN – 17 символов";
                }
            }
            return result;
        }

        protected override Task<bool> CheckWithValidateAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraCarCheckFindV0());
            return base.CheckWithValidateAsync();
        }

        private bool ValidateMinNumberLength(string number)
        {
            bool result = true;
            if (number != null)
            {
                var length = number.Length;
                // Only lengths 1 to 7 fail; an empty string is not treated as too short.
                if (length > 0 && length < 8)
                {
                    result = false;
                    IncorrectNumberMessage =
                        string.Format(
                            "Минимальное число символов - {0}",
                            8);
                }
            }

            return result;
        }
        

        private async Task SelectRequestHistoryItem(AutotekaRequestHistoryItem item)
        {
            // Tapping a history row puts its request into the input and runs the same validated
            // path as the Check button.
            Number = item.Request;
            await CheckWithValidateAsync();
        }

        private void AddToRequestHistory(string number)
        {
            // This item only holds the new entry until ReloadRequestHistory below replaces the
            // whole collection with the list saved in settings.
            var item = new AutotekaRequestHistoryItem(number, DateTime.Now, "Сегодня");
            RequestHistory.Insert(0, item);
            var historyDtos = RequestHistory.Select(o => o.Map()).ToList();
            // A DTO stamped with the UTC time is added, so the saved list carries the new request.
            // FilterRequestHistory then decides which entries are kept before they are saved.
            historyDtos.Add(new() { Request = number, RequestedAtUtc = DateTime.UtcNow });
            historyDtos = historyDtos.FilterRequestHistory().ToList();
            _settingsService.AutotekaRequestHistory = historyDtos;
            ReloadRequestHistory();
            ShowHistoryTitle = RequestHistory.Any();
        }

        private Task ShowAutotekaFoundChecksPage(string number, Models.Dto.Check.AutotekaPreviewDto checkResult)
        {
            var numberType = number?.GetNumberType();
            var result = Task.CompletedTask;
            // Navigation happens only when the number is non-empty, its type can be worked out,
            // and a preview exists; otherwise a completed task is returned.
            if (!string.IsNullOrEmpty(number) && numberType is not null && checkResult is not null)
            {
                var autotekaStartPageDto = parameter?.AutotekaStartPageDto;
                var navigationParameter = new AutotekaFoundChecksPageNavigationParameter(
                    number,
                    numberType.Value,
                    checkResult,
                    autotekaStartPageDto);
                result = NavigationManager.ShowAutotekaFoundChecksPageAsync(navigationParameter);
            }

            return result;
        }
        

        private AutotekaRequestHistoryItem CreateRequestHistoryItem(AutotekaRequestDto dto)
        {
            var result = dto.Map();
            // Each row shares the page's select command, so tapping any row goes to
            // SelectRequestHistoryItem.
            result.SelectCommand = SelectRequestHistoryItemCommand;
            return result;
        }

        private void ReloadRequestHistory()
        {
            // Rows are shown newest first, after the same FilterRequestHistory pass that is used
            // when saving.
            var items = _settingsService.AutotekaRequestHistory
                .FilterRequestHistory()
                .OrderByDescending(o => o.RequestedAtUtc)
                .Select(CreateRequestHistoryItem)
                .ToList();
            // A new collection is assigned rather than the old one changed, so the bound property
            // reports the new instance.
            RequestHistory = new(items);
            ShowHistoryTitle = RequestHistory.Any();
            // The highlight is applied again, because the rows just rebuilt have no formatting
            // yet.
            ReformatNumberAndRequestHistory(Number ?? string.Empty);
        }
        
        private void ReformatNumberAndRequestHistory(string number)
        {
            // Anything longer than 17 characters (the VIN length) is cut, and the user sees the
            // maximum-length message. For example, 20 typed characters keep the first 17.
            if (number is not null && number.Length > 17)
            {
                number = number[..17];
                IncorrectNumberMessage = string.Format("Максимальное количество допустимых значений - {0}", 17);
            }
            Number = number;

            if (RequestHistory is null)
            {
                return;
            }

            foreach (AutotekaRequestHistoryItem autotekaRequestHistoryItem in RequestHistory)
            {
                // Each row's request text is rebuilt with the current number marked by an HTML
                // tag.
                var request = autotekaRequestHistoryItem.Request.HighlightSubstringWithHtmlTag(number);
                autotekaRequestHistoryItem.FormattedRequest = request;
            }
        }

        protected override Task ShowSampleAsync()
        {
            return Task.CompletedTask;
        }
    }
}
