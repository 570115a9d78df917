/*
 * Edits a price-deviation range (lower and upper bound) that can be entered either in percent or
 * in rubles, and hands both unit sets back to the caller. Prepare loads the ruble bounds into
 * FromValue/ToValue and stores the percent bounds in _prevFromValue/_prevToValue. Toggling
 * IsPercent swaps the shown pair with the stored pair, so the hidden unit's values survive. Every
 * assignment is clamped to ±99 in percent or ±999999 in rubles, and _isSuspend mutes the reactive
 * re-validation while values are being loaded or swapped. ApplyAsync puts the shown bounds in
 * order, maps each pair back to its unit, sets the result and closes the page.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.Filter
{
    public class SelectPriceDeviationPageViewModel : BasePageViewModel<SelectPriceDeviationPageViewModelParameter, SelectPriceDeviationPageViewModelResult>
    {
        #region Fields
        
        /// <summary>
        /// Clamp limits used by ValidateValue; the sign is kept, so the percent range is -99..99.
        /// </summary>
        private const int PercentMaxValue = 99;

        private const int RubleMaxValue = 999999;

        private int? _fromValue;

        /// <summary>
        /// Applied only after the page first appears, so the bounds loaded in ruble mode by Prepare
        /// get swapped into place through the IsPercent setter.
        /// </summary>
        private bool _initialIsPercent;
        
        private bool _isPercent;

        private bool _isSuspend;

        /// <summary>
        /// Together with _prevToValue, this holds the bound for the unit that is not currently
        /// shown.
        /// </summary>
        private int? _prevFromValue;

        private int? _prevToValue;

        private int? _toValue;

        #endregion

        #region Constructors

        public SelectPriceDeviationPageViewModel()
        {
            UseImv = SettingsService.UserInfo?.UseImv ?? false;
            
            ApplyCommand = DebounceReactiveCommand.CreateFromTask(ApplyAsync);
            
            ChangeShowAdsWithoutMarketCommand = DebounceReactiveCommand.Create(() => ShowAdsWithoutMarket = !ShowAdsWithoutMarket);

            // SkipWhile only drops the first emissions while suspended; after one passes it stops
            // filtering, so the inner _isSuspend check covers later suspensions.
            this
                .WhenAnyValue(vm => vm.FromValue, vm => vm.ToValue, vm => vm.IsPercent)
                .SkipWhile(_ => _isSuspend)
                .Subscribe(_ =>
                {
                    if (_isSuspend)
                        return;

                    // Self-assignment re-runs ValidateValue against the current unit's limits and
                    // raises change notifications again.
                    FromValue = FromValue;
                    ToValue = ToValue;
                    this.RaisePropertyChanged(nameof(FromValueText));
                    this.RaisePropertyChanged(nameof(ToValueText));
                })
                .DisposeWith(SubscriptionDisposables);

            // The 100 ms delay and main-thread hop make the initial unit switch happen after the
            // view is shown.
            IsFirstAppearingObservable
                .Delay(TimeSpan.FromMilliseconds(100))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ => IsPercent = _initialIsPercent)
                .DisposeWith(SubscriptionDisposables);
        }
        
        #endregion

        #region Commands

        public ICommand ApplyCommand { get; }

        public ICommand ChangeShowAdsWithoutMarketCommand { get; }

        #endregion

        #region AvailableProperties

        public bool IsPercent
        {
            get => _isPercent;
            set
            {
                _isSuspend = true;
                var isChanged = _isPercent != value;
                // Set before the swap so the swapped-in values are clamped against the new unit's
                // limits.
                _isPercent = value;
                
                if (isChanged)
                {
                    // Example: in rubles From=-5000 and stored -10; switching to percent shows -10
                    // and stores -5000.
                    var temp = _prevFromValue;
                    var fromValue = FromValue;
                    FromValue = temp;
                    _prevFromValue = fromValue;
                    temp = _prevToValue;
                    var toValue = ToValue;
                    ToValue = temp;
                    _prevToValue = toValue;
                }

                // Raised while still suspended, so the WhenAnyValue subscription ignores this
                // change and the swap's own changes.
                this.RaisePropertyChanged();
                _isSuspend = false;
                this.RaisePropertyChanged(nameof(FromValueText));
                this.RaisePropertyChanged(nameof(ToValueText));
                this.RaisePropertyChanged(nameof(PlaceholderFrom));
                this.RaisePropertyChanged(nameof(PlaceholderTo));
            }
        }

        public int? FromValue
        {
            get => _fromValue;
            set
            {
                _fromValue = ValidateValue(value);
                this.RaisePropertyChanged();
            }
        }

        public int? ToValue
        {
            get => _toValue;
            set
            {
                _toValue = ValidateValue(value);
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// In rubles this is 1.2 × the larger absolute bound, capped at 999999; From=-5000, To=2000
        /// gives 6000, and both null gives 0.
        /// </summary>
        public double MaxValue => IsPercent ? PercentMaxValue : Math.Min(Math.Max(Math.Abs(FromValue ?? 0), Math.Abs(ToValue ?? 0)) * 1.2, RubleMaxValue);

        [Reactive]
        public bool ShowAdsWithoutMarket { get; set; }

        public string FromValueText => GetText(FromValue);

        public string ToValueText => GetText(ToValue);

        public string PlaceholderFrom => IsPercent ? "-0 %" : "-0 ₽";
        
        public string PlaceholderTo => IsPercent ? "0 %" : "0 ₽";

        public bool UseImv { get; }
        
        public string FromGraphicTitle => UseImv ? "Ниже Авито\nОценки" : "Ниже Рынка";
        
        public string ToGraphicTitle => UseImv ? "Выше Авито\nОценки" : "Выше Рынка";
        
        public string PriceZero => UseImv ? $"Авито Оценка (0 ₽)" : $"Оценка по рынку (0 ₽)";

        public string CheckBoxText => UseImv ? $"Показывать объявления, в которых прогнозная цена не определена" : $"Показывать объявления, в\u00A0которых цена по\u00A0рынку не\u00A0определена";
        
        public string Title => UseImv ? "Отклонение от прогнозной цены" : "Отклонение от Рынка";
        
        public string PriceDeviationInfo => UseImv ? "Введите отрицательное значение, если хотите задать цену\u00A0ниже\u00A0Авито Оценки" : "Введите отрицательное значение, если хотите задать цену ниже рынка";

        #endregion

        #region Methods

        /// <summary>
        /// Runs while _isPercent is still false, so Min/Max are clamped to the ruble range;
        /// suspension keeps the subscription from reacting to each assignment.
        /// </summary>
        public override void Prepare(SelectPriceDeviationPageViewModelParameter parameter)
        {
            _initialIsPercent = parameter.IsPercent;
            _isSuspend = true;
            _prevFromValue = parameter.MinPercent;
            _prevToValue = parameter.MaxPercent;
            FromValue = parameter.Min;
            ToValue = parameter.Max;
            ShowAdsWithoutMarket = parameter.IsAdsWithoutMarket;
            _isSuspend = false;
        }

        public void EndEditing()
        {
            // A comparison with a null bound is false, so nothing is swapped unless both bounds
            // are set.
            if (FromValue > ToValue)
            {
                var temp = FromValue;
                FromValue = ToValue;
                ToValue = temp;
            }
        }

        private int? ValidateValue(int? newValue)
        {
            if (newValue == null)
                return null;

            var maxValue = IsPercent ? PercentMaxValue : RubleMaxValue;
            
            // Example: -150 in percent becomes -99; 1200000 in rubles becomes 999999.
            return newValue < 0 ? Math.Max(newValue.Value, -maxValue) : Math.Min(newValue.Value, maxValue);
        }

        private string GetText(double? value)
        {
            if (value == null)
                return null;

            // The percent text keeps the sign, giving "-10 %".
            return IsPercent ? $"{value} %" : ((int)value).ToPrice(SignOptions.Negative, true);
        }

        private Task ApplyAsync()
        {
            // Only the shown pair is put in order; the stored pair is passed back as it is.
            if (FromValue > ToValue)
            {
                var temp = FromValue;
                FromValue = ToValue;
                ToValue = temp;
            }

            // In percent mode the shown values are the percent bounds and the stored ones are the
            // rubles, so the arguments are always ruble min, ruble max, unit flag, percent min,
            // percent max.
            var result = new SelectPriceDeviationPageViewModelResult(
                IsPercent ? _prevFromValue : FromValue,
                IsPercent ? _prevToValue : ToValue,
                IsPercent,
                IsPercent ? FromValue : _prevFromValue,
                IsPercent ? ToValue : _prevToValue,
                ShowAdsWithoutMarket);
            SetResult(result);
            // The result must be set before closing so the closing page returns it.
            return CloseCommand.ExecuteAsync();
        }

        #endregion
    }
}
