/*
 * Fetches the account's checks balance, adjusts it with the user's Autoteka setting, and keeps the
 * latest result both in Info and in a one-item replay stream. UpdateAsync is the only writer of
 * Info and the stream; Update starts it without waiting for the result.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Services.Settings;
using Serilog;

namespace Galralio.Core.Services.ChecksInfo
{
    public class ChecksInfoService : IChecksInfoService
    {
        private readonly IAccountManager _accountManager;
        private readonly ISettingsService _settingsService;
        private readonly ILogger? _logger;
        /// <summary>
        /// Replays the last pushed value, so a subscriber that joins after an update still receives
        /// the current info at once.
        /// </summary>
        private readonly ISubject<ChecksBalanceInfoDto?> _info = new ReplaySubject<ChecksBalanceInfoDto?>(1);

        public ChecksInfoService(IAccountManager accountManager, ISettingsService settingsService)
        {
            _accountManager = accountManager;
            _settingsService = settingsService;
            _logger = this.Logger();

            // Nulls from failed or empty fetches are dropped, and a value equal to the previous
            // one is not emitted again, so subscribers see only changes.
            InfoObservable = _info
                .Where(a => a.HasValue)
                .Select(a => a!.Value)
                .DistinctUntilChanged()
                .AsObservable();
        }

        public IObservable<ChecksBalanceInfoDto> InfoObservable { get; }

        public ChecksBalanceInfoDto? Info
        {
            get;
            private set;
        }

        public async Task<ChecksBalanceInfoDto?> UpdateAsync()
        {
            try
            {
                var info = await _accountManager.ChecksInfoAsync();
                Info = info?
                    .UpdEnableAutotekaFull(_settingsService?.UserInfo?.EnableAutoteka ?? false);
                _logger.InformationEx(Info?.ToString());
            }
            catch(Exception ex)
            {
                // A failed fetch clears Info instead of keeping the old value; the null is still
                // pushed below but never reaches InfoObservable.
                Info = null;
                _logger.Error(ex);
            }

            _info.OnNext(Info);

            return Info;
        }

        public void Update() => UpdateAsync().FireAndForget();
    }
}
