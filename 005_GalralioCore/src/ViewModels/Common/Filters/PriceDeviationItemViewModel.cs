/*
 * Holds a price-deviation filter with absolute bounds, percentage bounds and a percent switch, and
 * keeps them in step with the Diff* fields of FilterModelDto. The constructor subscribes to the
 * five reactive properties, so every change rebuilds Value and IsAvailable through UpdateValue.
 * The useImv flag fixes the titles and which of two text builders runs. SetData is the shared
 * entry for loading from a DTO and for Clear, which resets everything and notifies.
 */
using Galralio.Core.Common.Helpers;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Search;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Common.Filters;

public class PriceDeviationItemViewModel : BaseFilterItemViewModel, IFilterViewModel
{
  /// <summary>
  /// Both title strings and UseImv come from useImv, and UseImv cannot change afterwards.
  /// </summary>
  public PriceDeviationItemViewModel(bool useImv, Func<Task>? tap = null, IObservable<bool>? canExecute = null)
    : base(useImv ? "Отклонение от прогнозной цены" : "Отклонение от Рынка", useImv ? "+ Задать отклонение от прогнозной цены" : "+ Задать отклонение цены от рынка", tap, canExecute)
  {
    UseImv = useImv;

    // WhenAnyValue emits once at subscription and again on each change of any of the five
    // properties, so the summary text exists from the start. The subscription ends when
    // SubscriptionDisposables is disposed.
    this.WhenAnyValue(vm => vm.Min, vm => vm.Max, vm => vm.MinPercents, vm => vm.MaxPercents, vm => vm.IsPercent)
        .Subscribe(data => UpdateValue(data.Item1, data.Item2, data.Item3, data.Item4, data.Item5))
        .DisposeWith(SubscriptionDisposables);
  }

  public FilterActionsViewModel? FilterActionsViewModel { get; set; }

  #region ReactiveProperty Windows

  [Reactive]
  public int? Min { get; set; }

  [Reactive]
  public int? Max { get; set; }

  [Reactive]
  public bool IsPercent { get; set; }

  [Reactive]
  public int? MinPercents { get; set; }

  [Reactive]
  public int? MaxPercents { get; set; }

  #endregion ReactiveProperty Windows

  /// <summary>
  /// This property is not reactive and is not part of the subscription, so setting it does not
  /// rebuild Value.
  /// </summary>
  public bool IsAdsWithoutMarket { get; set; }
  public bool UseImv { get; }

  /// <summary>
  /// Each reactive assignment below re-runs UpdateValue, so the text is rebuilt several times and
  /// only the last pass, with all values set, remains. FillFromAsync passes needNotify false, so
  /// loading a DTO does not call NotifySomethingChanged.
  /// </summary>
  public void SetData(int? min, int? max, int? minPercent, int? maxPercent, bool isPercent, bool isAdsWithoutMarket, bool needNotify)
  {
    IsPercent = isPercent;
    Min = min;
    MinPercents = minPercent;
    Max = max;
    MaxPercents = maxPercent;
    IsAdsWithoutMarket = isAdsWithoutMarket;

    if (needNotify)
      NotifySomethingChanged();
  }

  public Task FillFromAsync(FilterModelDto? filterModel, CancellationToken cancellationToken = default)
  {
    if (filterModel == null)
      return Task.CompletedTask;

    SetData(
      filterModel.DiffMin, 
      filterModel.DiffMax,
      filterModel.DiffPercentMin,
      filterModel.DiffPercentMax,
      filterModel.IsDiffPercent,
      filterModel.IsAdsWithoutMarket,
      false);

    return Task.CompletedTask;
  }

  /// <summary>
  /// All six fields are written, including the pair of bounds that the percent switch leaves unused
  /// in the text.
  /// </summary>
  public void FillTo(FilterModelDto? filterModel)
  {
    if(filterModel == null)
      return;

    filterModel.IsDiffPercent = IsPercent;
    filterModel.IsAdsWithoutMarket = IsAdsWithoutMarket;

    filterModel.DiffPercentMin = MinPercents;
    filterModel.DiffPercentMax = MaxPercents;

    filterModel.DiffMin = Min;
    filterModel.DiffMax = Max;
  }

  public bool IsFilterTheSame(FilterModelDto? filterModel)
  {
    if (filterModel == null)
      return false;

    if (filterModel.DiffMax != Max)
      return false;

    if (filterModel.DiffMin != Min)
      return false;

    if (filterModel.DiffPercentMax != MaxPercents)
      return false;

    if (filterModel.DiffPercentMin != MinPercents)
      return false;

    if (filterModel.IsDiffPercent != IsPercent)
      return false;

    if (filterModel.IsAdsWithoutMarket != IsAdsWithoutMarket)
      return false;

    return true;
  }

  protected override void Clear()
  {
    base.Clear();
    // The reset clears every bound, turns percent mode off, sets IsAdsWithoutMarket to true and
    // then notifies.
    SetData(null, null, null, null, false, true, true);
  }

  private void UpdateValue(int? min, int? max, int? minPercent, int? maxPercent, bool isPercent)
  {
    if(UseImv)
      UpdateValueImv(min, max, minPercent, maxPercent, isPercent);
    else
      UpdateValueOld(min, max, minPercent, maxPercent, isPercent);
  }

