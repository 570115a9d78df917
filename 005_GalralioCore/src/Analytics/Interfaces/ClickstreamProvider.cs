/*
 * Send checks an event, stamps it with environment fields built from the values last given to
 * SetUser and from the shared platform provider, and queues it in memory. ScheduleSend then starts
 * at most one delayed background run at a time. After the delay, SendPendingAsync moves the queue
 * into the cache service and posts cached events oldest first, in batches, through the clickstream
 * manager. While the container cannot yet supply the cache or the manager, the queue is kept and
 * another run is scheduled. Events take the user values present when Send is called, so SetUser
 * should come first.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dorvira.Clickstream.Client;
using Dorvira.Clickstream.Generated;
using Galralio.Core.Common.Logger;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Clickstream;
using Galralio.Core.Services.Cache;
using Galralio.Core.Services.Settings;
using Serilog;

namespace Galralio.Core.Analytics.Interfaces
{
    /// <summary>
    /// Clickstream sender: each event is checked, given the environment fields (app, device, user,
    /// event counter), kept in the cache and sent in batches to the clickstream API; a batch is
    /// removed from the cache only after the API has taken it.
    /// </summary>
    public class ClickstreamProvider
    {
        /// <summary>
        /// This is the most events per API call: a cache holding 120 events goes out as 50, 50 and
        /// 20, and the next empty read ends the loop.
        /// </summary>
        private const int BatchSize = 50;
        /// <summary>
        /// This is the quiet period after the first unsent event; events that arrive during it join
        /// the same run.
        /// </summary>
        private static readonly TimeSpan SendDelay = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Events wait here between Send and the next run. A concurrent queue lets Send be called
        /// from any thread while a run drains it.
        /// </summary>
        private readonly ConcurrentQueue<IClickstreamDictionary> _pending = new();
        /// <summary>
        /// This lock lets only one run read and remove cache batches at a time, so two runs cannot
        /// post the same batch.
        /// </summary>
        private readonly SemaphoreSlim _sendLock = new(1, 1);
        private readonly ILogger _logger = Log.Logger.WithTag(nameof(ClickstreamProvider));
        /// <summary>
        /// The value is 1 while a delayed run is pending and 0 otherwise; it is changed only
        /// through Interlocked.
        /// </summary>
        private int _sendScheduled;

        /// <summary>
        /// These environment values are written together by SetUser and read each time an event is
        /// stamped.
        /// </summary>
        private long? _userId;
        private long? _tariffId;
        private bool? _isSuperAdmin;
        private long? _regionId;
        private string _deviceId;
        private string _installationId;
        private bool _isDemo;

        public static ClickstreamProvider Instance { get; } = new();

        /// <summary>
        /// Every user field is replaced, including with nulls. Events stamped earlier keep their
        /// old values.
        /// </summary>
        public void SetUser(long? userId, long? tariffId, bool? isSuperAdmin, long? regionId, string deviceId,
            string installationId, bool isDemo = false)
        {
            _userId = userId;
            _tariffId = tariffId;
            _isSuperAdmin = isSuperAdmin;
            _regionId = regionId;
            _deviceId = deviceId;
            _installationId = installationId;
            _isDemo = isDemo;
        }

        public void Send(IClickstreamEvent clickstreamEvent)
        {
            if (clickstreamEvent == null)
                return;

            try
            {
                // An invalid event throws here, so the catch below logs it and drops it without
                // queueing.
                clickstreamEvent.ValidateWithThrow();
                // Only events derived from BaseClickstreamEvent get environment fields; other
                // events are queued as given.
                if (clickstreamEvent is BaseClickstreamEvent baseEvent)
                    baseEvent.ApplyEnvironmentFields(CreateEnvironmentFields());

                _pending.Enqueue(clickstreamEvent);
                ScheduleSend();
            }
            catch (Exception e)
            {
                // Failures while stamping land here too, so Send never throws to its caller.
                _logger.Error(e, "Clickstream event {Event} dropped", clickstreamEvent.GetType().Name);
            }
        }

        private EnvironmentFields CreateEnvironmentFields()
        {
            // Either the provider or the settings may be null before the platform or the container
            // is ready. The fields that depend on it then stay null, and IsDebug becomes false.
            var provider = HProvider.Shared;
            var settings = TryResolve<ISettingsService>();
            long? counter = null;
            // Each stamped event takes the next counter value from settings, so counters rise in
            // the order of Send calls. With no settings service the event carries no counter.
            if (settings != null)
                counter = ++settings.ClickstreamEventCounter;

            return new EnvironmentFields(
                provider?.AppVersion,
                provider?.IsDebug ?? false,
                provider?.OSVersion,
                provider?.DevicePlatform.ToString(),
                access: !_isDemo,
                cdtm: DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000d,
                deviceId: _deviceId,
                deviceName: provider == null ? null : $"{provider.DeviceManufacturer} {provider.DeviceModel}".Trim(),
                eventCounter: counter,
                galralioUserId: _userId,
                locationId: _regionId,
                subsTariffId: _tariffId,
                u: _installationId,
                userType: _isSuperAdmin == null ? null : _isSuperAdmin.Value ? 1 : 0);
        }

        private void ScheduleSend()
        {
            // Only the caller that flips the flag from 0 to 1 starts a task. Other callers return,
            // and their events wait in the queue for that task.
            if (Interlocked.Exchange(ref _sendScheduled, 1) == 1)
                return;

            Task.Run(async () =>
            {
                await Task.Delay(SendDelay);
                // The flag is cleared before sending, so an event queued during the send schedules
                // a new run rather than waiting for one that has already started.
                Interlocked.Exchange(ref _sendScheduled, 0);
                await SendPendingAsync();
            });
        }

        private async Task SendPendingAsync()
        {
            var cache = TryResolve<ICacheService>();
            var manager = TryResolve<IClickstreamManager>();
            if (cache == null || manager == null)
            {
                // Not started yet: the events wait in memory for the next try.
                ScheduleSend();
                return;
            }

            await _sendLock.WaitAsync();
            try
            {
                // The queue is emptied into the cache under the lock, so an event stays in the
                // cache until a successful send removes it.
                while (_pending.TryDequeue(out var item))
                    cache.Add(item);

                // An empty batch ends the loop, so the cache isn't counted before each one.
                while (true)
                {
                    var batch = cache.GetOldestClickstreamEvents(BatchSize).ToArray();
                    // A rejected batch ends this run and stays cached. It is retried on a later
                    // run, which the next Send starts.
                    if (batch.Length == 0 || !await manager.SendAsync(batch))
                        break;

                    // A batch is removed only after the manager reports success; removing it
                    // earlier would lose events when a send fails.
                    cache.Remove(batch);
                }
            }
            catch (Exception e)
            {
                // An exception from the cache or the manager ends this run; the events still in
                // the cache wait for a later run.
                _logger.Error(e, "Clickstream send failed");
            }
            finally
            {
                _sendLock.Release();
            }
        }

        /// <summary>
        /// Returns null instead of throwing when there is no container or resolution fails, so
        /// callers treat a missing service as not ready yet.
        /// </summary>
        private static T TryResolve<T>() where T : class
        {
            try
            {
                return BaseCompositionRoot.Container?.Resolve<T>();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
