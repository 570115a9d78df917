/*
 * Drives the "My goals" garage page: it fetches financial and sales goals, splits them into an
 * in-work list (active plus completed) and a closed list (archived), and derives the tab labels,
 * empty state, warning and subtitle from their counts. Loading runs on first appearance, and again
 * on later appearances when the shared UpdateGarageAfterAdding setting is set. The two cached
 * counts let the tab toggle refresh the UI without fetching again. Completed goals are archived on
 * the server right after being shown, and adding a goal or closing the story screen can lead to
 * another load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Client;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Managers.InAppCommunications;
using Galralio.Core.Models.RestResponses.Garage.Goals;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Garage.Items;
using Galralio.Core.ViewModels.Story;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.MyGoals
{
    /// <summary>
    /// Модель вью для страницы Мои цели.
    /// </summary>
    public class MyGoalsPageViewModel : BasePageViewModelResult<NavigationResult<Unit>>
    {
        /// <summary>
        /// Used both to load goals and to archive completed ones. It is also handed to every
        /// GoalItem.
        /// </summary>
        private readonly IGarageManager _garageManager;
        private readonly INetworkService _networkService;
        private readonly IInAppCommunicationsManager _inAppCommunicationsManager;
        private readonly IPlatformDateTimeHelper _dateTimeHelper;

        /// <summary>
        /// Counts from the latest successful load. SelectActiveGoal and HowDoesThisWork read them,
        /// so they keep their previous values if a load returns nothing.
        /// </summary>
        private int _myGoalsOnActiveCount;
        private int _myGoalsOnArchivedCount;

        /// <summary>
        /// Null until a load has run, which makes HowDoesThisWork do nothing before the first load.
        /// </summary>
        private int? _storyId;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="MyGoalsPageViewModel"/>.
        /// </summary>
        /// <param name="garageManager">Менеджер гаража.</param>
        /// <param name="networkService">Сервис сетевых подключений.</param>
        /// <param name="inAppCommunicationsManager">Сервис уведомлений о доставке IAC.</param>
        /// <param name="dateTimeHelper">Сервис для работы со временем.</param>
        public MyGoalsPageViewModel(
            IGarageManager garageManager,
            INetworkService networkService,
            IInAppCommunicationsManager inAppCommunicationsManager,
            IPlatformDateTimeHelper dateTimeHelper)
        {
            // The page opens on the in-work tab, so the empty-state texts start with the in-work
            // variants.
            IsOnActiveSelected = true;
            EmptyTitle = "Целей пока нет";
            EmptyMessage = "Ставьте цели по продажам авто, чтобы отслеживать прогресс и\u00A0достигать большего.";

            _garageManager = garageManager;
            _networkService = networkService;
            _inAppCommunicationsManager = inAppCommunicationsManager;
            _dateTimeHelper = dateTimeHelper;

            SelectActiveCommand = this.CreateCommandFromAction(SelectActiveGoal);
            AddGoalCommand = this.CreateCommandFromTask(AddGoalAsync);
            HowDoesThisWorkCommand = this.CreateCommandFromTask(HowDoesThisWork);

            // A reload is triggered on the first appearance, or on any later appearance while
            // UpdateGarageAfterAdding is true. Returning from other screens does not refetch
            // unless that flag was set.
            IsFirstAppearingObservable
                .Where(a => a)
                .Merge(IsAppearingObservable
                    .Where(a => a && SettingsService.UpdateGarageAfterAdding))
                .ToSignal()
                .InvokeCommand(
                    this.CreateCommandFromTask(() =>
                    {
                        // The flag is cleared before loading starts, so one request to refresh
                        // causes exactly one reload.
                        SettingsService.UpdateGarageAfterAdding = false;
                        return LoadItemsAsync();
                    }))
                .DisposeWith(SubscriptionDisposables);
        }

        #region Команды

        /// <summary>
        /// Команда для переключения таба цели/закрытые.
        /// </summary>
        public ICommand SelectActiveCommand { get; }

        /// <summary>
        /// Команда для добавления новой цели.
        /// </summary>
        public ICommand AddGoalCommand { get; }

        /// <summary>
        /// Команда "Как это работает?".
        /// </summary>
        public ICommand HowDoesThisWorkCommand { get; }

        #endregion

        #region Свойства ViewModel

        /// <summary>
        /// Список активных целей.
        /// </summary>
        [Reactive]
        public GoalItem[]? ActiveGoals { get; private set; }

        /// <summary>
        /// Список закрытых целей.
        /// </summary>
        [Reactive]
        public GoalClosedItem[]? ArchivedGoals { get; private set; }

        /// <summary>
        /// Отображение активных целей.
        /// </summary>
        [Reactive]
        public bool IsOnActiveSelected { get; private set; }

        /// <summary>
        /// Отображение предупреждения в шапке.
        /// </summary>
        [Reactive]
        public bool IsShowWarning { get; private set; }

        /// <summary>
        /// Свойство для опеределения пустого состояния на UI.
        /// </summary>
        [Reactive]
        public string EmptyTitle { get; private set; }

        /// <summary>
        /// Свойство для опеределения пустого состояния на UI.
        /// </summary>
        [Reactive]
        public string EmptyMessage { get; private set; }

        /// <summary>
        /// Свойство для опеределения пустого состояния на UI.
        /// </summary>
        [Reactive]
        public bool IsEmptyState { get; private set; }

        /// <summary>
        /// Кнопка добавления цели.
        /// </summary>
        [Reactive]
        public bool IsAddGoal { get; private set; }

        /// <summary>
        /// Целей в работе - Активных и завершенных.
        /// </summary>
        [Reactive]
        public string GoalsInWorkCount { get; private set; }

        /// <summary>
        /// Целей закрытых.
        /// </summary>
        [Reactive]
        public string GoalsClosedCount { get; private set; }

        /// <summary>
        /// Подзаголовок - 2 из 2 - в работе - Можно поставить еще одну.
        /// </summary>
        [Reactive]
        public string Subtitle { get; private set; }

        #endregion

        #region Пайплайн Load Items

        private async Task LoadItemsAsync()
        {
            try
            {
                // The busy flag is reset in finally, so it is cleared on an early return or an
                // exception too.
                MainContentState.IsBusy = true;

                var goalsInfo = await _garageManager.GetListGoalsAsync();

                // A null response leaves every list, count and label from the previous load
                // unchanged.
                if (goalsInfo is null)
                {
                    return;
                }

                var completedGoals = (goalsInfo.Financial?.Count(o => o.Status == GarageGoalStatus.Completed) ?? 0)
                                     + (goalsInfo.Sales?.Count(o => o.Status == GarageGoalStatus.Completed) ?? 0);

                var activeGoals = (goalsInfo.Financial?.Count(o => o.Status == GarageGoalStatus.Active) ?? 0)
                                  + (goalsInfo.Sales?.Count(o => o.Status == GarageGoalStatus.Active) ?? 0);

                // Passed to every GoalItem. Examples: 2 completed gives true; 1 completed with 1
                // active gives true; 1 completed with 0 active gives false.
                var onlyOneCompletedGoals = completedGoals == 2 || (completedGoals == 1 && activeGoals == 1);

                var goalItems = new List<GoalItem>();
                var goalClosedItems = new List<GoalClosedItem>();

                // Only Active and Completed goals go to the in-work list, and only Archived goals
                // go to the closed list. Goals with any other status are not shown.
                if (goalsInfo.Financial.NotNullAndAny())
                {
                    var financialItems = goalsInfo.Financial!
                        .Where(o => o.Status == GarageGoalStatus.Active || o.Status == GarageGoalStatus.Completed)
                        .Select(o => CreateGoal(finGoal: o, onlyOneCompletedGoals: onlyOneCompletedGoals))
                        .ToArray() ?? Array.Empty<GoalItem>();

                    goalItems.AddRange(financialItems);

                    var financialClosedItems = goalsInfo.Financial!
                        .Where(o => o.Status == GarageGoalStatus.Archived)
                        .Select(o => CreateGoalClosed(finGoal: o))
                        .ToArray() ?? Array.Empty<GoalClosedItem>();

                    goalClosedItems.AddRange(financialClosedItems);
                }

                if (goalsInfo.Sales.NotNullAndAny())
                {
                    var salesItems = goalsInfo.Sales!
                        .Where(o => o.Status == GarageGoalStatus.Active || o.Status == GarageGoalStatus.Completed)
                        .Select(o => CreateGoal(saleGoal: o, onlyOneCompletedGoals: onlyOneCompletedGoals))
                        .ToArray() ?? Array.Empty<GoalItem>();

                    goalItems.AddRange(salesItems);

                    var salesClosedItems = goalsInfo.Sales!
                        .Where(o => o.Status == GarageGoalStatus.Archived)
                        .Select(o => CreateGoalClosed(saleGoal: o))
                        .ToArray() ?? Array.Empty<GoalClosedItem>();

                    goalClosedItems.AddRange(salesClosedItems);
                }

                // Completed goals are listed first. Because ordering is stable, financial goals
                // stay ahead of sales goals within each group.
                ActiveGoals = goalItems
                    .OrderByDescending(o => o.Status == GarageGoalStatus.Completed)
                    .ThenBy(o => o.Status == GarageGoalStatus.Active)
                    .VerifyToArray();

                ArchivedGoals = goalClosedItems
                    .VerifyToArray();

                // The in-work count includes completed goals, because they are still shown on the
                // in-work tab during this load.
                _myGoalsOnActiveCount = ActiveGoals!.Count();
                _myGoalsOnArchivedCount = ArchivedGoals!.Count();

                _storyId = goalsInfo.StoryId;

                GoalsInWorkCount = InstallGoalCount("Цели в работе", _myGoalsOnActiveCount);
                GoalsClosedCount = InstallGoalCount("Закрытые", _myGoalsOnArchivedCount);

                // Same rule as in SelectActiveGoal: the empty state follows whichever tab is
                // currently selected.
                IsEmptyState = (IsOnActiveSelected && _myGoalsOnActiveCount == 0) ||
                               (!IsOnActiveSelected && _myGoalsOnArchivedCount == 0);

                IsAddGoal = !IsEmptyState && IsOnActiveSelected;

                // Two in-work goals is treated as the limit. Both the warning and the "two of two"
                // subtitle depend on reaching it.
                IsShowWarning = _myGoalsOnActiveCount >= 2;

                // The subtitle depends on the count: 0 gives the "can set two" text, 1 gives "can
                // set one more", and 2 or more gives "two of two".
                Subtitle = _myGoalsOnActiveCount != 0
                    ? IsShowWarning ? "В работе две из двух" : "Можно поставить ещё одну"
                    : "Можно поставить две";

                // Each completed goal is archived in turn, while the busy indicator stays on. The
                // list is not reloaded afterwards, so these goals stay on the in-work tab until
                // the next load. The banner flag is set once for each archived goal.
                foreach (var goal in ActiveGoals!.Where(o => o.Status == GarageGoalStatus.Completed))
                {
                    await _garageManager.ArchiveGoalAsync(goal.GoalId);

                    SettingsService.ShowGarageGoalBanner = true;
                }
            }
            finally
            {
                MainContentState.IsBusy = false;
            }
        }

        /// <summary>
        /// The updateGoal callback lets an item ask for a full reload of the page when it changes.
        /// </summary>
        private GoalItem CreateGoal(
            GarageFinancialGoalInfo? finGoal = null,
            GarageSalesGoalInfo? saleGoal = null,
            bool onlyOneCompletedGoals = false)
        {
            return new GoalItem(
                _garageManager,
                _dateTimeHelper,
                finGoal,
                saleGoal,
                updateGoal: () => LoadItemsAsync(),
                onlyOneCompletedGoals: onlyOneCompletedGoals);
        }

        private GoalClosedItem CreateGoalClosed(
            GarageFinancialGoalInfo? finGoal = null,
            GarageSalesGoalInfo? saleGoal = null)
        {
            return new GoalClosedItem(
                finGoal,
                saleGoal);
        }

        #endregion

        #region Команды

        /// <summary>
        /// Toggles the tab and rebuilds all tab-dependent texts and flags from the cached counts,
        /// without a network call.
        /// </summary>
        private void SelectActiveGoal()
        {
            IsOnActiveSelected = !IsOnActiveSelected;

            IsShowWarning = _myGoalsOnActiveCount >= 2;

            EmptyTitle = InstallGoalText(
                "Целей пока нет",
                "Закрытых целей пока нет",
                IsOnActiveSelected);

            EmptyMessage = InstallGoalText(
                "Ставьте цели по продажам авто, чтобы отслеживать прогресс и\u00A0достигать большего.",
                "Но это только пока. Как только достигнете, что запланировали, они\u00A0сразу тут появятся.",
                IsOnActiveSelected);

            IsEmptyState = (IsOnActiveSelected && _myGoalsOnActiveCount == 0) ||
                           (!IsOnActiveSelected && _myGoalsOnArchivedCount == 0);

            IsAddGoal = !IsEmptyState && IsOnActiveSelected;

            GoalsInWorkCount = InstallGoalCount("Цели в работе", _myGoalsOnActiveCount);
            GoalsClosedCount = InstallGoalCount("Закрытые", _myGoalsOnArchivedCount);
        }

        private string InstallGoalText(string titleActive, string titleArchive, bool isSelected)
        {
            return isSelected ? titleActive : titleArchive;
        }

        /// <summary>
        /// Zero shows the bare label. For example, 3 produces the label followed by " · 3".
        /// </summary>
        private string InstallGoalCount(string text, int count)
        {
            return count == default
                ? text
                : $"{text} · {count}";
        }

        /// <summary>
        /// Without a connection the command returns silently, with no event sent and no navigation.
        /// </summary>
        private async Task AddGoalAsync()
        {
            var networkConnection = await _networkService.CheckConnection();

            if (!networkConnection)
            {
                return;
            }

            // The first-goal event is sent only when the in-work tab is selected and empty.
            // Otherwise the "another goal" event is sent.
            ClickstreamProvider.Instance.Send(
                IsEmptyState && IsOnActiveSelected
                    ? new LorvitraGoalAddV0("my_goal")
                    : new LorvitraGoalAnotherAddV0());

            // If any goal is completed and not past its deadline, null is passed instead of the
            // current goals. Otherwise the in-work list, or null before any load, is passed on.
            await NavigationManager.ShowMyGoalCreateStepOnePageAsync(
                new GoalsNavigationParameter
                {
                    Goals = ActiveGoals?.Any(goal => goal.IsCompletedGoal && !goal.IsDeadlineExpired) == true
                        ? null
                        : ActiveGoals,
                });

            // Runs once the awaited navigation call returns, so the list reflects whatever was
            // created.
            await LoadItemsAsync();
        }

        private async Task HowDoesThisWork()
        {
            var networkConnection = await _networkService.CheckConnection();

            // Both a connection and a story id from a previous load are required. Otherwise
            // nothing happens.
            if (!networkConnection || _storyId == null)
            {
                return;
            }

            var storyItem = await _inAppCommunicationsManager.GetByIdAsync(_storyId.Value);

            if (storyItem == null)
            {
                return;
            }

            ClickstreamProvider.Instance.Send(
                new LorvitraGoalGotoOnboardingV0(
                    "my_goal",
                    "how_it_works_button"));

            var successShow = await NavigationManager!.NavigateAsync<StoryPageViewModel, NavigationParameter<InAppCommunicationSelectedModel>>(
                new NavigationParameter<InAppCommunicationSelectedModel>(
                    new InAppCommunicationSelectedModel
                    {
                        Model = new[] { storyItem },
                    }));

            // This assignment always overwrites the flag. A shown story, with an in-work count
            // other than exactly 2, makes the next appearance reload the list through the
            // constructor's subscription.
            SettingsService.UpdateGarageAfterAdding = successShow &&
                                                      _myGoalsOnActiveCount != 2;
        }

        #endregion
    }
}
