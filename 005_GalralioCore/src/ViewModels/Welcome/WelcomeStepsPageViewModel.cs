/*
 * Runs a two-question onboarding wizard. The first step asks which cars the user buys and then
 * sends them through a brand picker and a model picker. The second step asks for price bands and
 * submits everything. Selections live in WelcomeAnswerItemViewModel objects while a step is shown
 * and are copied back into Items on each move, so Items is what SendData turns into the saved
 * search filter and the onboarding answers. The current step and each step's checked answer ids
 * are stored in settings and restored at construction. Brand and model changes start a
 * filter-dictionary reload that narrows the marks and models on offer to the answers given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Managers.Search;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Market;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestRequests.Onboarding;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Permissions;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.AccessRequest;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Core.ViewModels.Welcome.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Welcome
{
    /// <summary>
    /// ViewModel для страницы приветствия(шаги для пользователя)
    /// </summary>
    /// WelcomeStepsPage
    public class WelcomeStepsPageViewModel : BasePageViewModel
    {
        /// <summary>
        /// Answer ids double as positions. SelectedItems indexes Answers by these constants, and
        /// SetCurrentFilter indexes stored answers by 0 to 4, so each step must keep five answers
        /// whose ids equal their positions.
        /// </summary>
        private const int Answer1 = 0;
        private const int Answer2 = 1;
        private const int Answer3 = 2;
        private const int Answer4 = 3;
        private const int Answer5 = 4;

        /// <summary>
        /// Step numbers are one-based and Items is zero-based, so Items[_step - 1] is the step on
        /// screen.
        /// </summary>
        private const int StepWithCarManufacturingRegionNumber = 1;
        private const int StepWithCarManufacturingRegionIndex = 0;
        private const int StepWithCarPriceNumber = 2;
        private const int StepWithCarPriceIndex = 1;
        private readonly ICommonManager _commonManager;
        private readonly IDictionaryManager _dictionaryManager;
        private readonly IMobileManager _mobileManager;
        private readonly IPermissionsHelper _permissionsHelper;

        private readonly ISettingsService _settingsService;
        /// <summary>
        /// Collects brand, model, mark type, price, year, transport and seller choices across both
        /// steps; SendData saves it as the current search filter.
        /// </summary>
        private readonly FilterModelDto _currentFilter;
        private FilterDictionaryModelDto _filterDictionary;
        /// <summary>
        /// Request parameters for the filter dictionary. ReLoadFilterDictionaryAsync does nothing
        /// until BuildFilterModel has assigned them.
        /// </summary>
        private GetMarketRequestParametersDto _filterModel;
        /// <summary>
        /// Polling subscription that each CheckVisible call replaces.
        /// </summary>
        private IDisposable _intervalDisposable;
        /// <summary>
        /// True when the brand picker returned a result, false when it was dismissed.
        /// </summary>
        private bool _markFlag;
        private int[] _markTypeList;
        /// <summary>
        /// Set just before SelectBrandAsync re-enters NextStepAsync, so that nested call advances
        /// instead of reopening the brand picker; reset once the step advances.
        /// </summary>
        private bool _modelSelected;
        protected ISearchManager searchManager;
        /// <summary>
        /// Model ids picked during the first step; SendData attaches them to the answers of step 2.
        /// </summary>
        private int[] _selectedModelsIds;
        private int[] _sellerTypeList;
        private int _step = 1;
        /// <summary>
        /// These three are filled by SelectedItems from the first step's answers and copied into
        /// the filter by SetCurrentFilter.
        /// </summary>
        private int? _transportType;
        private int? _yearMax;
        private int? _yearMin;

        public WelcomeStepsPageViewModel(
            IMobileManager mobileManager,
            ISettingsService settingsService,
            IDictionaryManager dictionaryManager,
            IPermissionsHelper permissionsHelper,
            ICommonManager commonManager,
            ISearchManager searchManager)
        {
            _mobileManager = mobileManager;
            _settingsService = settingsService;
            _dictionaryManager = dictionaryManager;
            _permissionsHelper = permissionsHelper;
            _commonManager = commonManager;
            this.searchManager = searchManager;

            AcceptCommand = this.CreateCommandFromTask(NextStepAsync);
            ClosePageCommand = this.CreateCommandFromTask(ClosePageAsync);
            PreviousCommand = this.CreateCommandFromAction(PreviousStep);

            // A saved step is used only when it is non-blank and all digits; otherwise the wizard
            // starts at step 1. A saved step outside 1..Items.Length leaves CurrentItem and
            // Answers unset, because InitSteps bounds-checks it.
            var savedStepString = _settingsService.OnboardingStep;

            if (!string.IsNullOrWhiteSpace(savedStepString) && savedStepString.IsDigitsOnly())
                _step = Convert.ToInt32(savedStepString);

            _currentFilter = new FilterModelDto();

            ProgressItems = Array.Empty<ProgressItemViewModel>();

            // InitSteps runs before the brand and model filters exist; none of the methods it
            // calls touch Brand or ModelsAndGenerations.
            InitSteps();

            InitializeBrandsAndModels();

            // Each appearance restarts the selection polling. The 200 ms throttle collapses quick
            // repeated appearances into one restart.
            IsAppearingObservable
                .Throttle(TimeSpan.FromMilliseconds(200))
                .Subscribe(_ => CheckVisible())
                .DisposeWith(SubscriptionDisposables);
        }

        public ICommand AcceptCommand { get; }

        public ICommand ClosePageCommand { get; }

        public ICommand PreviousCommand { get; }

        [Reactive] public ProgressItemViewModel[] ProgressItems { get; private set; }

        [Reactive] public WelcomeProgressItemViewModel[] Items { get; set; }

        [Reactive] public WelcomeAnswerItemViewModel[] Answers { get; set; }

        [Reactive] public WelcomeProgressItemViewModel CurrentItem { get; set; }

        [Reactive] public bool IsArrowVisible { get; set; }

        [Reactive] public ConstantModelItemsFilterItemViewModel Brand { get; private set; }

        [Reactive] public ModelAndGenerationFilterItemViewModel ModelsAndGenerations { get; private set; }

        // OK-button
        [Reactive] public bool IsButtonVisible { get; set; }

        /// <summary>
        /// Polls the shown answers every 500 ms, with a first tick at once through StartWith, and
        /// shows the OK button while at least one answer is selected. Disposing the previous
        /// interval first stops repeated appearances from stacking pollers.
        /// </summary>
        private void CheckVisible()
        {
            _intervalDisposable?.Dispose();

            _intervalDisposable = Observable
                .Interval(TimeSpan.FromMilliseconds(500))
                .StartWith(0)
                .Subscribe(_ =>
                {
                    var operationSuccessCompleted = Answers.FirstOrDefault(c => c.IsSelected);
                    IsButtonVisible = operationSuccessCompleted != null;
                })
                .DisposeWith(SubscriptionDisposables);
        }

        /// <summary>
        /// On step 1 the first call opens the brand picker. When the picker returns,
        /// SelectBrandAsync calls back into this method with _modelSelected set, and that nested
        /// call stores the answers and moves to step 2. On step 2 the method submits everything
        /// through SendData.
        /// </summary>
        private async Task NextStepAsync()
        {
            IsButtonVisible = true;

            if (_step == StepWithCarManufacturingRegionNumber && !_modelSelected)
            {
                // Reloading first applies the first step's answers (mark type, transport, years),
                // so the picker is offered only the marks the dictionary returns for them.
                await ReLoadFilterDictionaryAsync();
                await SelectBrandAsync();
                // Runs after the picker and any nested step change have finished. If the picker
                // was dismissed the step stays at 1, but the current model selection is still
                // recorded.
                var a = ModelsAndGenerations.SelectedModels;
                _selectedModelsIds = a?.Select(item => item.Id).VerifyToArray();

                if (_currentFilter == null)
                    return;

                _currentFilter.ModelIdList = ModelsAndGenerations.SelectedModels.VerifyToIdsArray();
                // Generations are kept only when _filterModel has a model id; _filterModel is
                // built once during construction from the selections present then.
                _currentFilter.GenerationIdList =
                    (_filterModel?.ModelId is null
                        ? null
                        : ModelsAndGenerations.SelectedGenerations).VerifyToIdsArray();
                _currentFilter.MarkIdList = Brand.SelectedItems.VerifyToIdsArray();
                _currentFilter.MarkTypeList = _markTypeList.VerifyToArray();

                return;
            }

            if (_step != StepWithCarPriceNumber)
            {
                SetAnswers();

                // The checked ids are joined for settings, e.g. answers 0 and 2 checked give
                // "0,2", which InitSavedSteps later parses back.
                var answeredQuestions = CurrentItem.Answers.Where(item => item.IsChecked).Select(item => item.Id)
                    .VerifyToArray();

                var upStr = string.Join(",", answeredQuestions);
                switch (_step)
                {
                    case StepWithCarManufacturingRegionNumber:
                        _settingsService.OnboardingStep2 = upStr;
                        break;
                    case StepWithCarPriceNumber:
                        _settingsService.OnboardingStep3 = upStr;
                        break;
                }

                // Cleared so that returning to step 1 and pressing OK opens the brand picker
                // again.
                _modelSelected = false;

                _step++;

                ChangeStep();
            }
            else
            {
                await SendData();
            }
        }

        /// <summary>
        /// Copies the live selection state of Answers into the current step's entry in Items as new
        /// OnboardingItemAnswer objects. Moving to another step and submitting call it first, so
        /// selections survive leaving the step.
        /// </summary>
        private void SetAnswers()
        {
            var selectedAnswers = Answers
                .Select(answer => new OnboardingItemAnswer
                {
                    Id = answer.Id,
                    Label = answer.Label,
                    Image = answer.Image,
                    IsChecked = answer.IsSelected
                }).VerifyToArray();

            if (_step - 1 >= 0 && _step <= Items.Length)
                Items[_step - 1].Answers = selectedAnswers;
        }

        /// <summary>
        /// Finishes onboarding: saves the search filter, sends each step's checked answers, clears
        /// the saved step, then routes to a permission page or to the congratulations page.
        /// </summary>
        private async Task SendData()
        {
            // SetAnswers must run before SetCurrentFilter so the last step's shown selections
            // reach the filter.
            SetAnswers();

            SetCurrentFilter();

            if (_currentFilter is not null)
                await searchManager.SaveFilterAsync(_currentFilter);

            var steps = Items
                .Select(b => new OnboardingStepAnswers
                {
                    Step = b.Item.Step,
                    Data = b.Item.Step == 2 ? _selectedModelsIds : null,
                    Answers = b.Answers.Where(s => s.IsChecked).VerifyToArray()
                })
                .VerifyToArray();

            await _mobileManager.SendOnboardingAnswersAsync(steps);

            // With the saved step null, the next construction starts from step 1.
            _settingsService.OnboardingStep = null;

            // When permissions were already requested, both checks are skipped. Otherwise push is
            // checked first, and only where push services exist. Location is checked only if push
            // is absent or granted. Both permission pages replace the navigation root, while the
            // congratulations page is pushed.
            if (!_settingsService.IsPermissionsAccessRequested)
            {
                var pushAuthFlag = HProvider.Shared.IsPushServicesAvailable &&
                                   await _permissionsHelper.CheckPushNotificationsAsync() is false;
                if (pushAuthFlag)
                {
                    await NavigationManager.NavigateAsync<SwitchOnNotificationPageViewModel>(NavigationType.AsRoot);
                    return;
                }

                var geoAuthFlag = await _permissionsHelper.CheckLocationAsync() is false;
                if (geoAuthFlag)
                {
                    await NavigationManager.NavigateAsync<SwitchOnLocationPageViewModel>(NavigationType.AsRoot);
                    return;
                }
            }

            await NavigationManager.NavigateAsync<CongratsPageViewModel>(NavigationType.Push);
        }

        /// <summary>
        /// Closing the page submits the answers gathered so far through the same path as finishing
        /// step 2.
        /// </summary>
        private async Task ClosePageAsync()
        {
            _settingsService.OnboardingStep = _step.ToString();

            await SendData();
        }

        /// <summary>
        /// Saves the shown selections before leaving. Step 1 is the floor, so on step 1 this only
        /// redraws the same step.
        /// </summary>
        private void PreviousStep()
        {
            SetAnswers();

            if (_step > 1)
                _step--;

            ChangeStep();
        }

        /// <summary>
        /// Shows the step at _step. The back arrow is hidden on step 1 and progress is recoloured.
        /// Answers is rebuilt from the stored answers of that step, and the CheckVisible poll then
        /// reads the new array. The OK button stays hidden until the poll sees a selection.
        /// </summary>
        private void ChangeStep()
        {
            IsArrowVisible = _step != StepWithCarManufacturingRegionNumber;

            if (Items is { Length: 0 })
                return;

            HighlightProgress();

            if (_step - 1 >= 0 && _step <= Items.Length)
            {
                CurrentItem = Items[_step - 1];

                Answers = CurrentItem.Answers.Select(item => new WelcomeAnswerItemViewModel(item)).ToArray();
                IsButtonVisible = false;
            }
        }

        /// <summary>
        /// Steps before the current one get TextPrimary, and the current and later ones get
        /// welcomeStepColor. With two steps and _step 2, Items[0] is TextPrimary and Items[1] is
        /// welcomeStepColor.
        /// </summary>
        private void HighlightProgress()
        {
            for (var i = 1; i < _step; i++) Items[i - 1].SetProgressColor(CoreColors.TextPrimary);

            for (var i = _step; i <= Items.Length; i++) Items[i - 1].SetProgressColor(CoreColors.welcomeStepColor);
        }

        /// <summary>
        /// Builds the two fixed steps, flattens their progress segments into ProgressItems,
        /// restores saved answers and selects the saved step.
        /// </summary>
        private void InitSteps()
        {
            var demoSteps = new[]
            {
                new OnboardingItemAnswer
                {
                    Id = Answer1,
                    Image = "img_step2_1",
                    Label = "Отечественные"
                },
                new OnboardingItemAnswer
                {
                    Id = Answer2,
                    Image = "img_step2_2",
                    Label = "Иномарки"
                },
                new OnboardingItemAnswer
                {
                    Id = Answer3,
                    Image = "img_step2_3",
                    Label = "Легковые"
                },
                new OnboardingItemAnswer
                {
                    Id = Answer4,
                    Image = "img_step2_4",
                    Label = "Старше 10 лет"
                },
                new OnboardingItemAnswer
                {
                    Id = Answer5,
                    Image = "img_step2_5",
                    Label = "Младше 10 лет"
                }
            };

            var demoSteps1 = new[]
            {
                new OnboardingItemAnswer
                {
                    Id = Answer1,
                    Image = "img_step4_1",
                    Label = "До 300 000"
                },
                new OnboardingItemAnswer
                {
                    Id = Answer2,
                    Image = "img_step4_2",
                    Label = "От 300 000 до 800 000"
                },
                new OnboardingItemAnswer
                {
                    Id = Answer3,
                    Image = "img_step4_3",
                    Label = "От 800 000 до 1 500 000"
                },
                new OnboardingItemAnswer
                {
                    Id = Answer4,
                    Image = "img_step4_4",
                    Label = "От 1 500 000 до 2 500 000"
                },
                new OnboardingItemAnswer
                {
                    Id = Answer5,
                    Image = "img_step4_5",
                    Label = "От 2 500 000"
                }
            };

            var demoData = new[]
            {
                new OnboardingItemProgress
                {
                    Step = StepWithCarManufacturingRegionNumber,
                    Title = "Какие авто обычно выкупаете?",
                    Description = "Можно выбрать несколько вариантов. И\u00A0мы настроим ваш первый поиск.",
                    Answers = demoSteps,
                    ItemProgressOccupation = 3
                },
                new OnboardingItemProgress
                {
                    Step = StepWithCarPriceNumber,
                    Title = "По какой цене хотели бы выкупать авто?",
                    Description = "Можно выбрать несколько вариантов.",
                    Answers = demoSteps1,
                    ItemProgressOccupation = 1
                }
            };

            Items = demoData.Select(item => new WelcomeProgressItemViewModel(item)).ToArray();

            // Concatenates every step's own progress items in step order.
            ProgressItems = Items.SelectMany(a => a.ProgressItems).ToArray();

            // Saved answers must be applied before Answers is built below, because the answer view
            // models are created from those stored answers.
            InitSavedSteps();
            HighlightProgress();

            if (_step - 1 >= 0 && _step <= Items.Length)
            {
                CurrentItem = Items[_step - 1];

                Answers = CurrentItem.Answers.Select(item => new WelcomeAnswerItemViewModel(item)).ToArray();

                // For a restored later step, ChangeStep also shows the back arrow and hides the OK
                // button; on step 1 both properties keep their default false.
                if (_step != 1)
                    ChangeStep();
            }
        }

        /// <summary>
        /// Reads the comma-separated answer ids saved for each step and checks those answers.
        /// OnboardingStep2 feeds the first step and OnboardingStep3 the second; a missing or empty
        /// setting leaves that step unchecked.
        /// </summary>
        private void InitSavedSteps()
        {
            var upSavedQuestionsIds = _settingsService.OnboardingStep2?.ToIntArray(",");
            var emptySavedQuestionsIdsArray = _settingsService.OnboardingStep3?.ToIntArray(",");

            if (Items is { Length: 0 })
                return;

            if (upSavedQuestionsIds.NotNullAndAny())
                Items[0].Answers = InitSavedStep(Items[0].Answers, upSavedQuestionsIds);

            if (emptySavedQuestionsIdsArray.NotNullAndAny())
                Items[1].Answers = InitSavedStep(Items[1].Answers, emptySavedQuestionsIdsArray);
        }

        /// <summary>
        /// Checks every answer whose id appears in stepIds, changing the given array in place and
        /// returning it. Ids that match no answer are ignored, and already checked answers are
        /// never unchecked.
        /// </summary>
        private OnboardingItemAnswer[] InitSavedStep(OnboardingItemAnswer[] answers, int[] stepIds)
        {
            answers.InvokeForEach(item =>
            {
                if (stepIds is null)
                    return;

                foreach (var id in stepIds)
                    if (id == item.Id)
                        item.IsChecked = true;
            });

            return answers;
        }

        /// <summary>
        /// Brand starts with every mark from the dictionary manager, and changes to brand or models
        /// start a filter-dictionary reload. BuildFilterModel runs last, so _filterModel, and with
        /// it the reload, exists only once both filters are set up.
        /// </summary>
        private void InitializeBrandsAndModels()
        {
            Brand = new ConstantModelItemsFilterItemViewModel("Марка",
                "Марка и модель", SelectBrandAsync);

            ModelsAndGenerations = new ModelAndGenerationFilterItemViewModel(SelectModelsAsync)
            {
                AllowMultiSelectModels = true
            };

            Brand.SetItems(_dictionaryManager.Marks.Values.ToArray());
            Brand.SetActionForCatchChanges(OnFilterChanged);
            ModelsAndGenerations.SetActionForCatchChanges(OnFilterChanged);

            BuildFilterModel();
        }

        /// <summary>
        /// Opens the brand picker with the marks currently allowed. A dismissed picker leaves the
        /// step unchanged. A result applies any changed marks and advances the wizard through a
        /// nested NextStepAsync.
        /// </summary>
        private async Task SelectBrandAsync()
        {
            var selectedBrands = Brand.SelectedItems?.ToArray();
            var navigationParameters = new SelectBrandPageViewModelNavigationParameter(Brand.Items.ToArray(),
                selectedBrands, async selectedItems =>
                {
                    // The brand picker's callback waits until the model list reloads after the
                    // brand change (set once the wait is in place, as a reload may answer at once),
                    // then opens model selection. It returns true only when the model selection
                    // changed and is non-empty.
                    var taskCompletionsSource = new TaskCompletionSource<bool>();

                    var tempSelectedModels = ModelsAndGenerations.SelectedModels;
                    var previousModels = ModelsAndGenerations.Models;

                    // Only a Models value that is non-null and a different instance from the one
                    // held before the brand change counts. Models is assigned in
                    // ReLoadFilterDictionaryAsync, which OnFilterChanged starts.
                    var subscription = ModelsAndGenerations.WhenAnyValue(vm => vm.Models)
                        .Where(data => data != null && data != previousModels)
                        .Take(1)
                        .SubscribeAsync(async _ =>
                        {
                            await ModelsAndGenerations.TapCommand.Execute();

                            // True only if the model selection differs from the one taken before
                            // the brand change and contains at least one model; an unchanged
                            // selection gives false.
                            taskCompletionsSource.TrySetResult(tempSelectedModels.Compare(
                                ModelsAndGenerations.SelectedModels) is false
                                ? ModelsAndGenerations.SelectedModels?.Length > 0
                                : false);
                        });

                    // Applied after the subscription exists, so a Models change caused by this
                    // call is not missed.
                    Brand.SetSelectedItems(selectedItems.VerifyToIdsArray(), true);
                    var result = await taskCompletionsSource.Task;
                    // Disposed once the result is known; Take(1) has already completed it after
                    // the first match.
                    subscription.Dispose();

                    return result;
                });

            var result =
                await NavigationManager
                    .NavigateAsync<SelectBrandPageViewModel, SelectBrandPageViewModelNavigationParameter,
                        SelectBrandPageViewModelNavigationResult>(
                        navigationParameters);
            if (result is null)
            {
                _markFlag = false;
                return;
            }

            _markFlag = true;

            // Marks are re-applied only when the picker returned a different set than the one it
            // opened with.
            if (selectedBrands.Compare(result.SelectedMarks) is false)
            {
                var selectedItems = result.SelectedMarks.VerifyToIdsArray();
                Brand.SetSelectedItems(selectedItems);
            }

            if (_markFlag)
            {
                // Makes the nested NextStepAsync skip the brand-picker branch and go on to the
                // price step.
                _modelSelected = true;
                await NextStepAsync();
            }
        }

        /// <summary>
        /// Opens the model and generation picker with the current brand's models and selections,
        /// titled with the brand name. A dismissed picker changes nothing; a result replaces the
        /// selected model and generation ids.
        /// </summary>
        private async Task SelectModelsAsync()
        {
            var navigationParameters = new SelectModelOrGenerationPageViewModelNavigationParameter
            {
                Models = ModelsAndGenerations.Models,
                SelectedGenerations = ModelsAndGenerations.SelectedGenerations,
                SelectedModels = ModelsAndGenerations.SelectedModels,
                Title = string.Format("Модели {0}", Brand.Value),
                AllowMultiSelectModels = ModelsAndGenerations.AllowMultiSelectModels
            };
            var result =
                await NavigationManager
                    .NavigateAsync<SelectModelAndGenerationPageViewModel,
                        SelectModelOrGenerationPageViewModelNavigationParameter,
                        SelectModelPageViewModelNavigationResult>(
                        navigationParameters);

            if (result is null)
                return;

            ModelsAndGenerations.UpdateSelectedItemsFromFilterDictionary(result.SelectedModels.VerifyToIdsArray(),
                result.SelectedGenerations.VerifyToIdsArray(), false);
        }

        /// <summary>
        /// The reload is started without being awaited, so the change callback returns at once.
        /// </summary>
        private void OnFilterChanged(BaseViewModel baseViewModel)
        {
            ReLoadFilterDictionaryAsync().FireAndForget();
        }

        /// <summary>
        /// Turns the first step's shown answers into dictionary filter values. It reads Answers, so
        /// the mapping applies to the first step only while that step is shown. Only Answer1
        /// (domestic) gives mark type Own, and only Answer2 (foreign) gives the five foreign mark
        /// types. Both or neither remove the mark-type limit.
        /// </summary>
        private void SelectedItems()
        {
            if (Items is { Length: 0 })
                return;

            if (Answers is { Length: 0 })
                return;

            if (Answers[Answer1].IsSelected && Answers[Answer2].IsSelected)
                _markTypeList = null;
            else if (Answers[Answer1].IsSelected)
                _markTypeList = new[] { (int)FilterMarkType.Own };
            else if (Answers[Answer2].IsSelected)
                _markTypeList = new[]
                {
                    (int)FilterMarkType.Eu, (int)FilterMarkType.Jp, (int)FilterMarkType.Us,
                    (int)FilterMarkType.Kr,(int)FilterMarkType.Cn
                };
            else
                _markTypeList = null;

            if (Answers[Answer3].IsSelected) _transportType = (int)TransportType.Cars;

            // Answer4 (older than ten years) alone caps the build year at the current year minus
            // ten. Answer5 (younger than ten years) alone sets that year as the lowest. Both or
            // neither clear both year limits.
            if (Answers[Answer4].IsSelected && Answers[Answer5].IsSelected)
            {
                _yearMin = null;
                _yearMax = null;
            }
            else if (Answers[Answer4].IsSelected)
            {
                _yearMax = DateTime.Today.Year - 10;
            }
            else if (Answers[Answer5].IsSelected)
            {
                _yearMin = DateTime.Today.Year - 10;
            }
            else
            {
                _yearMin = null;
                _yearMax = null;
            }
        }

        /// <summary>
        /// Refreshes the filter dictionary for the current answers, brand and model. It then
        /// narrows the brand list and replaces the model list with what the dictionary returns. The
        /// busy flag is cleared in finally, so a failed request does not leave the page busy.
        /// </summary>
        private async Task ReLoadFilterDictionaryAsync()
        {
            if (_filterModel == null)
                return;

            try
            {
                SelectedItems();
                MainContentState.IsBusy = true;

                // Only the first selected brand is sent, even when several are selected.
                var request = new GetFilterDictionaryRequest
                {
                    MarkId = Brand.SelectedItems?.FirstOrDefault()?.Id,
                    ModelId = _filterModel.ModelId,

                    MarkTypeList = _markTypeList,

                    TransportType = _transportType,

                    YearMin = _yearMin,
                    YearMax = _yearMax
                };

                logger.InformationEx("LORVITRA-9779", false);

                _filterDictionary =
                    await _commonManager.GetFilterDictionaryAsync(request);

                // пусть остается, т.к. после смена фильтра костыли деинициализируются
                UpdateBrand();

                // Model selection is open only while the brand filter reports a valid selection.
                ModelsAndGenerations.IsAvailable = Brand.GetIsValid();
                ModelsAndGenerations.Models = _filterDictionary?.Models;

                // Model and generation selections are re-applied from _filterModel after the model
                // list is replaced.
                ModelsAndGenerations.UpdateSelectedItemsFromFilterDictionary(
                    _filterModel.ModelId.VerifyToArray(),
                    _filterModel.GenerationIds.VerifyToArray(), false);
            }
            finally
            {
                MainContentState.IsBusy = false;
            }
        }

        /// <summary>
        /// Keeps the brand selection from _filterModel but limits both the selection and the
        /// offered marks to the ids the dictionary returned. With MarkId 5 and returned marks 3, 5
        /// and 7, mark 5 stays selected and only marks 3, 5 and 7 are offered; if 5 were absent,
        /// the selection would be empty. With no returned marks, all marks stay.
        /// </summary>
        private void UpdateBrand()
        {
            var selectedIds = Array.Empty<int>();

            var items = _dictionaryManager.Marks.Values.ToArray();

            if (_filterModel?.MarkId != null)
                selectedIds = _filterModel.MarkId.VerifyToArray();

            if (_filterDictionary?.Marks != null)
            {
                selectedIds = selectedIds.Intersect(_filterDictionary.Marks).VerifyToArray();

                items = items.Where(item => _filterDictionary.Marks?.Contains(item.Id) is true).ToArray();
            }

            UpdateConstantModelItems(Brand, selectedIds, items);
        }

        /// <summary>
        /// A null items argument keeps the filter's current list before the selection is applied.
        /// </summary>
        private void UpdateConstantModelItems(ConstantModelItemsFilterItemViewModel itemsFilterItemViewModel,
            IEnumerable<int> selectedIds, IEnumerable<ConstantModelDto> items = null)
        {
            itemsFilterItemViewModel.SetItems(items ?? itemsFilterItemViewModel.Items);
            itemsFilterItemViewModel.SetSelectedItems(selectedIds, false);
        }

        /// <summary>
        /// Takes the first selected model id, or null when none is selected, its generations only
        /// when a model exists, and the first selected brand.
        /// </summary>
        private void BuildFilterModel()
        {
            _filterModel = new GetMarketRequestParametersDto();

            _filterModel.ModelId = ModelsAndGenerations.SelectedModels.VerifyToIdsArray().Select(id => (int?)id).FirstOrDefault();
            _filterModel.GenerationIds =
                _filterModel.ModelId != null
                    ? ModelsAndGenerations.SelectedGenerations?.VerifyToIdsArray()
                    : null;
            _filterModel.MarkId = Brand.SelectedItems?.FirstOrDefault()?.Id;
        }

        /// <summary>
        /// Copies the stored answers of both steps into _currentFilter. Seller types come from the
        /// first step's first two answers: only answer 0 gives [2], only answer 1 gives [1, 4], and
        /// both or neither give no limit.
        /// </summary>
        private void SetCurrentFilter()
        {
            if (Items is { Length: 0 })
                return;

            // An empty answer list on either step returns before any filter field is written,
            // leaving _currentFilter as it was.
            if (Items[0].Answers is { Length: 0 })
                return;

            var upSavedAnswers = Items[0].Answers;

            if (upSavedAnswers[0].IsChecked && upSavedAnswers[1].IsChecked)
                _sellerTypeList = null;
            else if (upSavedAnswers[0].IsChecked) _sellerTypeList = new[] { 2 };
            else if (upSavedAnswers[1].IsChecked) _sellerTypeList = new[] { 1, 4 };
            else _sellerTypeList = null;

            // Both bounds default to 0, so with no price band checked the filter gets PriceMin 0
            // and PriceMax 0.
            int? priceMin = 0;
            int? priceMax = 0;

            var savedPriceAnswers = Items[1].Answers;

            if (savedPriceAnswers is { Length: 0 })
                return;

            // The lowest checked band sets the minimum and the highest sets the maximum, so
            // several bands form one range. Bands 1 and 3 checked give 300 000 to 2 500 000, and
            // band 4 checked removes the upper limit.
            if (savedPriceAnswers[0].IsChecked) priceMin = 0;
            else if (savedPriceAnswers[1].IsChecked) priceMin = 300000;
            else if (savedPriceAnswers[2].IsChecked) priceMin = 800000;
            else if (savedPriceAnswers[3].IsChecked) priceMin = 1_500_000;
            else if (savedPriceAnswers[4].IsChecked) priceMin = 2_500_000;

            if (savedPriceAnswers[4].IsChecked) priceMax = null;
            else if (savedPriceAnswers[3].IsChecked) priceMax = 2_500_000;
            else if (savedPriceAnswers[2].IsChecked) priceMax = 1_500_000;
            else if (savedPriceAnswers[1].IsChecked) priceMax = 800_000;
            else if (savedPriceAnswers[0].IsChecked) priceMax = 300_000;

            if (_currentFilter is null)
                return;

            _currentFilter.PriceMin = priceMin;
            _currentFilter.PriceMax = priceMax;
            // Year and transport come from the last SelectedItems run, not from the stored
            // answers.
            _currentFilter.YearMin = _yearMin;
            _currentFilter.YearMax = _yearMax;
            _currentFilter.TransportType = _transportType;
            _currentFilter.SellerTypeList = _sellerTypeList;
            // Marked as the current filter and named "current" before SendData saves it.
            _currentFilter.IsCurrent = true;
            _currentFilter.FilterName = "current";
        }
    }
}
