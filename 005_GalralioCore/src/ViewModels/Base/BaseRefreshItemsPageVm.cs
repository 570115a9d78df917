/*
 * Pages a list of item view models: a refresh reloads the first page and a load-more appends the
 * next one, both through one shared data command that takes a force-update flag. GetData picks the
 * skip value, calls the abstract LoadItems with the page size, and then either replaces or extends
 * Items and sets IsEmpty. IsEnable is true only while that command is idle, so refresh and
 * load-more are ignored during a load. IsEnable is fed by a published observable that emits
 * nothing until ConnectObservables is called, so a subclass must call it for either command to
 * ever run its load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Base
{
    public abstract class BaseRefreshItemsPageVm<TItemViewModel> : BasePageViewModel
    {
        private readonly bool _clearItemsOnUpdate;
        private readonly int _pageSize;

        protected BaseRefreshItemsPageVm(
            int pageSize,
            bool clearItemsOnUpdate = true,
            bool needInvokeGetData = false,
            bool useIsBusyWrapperForGetData = false)
        {
            _pageSize = pageSize;
            _clearItemsOnUpdate = clearItemsOnUpdate;

            // Both commands below drive this one command, passing true for a full refresh and
            // false for the next page.
            var getDataCommand = this.CreateCommandFromTask<bool>(
                GetData,
                useIsBusyWrapper: useIsBusyWrapperForGetData);

            RefreshCommand = this.CreateCommandFromAction(
                () =>
                {
                    System.Windows.Input.ICommand command = getDataCommand;

                    if (command.CanExecute(true) && IsEnable)
                    {
                        // When items are kept during a refresh, the spinner is raised here,
                        // because GetData will not clear the list to show progress.
                        if (!_clearItemsOnUpdate)
                            IsRefreshing = true;

                        command.Execute(true);
                    }

                    if (IsDemo)
                        command.Execute(true);

                    if (_clearItemsOnUpdate) return;

                    // Without clearing, the flag is dropped after about 100 ms; the list stays
                    // visible and the new page replaces it when it arrives.
                    Observable
                        .Timer(TimeSpan.FromMilliseconds(100))
                        .Subscribe(_ => IsRefreshing = false);
                },
                useIsBusyWrapper: false);

            LoadMoreCommand = this.CreateCommandFromTask(
                async () =>
                {
                    // The short delay lets a refresh that was started at the same moment begin
                    // first, so its IsEnable check blocks this load-more.
                    await Task.Delay(20);
                    System.Windows.Input.ICommand command = getDataCommand;
                    if (command.CanExecute(false) && IsEnable)
                        command.Execute(false);
                },
                useIsBusyWrapper: false);

            // Publish shares a single subscription to IsExecuting with both subscribers below, and
            // nothing flows until ConnectObservables calls Connect.
            IsEnableObservable = getDataCommand.IsExecuting
                .Select(a => !a)
                .Publish();

            IsEnableObservable
                .ToPropertyEx(this, vm => vm.IsEnable);

            // Each time the load finishes, IsRefreshing is sampled and, after a 15 ms throttle on
            // the UI thread, cleared, or re-announced if already false so that bound spinners
            // resync.
            IsEnableObservable
                .Where(a => a)
                .Select(a => IsRefreshing)
                .Throttle(TimeSpan.FromMilliseconds(15))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(isRefreshing =>
                {
                    if (isRefreshing)
                        IsRefreshing = false;
                    else
                        this.RaisePropertyChanged(nameof(IsRefreshing));
                });
            
            // After the first appearance has settled for 200 ms, the spinner is shown, and the
            // first load is started only when the constructor was asked to do so.
            IsFirstAppearingObservable
                .Throttle(TimeSpan.FromMilliseconds(200))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(a =>
                {
                    IsRefreshing = true;
                    if (needInvokeGetData && RefreshCommand.CanExecute(null))
                        RefreshCommand.Execute(null);
                })
                .DisposeWith(SubscriptionDisposables);
        }

        [Reactive]
        public bool IsRefreshing { get; private set; }

        [Reactive]
        public bool IsEmpty { get; private set; }

        [Reactive]
        public bool IsLoadingMore { get; private set; }

        /// <summary>
        /// Stays false until IsEnableObservable is connected.
        /// </summary>
        public bool IsEnable { [ObservableAsProperty] get; } = false;
        public IConnectableObservable<bool> IsEnableObservable { get; }

        public MvxThreadSafeObservableCollection<TItemViewModel> Items { get; } = new();

        public System.Windows.Input.ICommand RefreshCommand { get; }
        public System.Windows.Input.ICommand LoadMoreCommand { get; }

        protected abstract Task<IEnumerable<TItemViewModel>?> LoadItems(
            int? skip,
            int takeCount,
            bool forceUpdate);

        protected void InvokeRefresh()
        {
            RefreshCommand.Execute(null);
        }

        protected virtual void BeforeGetData(bool forceUpdate)
        {
        }

        protected virtual void AfterGetData(bool forceUpdate)
        {
        }

        protected virtual void BeforeAddItems(bool forceUpdate)
        {
        }

        /// <summary>
        /// Example: with 20 items loaded, a load-more skips 20 and a refresh skips 0; overrides may
        /// return null.
        /// </summary>
        protected virtual int? GetSkipValue(bool forceUpdate)
        {
            return forceUpdate ? 0 : Items.Count;
        }

        protected void ConnectObservables()
        {
            IsEnableObservable.Connect();
        }

        private async Task GetData(bool forceUpdate)
        {
            try
            {
                var skip = GetSkipValue(forceUpdate);

                // A load-more on an empty list (skip 0) becomes a full refresh, so the first page
                // is replaced rather than appended.
                if (skip is null or <= 0)
                    forceUpdate = true;

                BeforeGetData(forceUpdate);

                if (forceUpdate)
                {
                    if (!IsRefreshing)
                        IsRefreshing = true;

                    if (_clearItemsOnUpdate)
                        Items.Clear();

                    IsEmpty = false;
                }
                else
                {
                    IsLoadingMore = true;
                }

                // IsRefreshing is not reset here; the IsEnable subscription clears it when the
                // command finishes.
                var getItems = await LoadItems(skip, _pageSize, forceUpdate);

                if (getItems.NotNullAndAny())
                {
                    // An empty or null result from a load-more leaves Items and IsEmpty unchanged.
                    BeforeAddItems(forceUpdate);

                    if (forceUpdate)
                        Items.ReplaceWith(getItems);
                    else
                        Items.AddRange(getItems);

                    IsEmpty = false;
                }
                else if (forceUpdate)
                {
                    IsEmpty = true;

                    // Items that were kept on screen during the refresh are dropped once the
                    // reload turns out to be empty.
                    if (!_clearItemsOnUpdate)
                        Items.Clear();
                }
            }
            finally
            {
                // Gets the forceUpdate value after any switch from load-more to refresh.
                AfterGetData(forceUpdate);
                IsLoadingMore = false;
            }
        }
    }
}
