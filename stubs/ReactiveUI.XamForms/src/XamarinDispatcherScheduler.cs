// Stand-in for ReactiveUI.XamForms' main-thread scheduler: work goes to Xamarin.Forms'
// Device.BeginInvokeOnMainThread (the host's main loop); delays use Device.StartTimer.
using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using Xamarin.Forms;

namespace ReactiveUI.XamForms
{
    public class XamarinDispatcherScheduler : LocalScheduler
    {
        readonly Func<bool> isReady;

        public XamarinDispatcherScheduler(Func<bool> isReady)
        {
            this.isReady = isReady;
        }

        public override IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            var inner = new SingleAssignmentDisposable();
            var cancelled = new BooleanDisposable();

            void Run()
            {
                if (!cancelled.IsDisposed)
                {
                    inner.Disposable = action(this, state);
                }
            }

            if (!isReady())
            {
                return DefaultScheduler.Instance.Schedule(state, dueTime, action);
            }

            var due = Scheduler.Normalize(dueTime);
            if (due == TimeSpan.Zero)
            {
                if (!Device.IsInvokeRequired)
                {
                    Run();
                }
                else
                {
                    Device.BeginInvokeOnMainThread(Run);
                }
            }
            else
            {
                Device.StartTimer(due, () =>
                {
                    Run();
                    return false;
                });
            }

            return new CompositeDisposable(cancelled, inner);
        }
    }
}