  /// <summary>
  /// Builds "от X до Y" from the pair chosen by isPercent, leaving out a missing side. For example,
  /// min 5 and max null in percent mode give "от " plus ToPercent(5) plus a trailing space, with
  /// the first letter then upper-cased.
  /// </summary>
  private void UpdateValueImv(int? min, int? max, int? minPercent, int? maxPercent, bool isPercent)
  {
    var value = string.Empty;

    try
    {
      string getValue(int? value)
        => isPercent ? value.ToPercent() : value.ToPrice(sign: SignOptions.Negative);

      var minValue = isPercent ? minPercent : min;
      if (minValue.HasValue)
        value += $"от {getValue(minValue)} ";

      var maxValue = isPercent ? maxPercent : max;
      if (maxValue.HasValue)
        value += $"до {getValue(maxValue)}";
    }
    finally
    {
      // Running this in finally sets IsAvailable and Value even if formatting throws. An empty
      // text makes the filter unavailable.
      IsAvailable = value.IsNotNullOrEmpty();
      Value = value.FirstCharToUpper();
    }
  }

  /// <summary>
  /// Walks its cases in order and returns from the first one that matches, so each later case may
  /// assume the earlier ones failed.
  /// </summary>
  private void UpdateValueOld(int? min, int? max, int? minPercent, int? maxPercent, bool isPercent)
  {
    string? value = string.Empty;

    try
    {
      string GetValue(double value)
        => isPercent ? $"{value} %" : ((int)value).ToPrice(sign: SignOptions.Negative);

      var minValue = isPercent ? minPercent : min;
      var maxValue = isPercent ? maxPercent : max;

      if (minValue == null && maxValue == null)
      {
        value = null;
        return;
      }

      if (minValue == 0 && maxValue == 0)
      {
        value = "В рынок";
        return;
      }

      // Reached only when one bound is 0 and the other is null. For example, (0, null) gives the
      // above-market label and (null, 0) gives the below-market one.
      if ((minValue == 0 || minValue == null) && (maxValue == 0 || maxValue == null))
      {
        value = minValue == 0 ? "Выше Рынка" : "ниже рынка";
        return;
      }

      // A lone nonzero minimum, such as 10 in percent mode, gives "above the market by 10 % or
      // more". A negative minimum gives the "not below by more than" form instead.
      if (minValue != 0 && minValue != null && maxValue == null)
      {
        var minValueStr = GetValue(Math.Abs(minValue.Value));
        value = minValue > 0 ? $"Выше рынка: на {minValueStr} и более" : $"Не ниже рынка, чем на {minValueStr}";
        return;
      }

      if (minValue == null && maxValue != null && maxValue != 0)
      {
        var maxValueStr = GetValue(Math.Abs(maxValue.Value));
        value = maxValue < 0 ? $"Ниже рынка: на {maxValueStr} и более" : $"Не выше рынка, чем на {maxValueStr}";
        return;
      }

      // The cases above have already covered a null bound paired with a nonzero one. That leaves
      // one bound at 0 and the other nonzero: (0, 5000) gives "Выше Рынка на" followed by the
      // price, and (-7, 0) gives "ниже рынка на 7 %".
      if (((minValue == 0 || minValue == null) && (maxValue != null && maxValue != 0)) || (minValue != null && minValue != 0 && (maxValue == 0 || maxValue == null)))
      {
        value = minValue == 0 ? "Выше Рынка" : "ниже рынка";
        if (minValue != 0 && minValue != null)
          value += $" на {GetValue(Math.Abs(minValue.Value))}";
        else if (maxValue != 0 && maxValue != null)
          value += $" на {GetValue(Math.Abs(maxValue.Value))}";
        return;
      }

      // For two nonzero bounds of the same sign, the magnitudes are sorted into a range. For
      // example, (-10, -3) percent gives diffMin 3 and diffMax 10, producing "На 3-10 % ниже
      // рынка". The direction word comes from the sign of minValue.
      if (minValue < 0 && maxValue < 0 || minValue > 0 && maxValue > 0)
      {
        var diffMin = Math.Min(Math.Abs(minValue.Value), Math.Abs(maxValue.Value));
        var diffMax = Math.Max(Math.Abs(minValue.Value), Math.Abs(maxValue.Value));

        var diffMinValue = isPercent ? diffMin.ToString() : diffMin.ToPrice(sign: SignOptions.None);
        var diffMaxValue = isPercent ? diffMax.ToString() : diffMax.ToPrice(sign: SignOptions.None);
        var sign = minValue > 0 ? "выше рынка" : "ниже рынка";

        value = $"На {string.Format(isPercent ? "{0} %" : "{0} ₽", diffMinValue + "-" + diffMaxValue)} {sign}";
        return;
      }

      // The remaining case is two nonzero bounds of opposite sign. For example, (-5, 10) percent
      // gives "На 5 % ниже рынка и на 10 % выше рынка".
      if (minValue != null && minValue != 0)
      {
        value = $"{"на".FirstCharToUpper()} {GetValue(Math.Abs(minValue.Value))} ";
        value += minValue > 0 ? "выше рынка" : "ниже рынка";
      }

      if (value != string.Empty && maxValue != null)
        value += " и ";

      if (maxValue != null && maxValue != 0)
      {
        value += value == string.Empty ? "на".FirstCharToUpper() : "на";
        value += $" {GetValue(maxValue.Value)} ";
        value += maxValue > 0 ? "выше рынка" : "ниже рынка";
      }
    }
    finally
    {
      // A null or empty text makes the filter unavailable. Unlike the IMV builder, this one does
      // not upper-case the first letter here.
      IsAvailable = value.IsNotNullOrEmpty();
      Value = value;
    }
  }
}
