/*
 * Shows one garage car and lets the user edit its purchase, sale, comment, expenses, photos and
 * documents. Data is loaded by ReloadDataAsync, which fills the reactive properties and then takes
 * a baseline snapshot in _myCarDefault. Edits reach the server through throttled subscriptions set
 * up in the constructor. CheckIsChangedInternal compares the current fields with the baseline to
 * drive IsSaveVisible. While a reload is filling fields, _isReloadingData blocks those
 * subscriptions, so a reload does not echo its own values back to the server. A Prepare overload
 * must run first, because it sets _garageCarId before the photo and document helpers are built and
 * the first load starts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Check;
using Galralio.Core.Managers.FileBinary;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Managers.Image;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Managers.Search;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.FileBinary;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.FileProvider;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Auction.Items;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Garage.Items;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage
{
    public partial class MyCarPageViewModel : BasePageViewModel<MyCarPageNavigationParameter, MyCarPageNavigationResult>, IPurchaseDetailsView
    {
        /// <summary>
        /// Tag passed to CarPhotosParameters.AddPhotoAsync together with a count of 1 when the
        /// cover photo is added.
        /// </summary>
        private const int MainImageTag = 1;

        /// <summary>
        /// Copied from the navigation parameter. When it is true, Visible never changes
        /// ShowTooltips.
        /// </summary>
        public bool CarAddedAtLeastOnce { get; set; }

        [Reactive] public bool IsMainPhotoVisible { get; private set; }

        [Reactive] public ImageViewerViewModel Images { get; private set; }

        [Reactive] public string CurrentPositionIndicatorText { get; private set; }

        [Reactive] public string Title { get; private set; }

        [Reactive] public string RedeemedAt { get; private set; }

        [Reactive] public bool IsShowInfoWarning { get; private set; }

        [Reactive] public string InfoWarningText { get; private set; }

        [Reactive] public string CarRevenue { get; private set; }
        /// <summary>
        /// Integer-validated. Its typed changes go through PriceInput, which saves the purchase
        /// data and also sends an analytics event carrying the value.
        /// </summary>
        public TextInputEntity PurchasePriceEntity { get; }

        /// <summary>
        /// Set by the date picker and cleared by ClearPurchaseDateCommand. Every change, including
        /// the initial one, reformats PurchaseDateString and the redeemed-at caption in
        /// OnPurchaseDateChanged.
        /// </summary>
        [Reactive] public DateTimeOffset? PurchaseDate { get; set; }

        [Reactive] public string PurchaseDateString { get; private set; }

        [Reactive] public string SellerName { get; set; }

        public TextInputEntity SellerPhoneEntity { get; }

        [Reactive] public DateTimeOffset? SellDate { get; set; }

        /// <summary>
        /// Written from SellDate by a constructor subscription. Typed changes to it trigger a
        /// sale-data save.
        /// </summary>
        [Reactive] public string SellDateString { get; set; }

        [Reactive] public string BuyerName { get; set; }

        public TextInputEntity BuyerPhoneEntity { get; }
        public TextInputEntity SellPriceEntity { get; }
        public TextInputEntity EstimatedSalePriceEntity { get; }

        [Reactive] public string Comment { get; set; }

        /// <summary>
        /// Upper bound on comment length given to the view; nothing in this class enforces it.
        /// </summary>
        public int NotesMaxLength => 800;

        [Reactive] public TitleValueItemViewModel[] Characters { get; private set; }
        [Reactive] public string Expenses { get; private set; }
        [Reactive] public bool IsCarSold { get; private set; }

        /// <summary>
        /// True while any compared field differs from the _myCarDefault snapshot. CloseAsync also
        /// uses it to tell the caller the car changed.
        /// </summary>
        [Reactive] public bool IsSaveVisible { get; private set; }

        [Reactive] public WithoutInternetControlViewModel WithoutInternetViewModel { get; private set; }

        [Reactive] public bool IsWithoutInternetVisible { get; private set; }

        [Reactive] public string Spending { get; private set; }

        [Reactive] public string ProfitText { get; private set; }

        [Reactive] public string DaysOnSale { get; private set; }

        [Reactive] public CarPhotosParametersViewModel CarPhotosParameters { get; set; }

        [Reactive] public CarDocsParametersViewModel CarDocsParameters { get; set; }

        [Reactive] public bool IsShowEdit { get; private set; }

        [Reactive] public bool IsMyAutoGoals { get; private set; }

        public ICommand ShowPhotoGalleryCommand { get; }

        public ICommand AddMainPhotoCommand { get; }

        public ICommand CarSoldCommand { get; }

        public TextInputEntity SpendPriceEntity { get; }
        public TextInputEntity SpendReasonEntity { get; }

        [Reactive] public bool IsSpendingInfoVisible { get; private set; }

        /// <summary>
        /// Replaced with a new collection on every reload, so item selection state does not survive
        /// a reload.
        /// </summary>
        [Reactive] public ObservableCollection<CategoriesSelectableItemViewModel> Categories { get; private set; }
        public ICommand ClearPurchaseDateCommand { get; }
        public ICommand SelectPurchaseDateCommand { get; }
        public ICommand SelectSellDateCommand { get; }

        public ICommand RemoveCommand { get; }
        public ICommand ShowExpensesCommand { get; }
        public ICommand SaveCommand { get; }
        public ICommand AddExpenseCommand { get; }
        public ICommand AddNewExpenseCommand { get; }
        public ICommand ShowAboutEstimatedProfitAmountCommand { get; }
        public ICommand ShowEditCommand { get; }

        [Reactive] public bool TooltipsAvailable { get; set; }

        [Reactive] public bool ShowTooltips { get; private set; }

        public ICommand HideGoalCommand { get; }

        public ICommand AddGoalCommand { get; }

        public AutotekaFeedControlViewModel Autoteka { get; }

        public MyCarPageViewModel(IGarageManager garageManager, ITimeService timeService, ISearchManager searchManager,
            IFileProvider fileProvider, IFileBinaryManager fileBinaryManager, IImageManager imageManager,
            IDialogsService dialogsService, INetworkService networkService, IPlatformDateTimeHelper dateTimeHelper,
            ISettingsService settingsService, ICheckManager checkManager)
        {
            (_garageManager, _timeService, _searchManager, _fileProvider, _fileBinaryManager, _imageManager) =
                (garageManager, timeService, searchManager, fileProvider, fileBinaryManager, imageManager);
            (_dialogsService, _networkService, _dateTimeHelper) = (dialogsService, networkService, dateTimeHelper);
            // The feed control is created empty here and filled by FillAutotekaFeed after each
            // successful reload.
            Autoteka = new AutotekaFeedControlViewModel(settingsService, checkManager);
            // The goal-banner feature toggle is read once, so a later toggle change does not
            // affect an open page.
            _isMyAutoGoalsAB = SettingsService.UserInfo.FeatureToggle("my_auto_goals");
            IsShowEdit = true;
            // Only the four price inputs get an integer validator; the phone and spend-reason
            // inputs accept any text.
            PurchasePriceEntity = new TextInputEntity(new IntValidator());
            EstimatedSalePriceEntity = new TextInputEntity(new IntValidator());
            SellPriceEntity = new TextInputEntity(new IntValidator());
            SpendPriceEntity = new TextInputEntity(new IntValidator());
            SellerPhoneEntity = new TextInputEntity();
            BuyerPhoneEntity = new TextInputEntity();
            SpendReasonEntity = new TextInputEntity();

            // The gallery command always opens at the first image.
            ShowPhotoGalleryCommand = this.CreateCommandFromTask(() => ShowPhotoGalleryAsync(0));
            AddMainPhotoCommand = this.CreateCommandFromTask(AddMainPhotoAsync);
            CarSoldCommand = this.CreateCommandFromTask(CarSoldAsync);
            ClearPurchaseDateCommand = this.CreateCommandFromAction(ClearPurchaseDate);
            SelectPurchaseDateCommand = this.CreateCommandFromTask(SelectPurchaseDateAsync);
            SelectSellDateCommand = this.CreateCommandFromTask(SelectSellDateAsync);
            RemoveCommand = this.CreateCommandFromTask(RemoveAsync);
            ShowExpensesCommand = this.CreateCommandFromTask(() => ShowExpensesAsync());
            SaveCommand = this.CreateCommandFromTask(SaveAsync);
            AddExpenseCommand = this.CreateCommandFromTask(AddExpenseAsync);
            AddNewExpenseCommand = this.CreateCommandFromTask(AddNewExpenseAsync);
            ShowAboutEstimatedProfitAmountCommand = this.CreateCommandFromTask(ShowAboutEstimatedProfitAmountAsync);
            ShowEditCommand = this.CreateCommandFromTask(ShowMyCarEditAsync);
            HideGoalCommand = this.CreateCommandFromAction(HideGarageGoal);
            AddGoalCommand = this.CreateCommandFromTask(AddGoalAsync);

            // Typed changes (not the first values, nor those a reload fills in) are sent once typing settles.
            IObservable<string> Typed(params IObservable<string>[] values) => values.Select(o => o.Skip(1)).Merge()
                .Where(_ => !_isReloadingData).Throttle(TimeSpan.FromMilliseconds(500)).ObserveOn(RxApp.MainThreadScheduler);
            // This subscription does not go through Typed, so it also runs for the initial value
            // and for dates set during a reload. That keeps PurchaseDateString in step with
            // PurchaseDate at all times.
            this.WhenAnyValue(o => o.PurchaseDate).Subscribe(OnPurchaseDateChanged).DisposeWith(SubscriptionDisposables);
            // SellDate is formatted and pushed into SellDateString; only the resulting string
            // change reaches the sale-data save below.
            this.WhenAnyValue(o => o.SellDate).Select(o => o.FormatDate()).Subscribe(OnSellDateStringChanged).DisposeWith(SubscriptionDisposables);
            // The purchase price is kept apart from the other purchase fields so that only its
            // changes send a purchase_price analytics event; both paths call the same save.
            Typed(PurchasePriceEntity.WhenAnyValue(o => o.Value)).Subscribe(PriceInput).DisposeWith(SubscriptionDisposables);
            Typed(EstimatedSalePriceEntity.WhenAnyValue(o => o.Value), SellerPhoneEntity.WhenAnyValue(o => o.Value),
                    this.WhenAnyValue(o => o.SellerName), this.WhenAnyValue(o => o.PurchaseDateString))
                .Subscribe(PurchaseDataInput).DisposeWith(SubscriptionDisposables);
            // Any settled change to a sale field saves all sale fields together. A successful save
            // then reloads the whole car.
            Typed(SellPriceEntity.WhenAnyValue(o => o.Value), BuyerPhoneEntity.WhenAnyValue(o => o.Value),
                    this.WhenAnyValue(o => o.BuyerName), this.WhenAnyValue(o => o.SellDateString))
                .SubscribeAsync(_ => UpdateSellDataAsync()).DisposeWith(SubscriptionDisposables);
            Typed(this.WhenAnyValue(o => o.Comment)).SubscribeAsync(_ => UpdateCommentAsync()).DisposeWith(SubscriptionDisposables);
            // OnShow runs only when the first-appearing flag turns true, so the onboarding cleanup
            // and the one-time purchase-details popup happen once per page instance.
            IsFirstAppearingObservable.Where(o => o).SubscribeAsync(OnShow).DisposeWith(SubscriptionDisposables);
        }

        /// <summary>
        /// Запросы на редирект страницы.
        /// </summary>
        public override void Prepare(UriNavigationParameter param)
        {
            // Busy is set before any check. Data loads only when the URI path yields an id;
            // otherwise the method returns with nothing loaded.
            MainContentState.IsBusy = true;

            if (string.IsNullOrEmpty(param.UriPath))
            {
                return;
            }

            var uriId = param.IdFromUriPath;

            if (uriId == null)
            {
                return;
            }

            // The id must be set before the helpers are created, because they receive it as an int
            // value and do not see later changes.
            _garageCarId = (int)uriId;
            CreateCarDocsParameters();
            CreateCarPhotosParameters();
            ReloadDataAsync().FireAndForget();
        }

        public override void Prepare(MyCarPageNavigationParameter parameter)
        {
            // Kept so that OnShow can read ShowMyCarPurchaseDetails later and then clear it.
            _parameter = parameter;

            _garageCarId = parameter.GarageCarId;
            _isEmptyGoals = parameter.IsEmptyGoals;

            _isUpdate = parameter.IsUpdate;

            CarAddedAtLeastOnce = parameter.CarAddedAtLeastOnce;


            // Purchase details handed over by the caller are sent to the server right away.
            // Neither this update nor the reload below is awaited.
            if (_parameter.PurchaseDetails != null)
            {
                GarageCarUpdatePurchaseDataDto dto = new ()
                {
                    Id = _garageCarId,
                    PurchaseDate = _parameter.PurchaseDetails.PurchaseDate,
                    PurchasePrice = _parameter.PurchaseDetails.PurchasePrice,
                    SellerName = _parameter.PurchaseDetails.SellerName,
                    SellerPhone = _parameter.PurchaseDetails.SellerPhone,
                    EstimatedSalePrice = _parameter.PurchaseDetails.EstimatedSalePrice
                };

                _garageManager.UpdatePurchaseDataAsync(dto).FireAndForget();
            }

            CreateCarDocsParameters();
            CreateCarPhotosParameters();
            ReloadDataAsync().FireAndForget();
        }

        public Task<bool> ShowTooltipsAsync(TooltipViewModel[] tooltips)
        {
            // Tooltips are shown under the garage key; the three flags are passed through
            // unchanged to the navigation manager.
            return NavigationManager.ShowTooltipsAsync(new TooltipNavigationParameter(tooltips, false, true, true, "garage"));
        }

        public void SetTooltipsCompleted()
        {
            // The mobile manager is resolved from the container at call time rather than injected;
            // the completion call is not awaited.
            BaseCompositionRoot.Container.Resolve<IMobileManager>()
                .CompleteTooltipOnboarding(TooltipOnboardings.Garage).FireAndForget();
        }

        protected override Task CloseAsync()
        {
            // Sends the back action event before building the result.
            SendAnalytics("back");

            // The caller is told to refresh if unsaved differences are still showing or if any
            // earlier action set _isUpdate.
            bool isUpdate = IsSaveVisible || _isUpdate;

            SetResult(new MyCarPageNavigationResult
            {
                IsUpdate = isUpdate,
            });

            // The same flag is written to settings, so the garage list can refresh even if it does
            // not read the navigation result.
            SettingsService.UpdateGarageAfterAdding = isUpdate;

            return base.CloseAsync();
        }

        protected override bool ShouldShowNetworkIssue()
        {
            // The network-issue screen appears only after at least one successful load has made
            // content visible.
            return _isContentVisible;
        }

        #region Methods

        private Task SelectionChanged(
            SelectableItemVm<GarageCarCategoryResponseDto> item)
        {
            // Single selection: only items whose DisplayName equals the tapped item's name stay
            // selected. The expenses page then opens filtered to that category.
            foreach (CategoriesSelectableItemViewModel x in Categories)
            {
                x.IsSelected = x.DisplayName == item.DisplayName;
            }

            return ShowExpensesAsync(item.Item);
        }

        private IEnumerable<CategoriesSelectableItemViewModel> ProduceItems(GarageCar garageCar)
        {
            // Lazy iterator. A missing car, expenses object or cost list yields no items rather
            // than failing.
            var costs = garageCar?.Expenses?.AllCosts;

            if (costs == null)
            {
                yield break;
            }

            foreach (GarageCarCategoryResponseDto item in costs)
            {
                // Each category item gets SelectionChanged as its tap callback.
                yield return new CategoriesSelectableItemViewModel(item, SelectionChanged);
            }
        }

        private void FillSellDetails(GarageCar garageCar)
        {
            // A stored sale date is shown in local time; a missing one stays null.
            SellDate = garageCar.SaleDate.HasValue
                ? _timeService.ToLocalTime(garageCar.SaleDate.Value)
                : garageCar.SaleDate;
            // A missing sale price is formatted by ToPrice, so the field never receives a raw
            // null.
            SellPriceEntity.Value = garageCar.SalePrice.ToPrice();

            BuyerName = garageCar.BuyerName ?? string.Empty;
            // Prepends +7 when the stored phone lacks it. For example, "123" becomes "+7123", and
            // a null phone becomes just "+7" because null interpolates as empty.
            BuyerPhoneEntity.Value = garageCar.BuyerPhone != null && garageCar.BuyerPhone.StartsWith("+7")
                ? garageCar.BuyerPhone
                : $"{"+7"}{garageCar.BuyerPhone}";
        }

        private void FillExpenses(GarageCar garageCar)
        {
            // The total comes from the car's own calculation. The expenses info block shows only
            // for a total above zero.
            int totalExpenses = garageCar.CalculateTotalExpenses();
            Expenses = totalExpenses.ToPrice();
            Spending = $"{"Траты · "}{Expenses}";

            IsSpendingInfoVisible = totalExpenses > 0;
        }

        private async Task ShowMyCarPurchaseDetailsAsync()
        {
            // The current field values are packed into the container that the purchase-details
            // page edits.
            PurchaseDetailsContainer purchaseDetails = this.GetPurchaseDetails();
            MyCarPurchaseDetailsPageNavigationParameter parameter = new ()
            {
                PurchaseDetails = purchaseDetails,
                GarageCarId = _garageCarId,
            };

            var result = await NavigationManager.ShowMyCarPurchaseDetailsPageAsync(parameter);

            // Marked as updated even when the page is dismissed without a result.
            _isUpdate = true;

            if (result == null)
            {
                return;
            }

            // Returned details are written back into the page fields through the shared extension.
            FillPurchaseDetails(result.PurchaseDetails);
        }

        private void FillAutotekaFeed()
        {
            // Null-conditional reads let the feed load with nulls before the car is available.
            var check = _garageCar?.AutotekaCheckColorResult;
            var feed = _garageCar?.Feed;
            Autoteka.LoadAutoteka(check, feed, _garageCar?.AdvertCarId, "my_auto", false);
        }

        private async Task RemoveAsync()
        {
            // Confirmation popup. The first action is a no-op cancel; the second deletes the car.
            MessageButtonBackdropPageNavigationParameter dialog = new (
                "my_cars_delete_item",
                "Точно хотите удалить автомобиль?",
                "Тогда\u00A0все\u00A0данные о\u00A0нем\u00A0тоже\u00A0сотрутся. И\u00A0" +
                "их\u00A0придётся заполнить ещё\u00A0раз, если\u00A0" +
                "решите вновь добавить этот\u00A0автомобиль.",
                "Нет, не нужно",
                () => Task.CompletedTask,
                "Да, удаляем",
                async () =>
                {
                    SendAnalytics("delete");
                    // If the delete fails, the page stays open and no result is set.
                    bool deleteResult = await _garageManager.Delete(_garageCarId);

                    if (!deleteResult)
                    {
                        return;
                    }

                    SetResult(new MyCarPageNavigationResult
                    {
                        IsDelete = true,
                    });

                    _isUpdate = true;

                    await CloseAsync();
                },
                null,
                -1,
                false,
                null,
                HTextAlignment.Center,
                HTextAlignment.Center,
                null,
                null,
                null,
                CoreColors.BgBaseSurface,
                CoreColors.BgControlMasterPrimary,
                CoreColors.TextInverse,
                null,
                false,
                20d,
                16d,
                CoreColors.BgControlDefault,
                CoreColors.TextPrimary,
                -1);

            await NavigationManager.ShowPopupPageAsync(dialog, Enums.Overlay.OverlayLayer.Page);
        }

        private async Task ShowExpensesAsync(GarageCarCategoryResponseDto item = null)
        {
            // Opening the expenses list needs a loaded car, because the whole car object is passed
            // to the page.
            if (!GarageCarLoaded())
            {
                return;
            }

            ClickstreamProvider.Instance.Send(new LorvitraMyAutoOpenExpensesListV0(_garageCarId));

            ExpensesPageNavigationParameter parameter = new (_garageCar, item);
            bool? expensesResult = await NavigationManager.ShowMyCarExpensesPageAsync(parameter);

            // Only an explicit true result leads to the delayed reload; null or false leaves the
            // page as it is.
            if (expensesResult == null || !expensesResult.GetValueOrDefault())
            {
                return;
            }

            _isUpdate = true;

            await Task.Delay(1000); //Для того, чтобы API успели обработать запрос и обновили данные.

            await ReloadDataAsync();
        }

        private async Task AddExpenseAsync()
        {
            // The network check comes first. Any toast already showing is closed before the
            // network-problem toast appears.
            if (!await _networkService.CheckAvailableNetworkAccess())
            {
                await _dialogsService.CloseCurrentToastAsync();
                _dialogsService.Toast(
                    "Проблемы с сетью",
                    backgroundColor: CoreColors.TextDanger);

                return;
            }

            if (!GarageCarLoaded())
            {
                return;
            }

            // An empty amount shows an inline error and stops. The reason field is optional.
            if (string.IsNullOrWhiteSpace(SpendPriceEntity.Value))
            {
                SpendPriceEntity.SetValidation(ValidationResult.Invalid("Укажите сумму"));
                return;
            }

            // A local snapshot keeps the car id and the category lookup on the same object even if
            // a reload replaces _garageCar meanwhile.
            var garageCar = _garageCar;

            // If parsing fails, the amount stays 0 and is still sent.
            _ = int.TryParse(SpendPriceEntity.Value.GetDigitsOnly(), out int priceValue);

            GarageCarAddCostDto aexpense = new ()
            {
                CarId = garageCar.Id,
                Amount = priceValue,
                Label = SpendReasonEntity.Value,
            };

            ClickstreamProvider.Instance.Send(
                new LorvitraMyAutoAddExpensesV1(aexpense, _garageCarId));

            GarageCarCostResponseDto addedCost = await _garageManager.AddCostAsync(aexpense);

            // A null response means the cost was not added, so the fields are left filled for
            // another try.
            if (addedCost == null)
            {
                return;
            }

            _isUpdate = true;

            // The category name comes from the pre-reload snapshot, matched by the returned
            // CategoryId. If no category matches, the toast shows empty quotes.
            string categoryName = garageCar.Expenses?.AllCosts
                .FirstOrDefault(a => a.Id == addedCost.CategoryId)?.Label;

            string message =
                $"Трата в {aexpense.Amount.ToPrice()} "
              + $"добавлена в категорию «{categoryName}»";
            // The inputs and their validation are cleared only after the server accepts the cost.
            SpendPriceEntity.Value = string.Empty;
            SpendReasonEntity.Value = string.Empty;
            SpendPriceEntity.ResetValidation();
            SpendReasonEntity.ResetValidation();
            _dialogsService.Toast(message, null, ToastContainerType.Default, false, false, null);
            await ReloadDataAsync();
        }

        private async Task AddNewExpenseAsync()
        {
            // Same network guard as AddExpenseAsync, but this toast is built with explicit
            // positional options.
            if (!await _networkService.CheckAvailableNetworkAccess())
            {
                await _dialogsService.CloseCurrentToastAsync();
                _dialogsService.Toast(
                    "Проблемы с сетью",
                    null,
                    ToastContainerType.Default,
                    true,
                    true,
                    CoreColors.TextDanger);

                return;
            }

            MyCarPageNavigationParameter parameter = new ()
            {
                GarageCarId = _garageCarId,
            };

            ClickstreamProvider.Instance.Send(
                new LorvitraMyAutoOpenAddExpensesV1("main", _garageCarId));

            bool? result = await NavigationManager.ShowMyCarAddNewExpensesPageAsync(parameter);

            // Any non-null result, true or false, triggers a reload; only a dismissed page with a
            // null result skips it.
            if (result != null)
            {
                await ReloadDataAsync();
            }
        }

        private async Task UpdateCommentAsync()
        {
            // Nothing is sent when the car is not loaded, a reload is running, or the text equals
            // the stored comment. The save button is still re-evaluated in every case.
            if (!GarageCarLoaded() || _isReloadingData || Comment == _garageCar?.Comment)
            {
                CheckIsChangedInternal();
                return;
            }

            GarageCarUpdateCommentDto dto = new ()
            {
                Id = _garageCarId,
                Comment = Comment,
            };

            await _garageManager.UpdateCommentAsync(dto);

            // The local copy is updated so that the same text typed again is not re-sent.
            _garageCar.Comment = Comment;

            ClickstreamProvider.Instance.Send(
                new LorvitraMyAutoPageAddInfoV0("comment", Comment, _garageCarId));

            CheckIsChangedInternal();
        }

        private bool GarageCarLoaded()
        {
            // An id of 0 counts as no car, as does a failed or pending load.
            return _garageCarId != 0 && _garageCar != null;
        }

        private void ShowInfoWarning()
        {
            // Empty purchase price shows the price hint. A price without a sale shows the sales
            // hint. A price on a sold car hides the warning.
            var emptyValue = string.IsNullOrEmpty(PurchasePriceEntity.Value);
            IsShowInfoWarning = emptyValue || !IsCarSold;
            InfoWarningText = emptyValue ? "С ценой выкупа аналитика будет точнее" : "Отмечайте продажи — так оборот и\u00A0прибыль всегда будут актуальны";
        }

        private async Task UpdatePurchaseDataAsync()
        {
            // Skipped during a reload so that values filled from the server are not sent straight
            // back.
            if (!GarageCarLoaded() || _isReloadingData)
            {
                return;
            }

            PurchaseDetailsContainer purchaseDetails = this.GetPurchaseDetails();
            GarageCarUpdatePurchaseDataDto dto = new ()
            {
                Id = _garageCarId,
                PurchaseDate = purchaseDetails.PurchaseDate,
                PurchasePrice = purchaseDetails.PurchasePrice,
                SellerName = purchaseDetails.SellerName,
                SellerPhone = purchaseDetails.SellerPhone,
                EstimatedSalePrice = purchaseDetails.EstimatedSalePrice,
            };

            // The warning and the save button update before the server call, so they react even if
            // the call is slow.
            ShowInfoWarning();
            CheckIsChangedInternal();

            await _garageManager.UpdatePurchaseDataAsync(dto);

            // The car is fetched again only to refresh CarRevenue; _garageCar and the other fields
            // keep their earlier values.
            GarageCar newGarageCar = await _garageManager.GetByIdAsync(_garageCarId);

            if (newGarageCar == null)
            {
                return;
            }

            // Sold cars show actual profit and unsold ones show estimated profit; a missing amount
            // is shown as 0.
            CarRevenue = IsCarSold
                ? newGarageCar.ProfitAmount.GetValueOrDefault().ToPrice(SignOptions.Negative)
                : newGarageCar.EstimatedProfitAmount.GetValueOrDefault().ToPrice(SignOptions.Negative);
        }

        private void FillPurchaseDetails(PurchaseDetailsContainer purchaseDetails)
        {
            // A null container is ignored so that an empty result does not clear the fields.
            if (purchaseDetails == null)
            {
                return;
            }

            this.FillPurchaseDetails(_timeService, purchaseDetails);
        }

        private async Task SelectPurchaseDateAsync()
        {
            // Purchase dates can be picked from five years ago up to today, with today
            // preselected.
            DateTime now = _timeService.Now.DateTime;
            DateTime minDate = now.AddYears(-5);
            DateTime? date = await NavigationManager.ShowSelectDatePopupPageAsync(
                _dateTimeHelper,
                now,
                minDate,
                now);

            if (date == null)
            {
                return;
            }

            PurchaseDate = date.HasValue
                ? (DateTimeOffset?)date
                : null;
        }

        private async Task SelectSellDateAsync()
        {
            DateTime now = _timeService.Now.DateTime;
            // The sale date cannot come before the purchase date. For example, a car bought ten
            // days ago allows only the last ten days; with no purchase date, the five-year window
            // applies.
            DateTime minDate = PurchaseDate?.DateTime ?? now.AddYears(-5);
            DateTime? date = await NavigationManager.ShowSelectDatePopupPageAsync(
                _dateTimeHelper,
                now,
                minDate,
                now);

            if (date == null)
            {
                return;
            }

            SellDate = date.HasValue
                ? (DateTimeOffset?)date
                : null;
        }

        private async Task AddMainPhotoAsync()
        {
            SendAnalytics("add_cover");
            // Adds one photo under the cover tag, then reloads so the new image appears.
            await CarPhotosParameters.AddPhotoAsync(MainImageTag, 1);
            await ReloadDataAsync();

            _isUpdate = true;
        }

        private async Task CarSoldAsync()
        {
            if (!GarageCarLoaded())
            {
                return;
            }

            SendAnalytics("car_sold");
            CarSoldPageViewModelResult result = await NavigationManager.ShowCarSoldPageAsync(_garageCarId);

            // The update runs with null sale data when the sold page returns no result. It runs
            // first, as the caller reloads its sold cars when it gets the sold flag.
            GarageCarUpdateSaleDataDto garageCarUpdateSaleDataDto = result?.SaleData;

            await UpdateSellDataAsync(garageCarUpdateSaleDataDto);

            // The sold flag goes to the caller only when the sold page returns a result.
            if (result != null)
            {
                SetResult(new MyCarPageNavigationResult
                {
                    IsCarSold = true,
                });
            }
        }

        private async Task UpdateSellDataAsync()
        {
            // Prices are parsed from their digits; unparsable or empty input saves a price of 0.
            _ = int.TryParse(SellPriceEntity.Value.GetDigitsOnly(), out int sellpricevalue);

            GarageCarUpdateSaleDataDto garageCarUpdateSaleDataDto =
                new ()
                {
                    BuyerName = string.IsNullOrWhiteSpace(BuyerName) ? null : BuyerName,
                    BuyerPhone = BuyerPhoneEntity.Value.GetClearNumberWithoutCountryCode(),
                    SaleDate = SellDate,
                    SalePrice = sellpricevalue,
                };

            // The save button is re-evaluated only after a successful save; the overload has
            // already reloaded by then.
            bool isSaved = await UpdateSellDataAsync(garageCarUpdateSaleDataDto);

            if (isSaved)
            {
                CheckIsChangedInternal();
            }
        }

        private async Task<bool> UpdateSellDataAsync(GarageCarUpdateSaleDataDto saleData)
        {
            // The shared helper does the actual update. A false result skips the reload so that
            // the page keeps what the user typed.
            var result = await ConstUtils.UpdateSellDataAsync(saleData, _garageCarId, _garageManager, _dialogsService, _garageCar);
            if (result == false)
            {
                return result;
            }
            await ReloadDataAsync();
            return true;
        }

        private Task ShowPhotoGalleryAsync(int position)
        {
            // Opens the gallery on the page's own image set, with an advert lookup allowed.
            return ShowPhotoGalleryAsync(Images, position);
        }

        private async Task ShowPhotoGalleryAsync(
            ImageViewerViewModel images,
            int position,
            bool tryAddCall = true,
            bool isDeletePhoto = false)
        {
            // There is nothing to show without a loaded car and at least one image.
            if (!GarageCarLoaded() || images == null || images.Count <= 0)
            {
                return;
            }

            SearchResultItemViewModel searchCar = null;

            var advertCarId = _garageCar?.AdvertCarId;
            // When the car is linked to an advert, it is fetched so the gallery can show the
            // listing card. A missing advert simply leaves the card out.
            if (tryAddCall && advertCarId != null)
            {
                CarModelDto advert = await _searchManager.GetCarAsync(advertCarId.Value);
                searchCar = advert != null
                    ? new SearchResultItemViewModel(advert, false, pageType: SearchResultItemViewModel.SearchResultItemPageType.MyAuto)
                    : null;
            }

            if (!isDeletePhoto)
            {
                var navResult = await NavigationManager.ShowPhotoGalleryPageAsync(new PhotoGalleryPageNavigationParameter(images.Images, searchCar, null, "my_cars", position));

                if (navResult == null)
                {
                    return;
                }

                // The position the user left the gallery at is written back so the inline viewer
                // scrolls to it.
                images.CurrentPositionRequest = navResult.Model;
            }
            else
            {
                // The delete-photo path is handed to the photo helper instead of the plain
                // gallery.
                await CarPhotosParameters.ShowPhotoGalleryAsync(images, position);
            }
        }

        /// <summary>
        /// Loads the car again and fills the page from it (title, purchase, sale, expenses,
        /// categories, photos and Autoteka block), then takes a new baseline for the save button.
        /// </summary>
        private async Task ReloadDataAsync()
        {
            // A failed fetch returns before touching any field or the reload flag, so the page
            // keeps its previous data.
            GarageCar garageCar = await _garageManager.GetByIdAsync(_garageCarId);

            if (garageCar == null)
            {
                return;
            }

            _garageCar = garageCar;
            // The flag is raised only after the fetch. Every field assignment below therefore
            // happens while the Typed subscriptions and update methods ignore changes.
            _isReloadingData = true;
            Title = garageCar.Year.HasValue ? $"{garageCar.Name}, {garageCar.Year}" : garageCar.Name;
            Comment = garageCar.Comment;
            IsCarSold = garageCar.SaleDate.HasValue;
            CarRevenue = IsCarSold
                ? garageCar.ProfitAmount.GetValueOrDefault().ToPrice(SignOptions.Negative)
                : garageCar.EstimatedProfitAmount.GetValueOrDefault().ToPrice(SignOptions.Negative);
            DaysOnSale = garageCar.DaysOnSale?.ToDaysDeclension();
            FillPurchaseDetails(garageCar.PurchaseDetails);
            FillSellDetails(garageCar);
            FillExpenses(garageCar);
            Categories = new ObservableCollection<CategoriesSelectableItemViewModel>(ProduceItems(garageCar));
            CarPhotosParameters.GarageCar = garageCar;
            FillAutotekaFeed();
            // After this, ShouldShowNetworkIssue starts returning true.
            _isContentVisible = true;
            // The baseline is taken after all fills, so the following check finds no differences
            // and hides the save button.
            _myCarDefault = CreateMyCarDefault();
            _isReloadingData = false;
            CheckIsChangedInternal();
        }

        /// <summary>
        /// Created once per Prepare with the current id. It calls back into ReloadDataAsync after
        /// photo changes and into CheckIsChangedInternal after local list changes.
        /// </summary>
        private void CreateCarPhotosParameters() =>
            CarPhotosParameters = new CarPhotosParametersViewModel(
                _fileProvider,
                _garageManager,
                _garageCarId,
                ReloadDataAsync,
                GarageCarLoaded,
                () =>
                {
                    CheckIsChangedInternal();
                    return Task.CompletedTask;
                });

        /// <summary>
        /// Same wiring as the photo helper, plus the dialog and file services needed for documents.
        /// </summary>
        private void CreateCarDocsParameters() => CarDocsParameters =
            new CarDocsParametersViewModel(
                _fileProvider,
                _garageManager,
                _dialogsService,
                _fileBinaryManager,
                _garageCarId,
                ReloadDataAsync,
                GarageCarLoaded,
                () =>
                {
                    CheckIsChangedInternal();

                    return Task.CompletedTask;
                });

        private async Task ShowAboutEstimatedProfitAmountAsync()
        {
            await NavigationManager.ShowInformationPageAsync();
        }

        /// <summary>
        /// Action-click event, such as back, delete, add_cover or car_sold.
        /// </summary>
        private void SendAnalytics(string action)
        {
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoPageActionV1(action, _garageCarId));
        }

        /// <summary>
        /// Form-input event carrying the field name and its value.
        /// </summary>
        private void SendAnalytics(string formInputFieldName = null, string formInputFieldValue = null)
        {
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoPageAddInfoV0(formInputFieldName, formInputFieldValue, _garageCarId));
        }

        private MyCarDefault CreateMyCarDefault()
        {
            // Snapshot used by CheckIsChangedInternal. Prices and phones are stored in the same
            // normalized form the check uses, and photos are copied into a new collection so later
            // list edits do not change the baseline.
            return new MyCarDefault
            {
                Comment = Comment,
                SellerName = SellerName,
                BuyerName = BuyerName,
                SellerPhoneEntity = SellerPhoneEntity.Value.GetClearNumberWithoutCountryCode(),
                PurchasePriceEntity = PurchasePriceEntity.Value.GetDigitsOnly(),
                SellPriceEntity = SellPriceEntity.Value.GetDigitsOnly(),
                EstimatedSalePriceEntity = EstimatedSalePriceEntity.Value.GetDigitsOnly(),
                PurchaseDateString = PurchaseDateString,
                SellDateString = SellDateString,
                BuyerPhoneEntity = BuyerPhoneEntity.Value.GetClearNumberWithoutCountryCode(),
                Photos = new ObservableCollection<PhotoItemVm>(CarPhotosParameters.Photos),
                Documents = new ObservableCollection<DocumentItemVm>(CarDocsParameters.Documents.Select(doc =>
                    {
                        // Documents are rebuilt holding only their name, because the comparison
                        // looks at nothing else.
                        FileDto file = new() { Name = doc.Name };
                        return new DocumentItemVm(file, _fileProvider, _dialogsService, _fileBinaryManager, _garageManager);
                    }
                )),
            };
        }

        private void CheckIsChangedInternal()
        {
            // Photos match when the counts agree and each current URL equals the baseline URL at
            // the same index. A photo whose URL is still null counts as matching.
            bool ArePhotosEqual()
            {
                if (CarPhotosParameters.Photos.Count != _myCarDefault?.Photos?.Count)
                {
                    return false;
                }

                return !CarPhotosParameters.Photos.Where((p, i) =>
                {
                    if (p.Image.Url == null)
                    {
                        return false;
                    }

                    return !p.Image.Url.Equals(_myCarDefault.Photos[i]?.Image?.Url);
                }).Any();
            }

            // Documents match by count and by name at each index, so a reordering counts as a
            // change.
            bool AreDocumentsEqual()
            {
                if (CarDocsParameters.Documents.Count != _myCarDefault?.Documents?.Count)
                {
                    return false;
                }

                return !CarDocsParameters.Documents.Where((p, i) =>
                    !p.Name.Equals(_myCarDefault.Documents[i].Name)).Any();
            }

            var isEqual = true;

            // With no baseline or no car, the save flag is left as it was.
            if (_myCarDefault == null || _garageCar == null)
            {
                return;
            }

            if (isEqual)
            {
                // Each field is compared in the normalized form stored in the snapshot. For
                // example, a price input differing only in formatting still compares equal after
                // digit extraction.
                isEqual &= SellerPhoneEntity.Value.GetClearNumberWithoutCountryCode() == _myCarDefault.SellerPhoneEntity;
                isEqual &= BuyerPhoneEntity.Value.GetClearNumberWithoutCountryCode() == _myCarDefault.BuyerPhoneEntity;
                isEqual &= EstimatedSalePriceEntity.Value.GetDigitsOnly() == _myCarDefault.EstimatedSalePriceEntity;
                isEqual &= PurchasePriceEntity.Value.GetDigitsOnly() == _myCarDefault.PurchasePriceEntity;
                isEqual &= SellPriceEntity.Value.GetDigitsOnly() == _myCarDefault.SellPriceEntity;
                isEqual &= PurchaseDateString == _myCarDefault.PurchaseDateString;
                isEqual &= SellDateString == _myCarDefault.SellDateString;
                isEqual &= SellerName == _myCarDefault.SellerName;
                isEqual &= BuyerName == _myCarDefault.BuyerName;
                isEqual &= Comment == _myCarDefault.Comment;
                isEqual &= ArePhotosEqual();
                isEqual &= AreDocumentsEqual();
            }

            // The result is mirrored into settings so the garage list knows whether to refresh.
            IsSaveVisible = !isEqual;
            SettingsService.UpdateGarageAfterAdding = IsSaveVisible;
        }

        private Task SaveAsync()
        {
            // Saving makes no server call here, because the subscriptions have already sent each
            // change. It only moves the baseline to the current values and marks the page as
            // updated.
            _myCarDefault = CreateMyCarDefault();
            IsSaveVisible = false;
            _isUpdate = true;
            return Task.CompletedTask;
        }

        private async Task ShowMyCarEditAsync()
        {
            bool? result = await NavigationManager.ShowMyCarEditAsync(_garageCarId);

            // Reloads and marks the page as updated only when the edit page reports true.
            if (result == true)
            {
                await ReloadDataAsync();
                _isUpdate = true;
            }
        }

        private void ShowGoalBanner()
        {
            // With the feature toggle off, IsMyAutoGoals keeps its current value.
            if (!_isMyAutoGoalsAB)
            {
                return;
            }

            // The banner needs the persisted setting, an entered sale price and an empty goal list
            // reported by the caller.
            IsMyAutoGoals =
                SettingsService.ShowGarageGoalBanner && !string.IsNullOrEmpty(SellPriceEntity.Value) &&
                _isEmptyGoals;
        }

        /// <summary>
        /// Спрятать баннер про цели и больше его не показывать.
        /// </summary>
        private void HideGarageGoal()
        {
            // Persisting false keeps the banner hidden on later visits too.
            SettingsService.ShowGarageGoalBanner = IsMyAutoGoals = false;
        }

        private async Task AddGoalAsync()
        {
            // Goal-add event with the car page as its source.
            ClickstreamProvider.Instance.Send(new LorvitraGoalAddV0("car_page"));

            var res = await NavigationManager.ShowMyGoalCreateStepOnePageAsync(new GoalsNavigationParameter());
            if (res != null)
            {
                return;
            }

            HideGarageGoal();
            _isUpdate = true;
        }

        #endregion

        #region Utility

        /// <summary>
        /// Set by actions that change server data; it feeds the close result.
        /// </summary>
        private bool _isUpdate;
        /// <summary>
        /// True only while ReloadDataAsync fills fields; checked by the Typed filter and the update
        /// methods.
        /// </summary>
        private bool _isReloadingData;
        /// <summary>
        /// Feature toggle for the goal banner, read in the constructor.
        /// </summary>
        private bool _isMyAutoGoalsAB;
        /// <summary>
        /// Copied from the navigation parameter; one of the conditions for the goal banner.
        /// </summary>
        private bool _isEmptyGoals;

        private readonly IGarageManager _garageManager;
        private readonly ITimeService _timeService;
        private readonly ISearchManager _searchManager;
        private readonly IFileProvider _fileProvider;
        private readonly IFileBinaryManager _fileBinaryManager;
        private readonly IImageManager _imageManager;
        private readonly IDialogsService _dialogsService;
        private readonly INetworkService _networkService;
        private readonly IPlatformDateTimeHelper _dateTimeHelper;

        //Для правильного редиректа
        private MyCarPageNavigationParameter _parameter;

        /// <summary>
        /// Baseline for unsaved-change detection, retaken after each reload and each save.
        /// </summary>
        private MyCarDefault _myCarDefault;
        /// <summary>
        /// The car from the last successful reload; null until then.
        /// </summary>
        private GarageCar _garageCar;

        private IDisposable _imagesSubscription;

        /// <summary>
        /// 0 until a Prepare overload sets it; GarageCarLoaded treats 0 as not loaded.
        /// </summary>
        private int _garageCarId;

        private bool _isFirst;

        /// <summary>
        /// Set by the first successful reload and never cleared.
        /// </summary>
        private bool _isContentVisible;

        private void OnPurchaseDateChanged(DateTimeOffset? o)
        {
            // The string is refreshed even for null; the redeemed-at caption is updated only for a
            // real date.
            PurchaseDateString = o.FormatDate();

            if (!o.HasValue)
            {
                return;
            }

            DateTimeOffset purchaseDate = _timeService.ToLocalTime(o.Value);

            // The day-month-year text uses the current culture for the month name.
            RedeemedAt = $@"{"Выкуплено"} {purchaseDate:dd MMMM yyyy}";
        }

        private void OnSellDateStringChanged(string o)
        {
            SellDateString = o;
        }

        private void ShowPhotoIndicator(string o)
        {
            CurrentPositionIndicatorText = o;
        }

        private string Indicator(int position)
        {
            // Returns a one-based position over the image count; for example, position 0 of 5
            // images gives "1/5".
            return $@"{position + 1}/{Images?.Count}";
        }

        private void Visible(bool o)
        {
            // Tooltip visibility follows the argument only for cars that were never added before.
            if (!CarAddedAtLeastOnce)
            {
                ShowTooltips = o;
            }
        }

        private bool Can(bool o)
        {
            // True only when the input is true and the page has recorded an update.
            return o && _isUpdate;
        }

        private async Task OnShow(bool isShown)
        {
            // Onboarding and car-selection pages between this page and the root are removed, so
            // going back skips the add flow.
            await NavigationManager.RemoveBetweenCurrentAndRootAsync(this,
                model => model is
                    MyCarsOnboardingViewModel or AddMyCar.AddMyCarSelectionPageViewModel);

            // The purchase-details popup opens at most once; the flag is cleared after it closes.
            if (_parameter?.ShowMyCarPurchaseDetails == true)
            {
                await ShowMyCarPurchaseDetailsAsync();
                _parameter.ShowMyCarPurchaseDetails = false;
            }
        }

        private void ClearPurchaseDate()
        {
            PurchaseDate = null;
        }

        private void PriceInput(string value)
        {
            // The save is not awaited; the analytics event goes out immediately with the current
            // raw value.
            UpdatePurchaseDataAsync().FireAndForget();
            SendAnalytics("purchase_price", PurchasePriceEntity.Value);
        }

        private void PurchaseDataInput(string value)
        {
            UpdatePurchaseDataAsync().FireAndForget();
        }

        #endregion

    }
}
