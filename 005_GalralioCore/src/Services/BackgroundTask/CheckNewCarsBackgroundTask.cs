/*
 * Every five seconds this asks its consumer for the last car id through LastCarIdAction, fetches
 * cars newer than that id from the search manager, and passes them to NewCarsAction. Demo access
 * uses a separate demo-cars request and wraps the result in a NewCarsDto with only AdvertCars set.
 * The consumer sets both callbacks and Flush clears them. After a flush every tick returns early,
 * because the missing callback yields a null id.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Galralio.Core.Managers.Search;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Services.BackgroundTask.Base;
using Galralio.Core.Services.BackgroundTask.Interfaces;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.Services.BackgroundTask
{
    public class CheckNewCarsBackgroundTask: Base.BackgroundTask, ICheckNewCarsBackgroundTask
    {
        private const int IntervalInSeconds = 5;
        private readonly ISearchManager _searchManager;
        private readonly ISettingsService _settingsService;

        public CheckNewCarsBackgroundTask(ISearchManager searchManager, ISettingsService settingsService)
        {
            _searchManager = searchManager;
            _settingsService = settingsService;
        }
        
        protected override TimeSpan Interval => TimeSpan.FromSeconds(IntervalInSeconds);
        
        /// <summary>
        /// This is invoked at the start of every tick; returning null or 0 skips that tick without
        /// any request.
        /// </summary>
        public Func<int> LastCarIdAction { get; set; }
        
        public Action<NewCarsDto> NewCarsAction { get; set; }

        /// <summary>
        /// Clearing both callbacks drops references to the consumer, and with LastCarIdAction null,
        /// later ticks stop before searching.
        /// </summary>
        public override void Flush()
        {
            NewCarsAction = null;
            LastCarIdAction = null;
        }

        protected override async Task ExecuteAsync()
        {
            var lastCarId = LastCarIdAction?.Invoke();
            // One Guid per tick ties together that tick's start, count and finish log lines.
            var requestId = Guid.NewGuid();
            logger.InformationEx($"getting new cars start: {requestId}, lastCarId {lastCarId}");
            // Polling needs a known last car id; with none or 0 (the list not loaded yet), it skips
            // this tick.
            if (!lastCarId.HasValue || lastCarId == 0)
                return;
            if (_settingsService.IsDemoAccess)
            {
                var demoCars = await _searchManager.GetDemoCarsAsync(lastCarId);
                // A null demo result is not passed on, and the tick ends.
                if(demoCars == null)
                    return;
                var cars = new NewCarsDto(null, null){ AdvertCars = demoCars };
                NewCarsAction?.Invoke(cars);
                return;
            }

            // lastCarId is known to be non-null and non-zero here, so the fallback to 0 never
            // applies.
            var newCars = await _searchManager.GetNewCarsAsync(lastCarId ?? 0);
            logger.InformationEx($"getting new cars {requestId} count: {newCars?.AdvertCars?.Length}; autoteka count: {newCars?.AutotekaFeedUpdates?.Length}");
            // A null result, or one whose NotEmpty is not true, is not passed on, so consumers
            // only get non-empty batches.
            if (newCars?.NotEmpty != true)
                return;
            NewCarsAction?.Invoke(newCars);
            logger.InformationEx($"getting new cars finish: {requestId}");
        }
    }
}
