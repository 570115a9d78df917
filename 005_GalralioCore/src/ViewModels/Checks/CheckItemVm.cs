/*
 * View model for one row of the checks history, built from a CheckCommonDto. The constructor fixes
 * the id, number, type and icon, then calls Update for the parts that can change: title, progress
 * state and date. Update can be called again later with a newer DTO. The click command runs a
 * caller-supplied action if one is given. Otherwise it sends an analytics event and opens the
 * report: Autoteka types open a report page, and Avtocod and Galralio first ask the check manager
 * for a relative URL and show it in a web view.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Check;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Reactive;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Checks
{
    public class CheckItemVm : BaseViewModel
    {
        private readonly ICheckManager _checkManager;
        private readonly CheckCommonDto _item;

        /// <summary>
        /// canExecute gates the click command. clickAction, when given, replaces the default report
        /// opening entirely.
        /// </summary>
        public CheckItemVm(CheckCommonDto item, ICheckManager checkManager, IObservable<bool>? canExecute = null, Func<Task>? clickAction = null)
        {
            _item = item;
            _checkManager = checkManager;
            Id = item.Id;
            Number = item.Number;
            ChecksType = item.Type;
            ImageSource = item.Type switch
            {
                ChecksType.Galralio => "ic_checks_galralio_item",
                ChecksType.Avtocod => "ic_checks_avtocod_item",
                ChecksType.Autoteka => "ic_autoteka_monochrome",
                ChecksType.AutotekaLite => "ic_autoteka_monochrome",
                _ => null
            };
            var imageUrl = item.ImageUrl;
            // A non-empty ImageUrl on the DTO overrides the type's icon name. For example, a
            // Galralio item with an empty ImageUrl keeps "ic_checks_galralio_item".
            if (!string.IsNullOrEmpty(imageUrl))
            {
                ImageSource = imageUrl;
            }

            ImageUrl = item.ImageUrl;
            // Only AutotekaLite counts as lite. Autoteka does not.
            IsLite = item.Type == ChecksType.AutotekaLite;

            // Calling Update here fills the reactive fields from the same DTO, so the constructor
            // and later refreshes share one code path.
            Update(item);

            // The default action reads _item.Number. Update does not replace _item, so the report
            // opened is always the one for the constructor's DTO.
            var action = clickAction ?? (() => OpenReportAsync(_item.Number));
            ClickCommand = this.CreateCommandFromTask(action, canExecute);
        }

        public int Id { get; }
        
        public bool IsLite { get; }

        [Reactive]
        public string Title { get; private set; }

        [Reactive]
        public bool IsProgress { get; private set; }

        public string Number { get; }

        [Reactive]
        public DateTime Date { get; private set; }

        [Reactive]
        public string DateStr { get; private set; }
        
        public string ImageSource { get; }

        public string ImageUrl { get; }

        public ChecksType ChecksType { get; }

        public ReactiveCommand<Unit, Unit> ClickCommand { get; }

        public void Update(CheckCommonDto item)
        {
            // A blank or whitespace title is replaced by a placeholder chosen by status: one text
            // while the check is in progress and another otherwise.
            Title = string.IsNullOrWhiteSpace(item.Title)
                ? item.StateCode == CheckStatus.Progress ? "Загружаем..." : "Автомобиль не найден"
                : item.Title;

            IsProgress = item.StateCode == CheckStatus.Progress;
            Date = item.Date;
            // In-progress items use the "dd.MM.yyyy" pattern, and finished items also get the time
            // as "dd.MM.yyyy HH:mm", both formatted with Constants.Culture.
            DateStr = item.Date.ToString(IsProgress ? "dd.MM.yyyy" : "dd.MM.yyyy HH:mm", Constants.Culture);
        }

        private Task OpenReportAsync(string number)
        {
            ClickstreamProvider.Instance.Send(new LorvitraCarCheckMyChecksClickV1(_item.Id));
            // The default click always passes false for forceUpdate.
            return ShowReportAsync(number, false);
        }

        private Task ShowReportWebViewAsync(string reportRelativeUrl)
        {
            return NavigationManager.ShowWebViewsAsync("Отчет", reportRelativeUrl);
        }

        /// <summary>
        /// Vehicle-history reports open their own page; Avtocod and Galralio reports open in a web
        /// view only when a URL comes back, and other types do nothing.
        /// </summary>
        private async Task ShowReportAsync(string number, bool forceUpdate)
        {
            switch (_item.Type)
            {
                case ChecksType.Autoteka:
                case ChecksType.AutotekaLite:
                    await NavigationManager.ShowAutotekaCheckReportAsync(_checkManager, _item.Id);
                    break;
                case ChecksType.Avtocod:
                case ChecksType.Galralio:
                {
                    var reportRelativeUrl = _item.Type switch
                    {
                        ChecksType.Avtocod => await GetAvtocodReportUrl(number, forceUpdate),
                        ChecksType.Galralio => await GetGalralioReportUrl(number, forceUpdate),
                        _ => null
                    };
                    // When no URL comes back for a null id or an incomplete check, nothing is
                    // shown.
                    if (string.IsNullOrWhiteSpace(reportRelativeUrl))
                    {
                        break;
                    }
                    await ShowReportWebViewAsync(reportRelativeUrl);
                }
                    break;
                default:
                    break;
            }
        }
        
        protected async Task<string> GetGalralioReportUrl(string number, bool force)
        {
            // Only the id from the returned tuple is used, and the second value is ignored.
            var (id, _) = await _checkManager.CheckCarHistoryAsync(number, force);
            // A null id gives no URL and no web view; an id of zero or less becomes -1, so an id
            // of 0 gives "verification/galralio-report/-1".
            return id != null ? $"verification/galralio-report/{(id <= 0 ? -1 : id)}" : null;
        }

        protected async Task<string> GetAvtocodReportUrl(string number, bool force)
        {
            var (complete, _) = await _checkManager.CheckAvtocodAsync(number, force);
            // Only a complete check yields a URL. The number is placed in the query string exactly
            // as given.
            return complete ? $"verification/avtocod?showLayout=false&number={number}" : null;
        }
    }
}
