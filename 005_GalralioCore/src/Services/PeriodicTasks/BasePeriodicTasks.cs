/*
 * Base for work that should run at most once per period, with the last successful run time kept in
 * settings under a key built from the concrete type name. Run checks the stored time, then feeds a
 * ReactiveCommand gated by an optional can-execute observable. The command rechecks the time,
 * calls the subclass's Execute and stores the time only when Execute returns true.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using Serilog;
using Galralio.Core.Common.Logger;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.Services.PeriodicTasks
{
    public abstract class BasePeriodicTasks
    {
        private readonly ReactiveCommand<Unit, bool> _command;
        private readonly ILogger _logger;
        private readonly TimeSpan _period;
        protected readonly ISettingsService settings;
        private readonly string _settingsKey;
        private volatile bool _wasRuned;

        protected BasePeriodicTasks(TimeSpan period, ISettingsService settings, Func<IObservable<bool>> canExecuteFunc = default)
        {
            _logger = this.Logger();
            // Each subclass gets its own key, e.g. FreeTariffPeriodicTasksLastRun, so periods are
            // tracked per type.
            _settingsKey = GetType().Name + "LastRun";
            this.settings = settings;
            _period = period;
            _command = ReactiveCommand.CreateFromTask(Invoke, canExecuteFunc?.Invoke() ?? Observable.Return(true));
            // After the first true result this instance never runs again. Invoke returns true
            // whenever it does not throw, even if Execute returned false or no run was due.
            _command.Where(a => a).Take(1).Subscribe(_ => { _wasRuned = true; });
        }

        public void Run()
        {
            if (_wasRuned || !NeedRun())
            {
                return;
            }
            // InvokeCommand executes only while the can-execute observable allows it; otherwise
            // this call does nothing.
            Observable.Return(default(Unit)).InvokeCommand(_command);
        }

        protected abstract Task<bool> Execute();

        protected DateTime? GetLastRunDate()
        {
            return settings.GetDateTime(_settingsKey);
        }

        protected void SetLastRunDate()
        {
            settings.SetDateTime(_settingsKey, DateTime.UtcNow);
        }

        private async Task<bool> Invoke()
        {
            try
            {
                // Rechecked here because the command runs after the check in Run.
                if (!NeedRun())
                {
                    return true;
                }
            
                var result = await Execute();
            
                if (result)
                {
                    SetLastRunDate();
                }

                return true;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return false;
            }
        }

        private bool NeedRun()
        {
            var lastRun = GetLastRunDate();

            if (!lastRun.HasValue)
            {
                return true;
            }

            // Compared in UTC. Example: with a 7-day period and the last run at day 0, this is
            // false until day 7 and true from then on.
            return lastRun.Value + _period <= DateTime.UtcNow;
        }
    }
}
