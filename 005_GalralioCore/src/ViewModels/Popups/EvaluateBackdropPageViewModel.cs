/*
 * Popup view model that collects a one-to-five star rating and/or a comment into a ReviewDto and
 * returns it as the overlay result. UpdateData seeds titles, texts, flags, preselected stars and
 * the comment from the navigation parameter. A star tap runs OnEvaluateSelect, which reselects the
 * stars and recomputes Rate. Rate, UseRate, Comment and CheckCanEvaluate together decide whether
 * EvaluateCommand may run. EvaluateAsync writes the input into the parameter's review and hides
 * the popup. Clickstream events go out on show, on button click and on dispose without a result,
 * and EvaluateAsync and Dispose read _parameter, so UpdateData must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Dorvira.Clickstream.Generated.Events;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

#nullable disable

namespace Galralio.Core.ViewModels.Popups;

public class EvaluateBackdropPageViewModel : BaseOverlayVm<EvaluateBackdropPageNavigationParameter, ReviewDto>
{
    private readonly ISettingsService _settingsService;
    private EvaluateBackdropPageNavigationParameter _parameter;

    public EvaluateBackdropPageViewModel(ISettingsService settingsService)
    {
        _settingsService = settingsService;

        // Rating mode is the default until UpdateData applies the parameter's UseRate.
        UseRate = true;

        // Enabled when rating mode has at least one star, when comment mode has a non-empty
        // comment, or whenever CheckCanEvaluate is false. For example, UseRate true and Rate 0
        // disables it only while CheckCanEvaluate is true.
        var commandObservable = this
            .WhenAnyValue(
                o => o.Rate,
                o => o.UseRate,
                o => o.Comment,
                o => o.CheckCanEvaluate,
                (rate, useRate, comment, checkCanEvaluate) =>
                    (useRate && rate > 0) || (!useRate && !string.IsNullOrEmpty(comment)) || !checkCanEvaluate);

        EvaluateCommand = this.CreateCommandFromTask(EvaluateAsync, commandObservable);


        // Five items numbered 1 to 5 share OnEvaluateSelect as their callback; GetRate and
        // OnEvaluateSelect index exactly these five, in this order.
        Evaluates = Enumerable
            .Range(1, 5)
            .Select(o => new Evaluate(OnEvaluateSelect, o))
            .ToList();

        Title = string.Empty;
        Comment = string.Empty;
        Placeholder = "Добавьте комментарий, чтобы\nмы смогли стать лучше для вас:)";
        ButtonText = "Оценить";

        // Skip(1) drops the value WhenAnyValue emits on subscribing, so IsError changes only on
        // later Rate changes: true at 0, false otherwise.
        this.WhenAnyValue(a => a.Rate)
            .Skip(1)
            .Subscribe(rate => IsError = rate == 0).DisposeWith(SubscriptionDisposables);
    }

    [Reactive] public int Rate { get; set; }

    public IEnumerable<Evaluate> Evaluates { get; }

    [Reactive] public string Title { get; private set; }

    [Reactive] public string Subtitle { get; private set; }

    [Reactive] public string Comment { get; set; }

    public ICommand EvaluateCommand { get; set; }

    [Reactive] public bool UseRate { get; private set; }

    [Reactive] public string Placeholder { get; private set; }

    [Reactive] public string ButtonText { get; private set; }

    [Reactive] public bool FocusOnComment { get; private set; }

    [Reactive] public bool IsError { get; private set; }

    [Reactive] public string ErrorText { get; private set; }

    [Reactive] public bool CheckCanEvaluate { get; private set; }

    public override void UpdateData(EvaluateBackdropPageNavigationParameter parameter)
    {
        // A null parameter becomes one wrapping an empty ReviewDto, so the reads below and in
        // EvaluateAsync have a review to use.
        _parameter = parameter ?? new EvaluateBackdropPageNavigationParameter(new ReviewDto());

        Title = _parameter.Title;
        Subtitle = _parameter.Subtitle;
        var review = _parameter.Review;
        var rate = review.Rate;
        // Only 1 to 5 maps to a star: rate 3 selects Evaluates[2], which marks stars 1 to 3 and
        // sets Rate to 3. Other values leave the stars and Rate unchanged.
        if (rate is > 0 and <= 5)
        {
            var evaluate = Evaluates.ElementAt(rate - 1);
            OnEvaluateSelect(evaluate);
        }

        UseRate = _parameter.UseRate;

        // Empty overrides keep the constructor defaults, or the earlier ErrorText.
        var placeholder = _parameter.Placeholder;
        if (!string.IsNullOrEmpty(placeholder))
        {
            Placeholder = placeholder;
        }

        var buttonText = _parameter.ButtonText;
        if (!string.IsNullOrEmpty(buttonText))
        {
            ButtonText = buttonText;
        }

        var errorText = _parameter.ErrorText;
        if (!string.IsNullOrEmpty(errorText))
        {
            ErrorText = errorText;
        }

        Comment = review.Comment ?? string.Empty;
        FocusOnComment = _parameter.FocusOnComment;
        CheckCanEvaluate = _parameter.CheckCanEvaluate;

        if (!string.IsNullOrEmpty(_parameter.AnalyticsType))
        {
            ClickstreamProvider.Instance.Send(new LorvitraPopupInfoShowV1(_parameter.AnalyticsType));
        }
    }

    protected virtual async Task EvaluateAsync()
    {
        // The parameter's own review object is filled in place, and the same instance is later
        // passed to SetResult.
        var dto = _parameter.Review;

        dto.Rate = Rate;
        dto.Comment = Comment;
        // A stored non-zero UserId is kept; null or 0 takes the current user's id from settings,
        // or 0 if there is no user info.
        dto.UserId = dto.UserId is null or 0
            ? _settingsService.UserInfo?.UserId ?? 0
            : dto.UserId;

        Result = dto;
        // A zero rate blocks submission only when the parameter supplies ErrorText. Then Result is
        // cleared and the popup stays open, while comment-only submissions with Rate 0 still pass
        // without it.
        IsError = Rate == 0 && !string.IsNullOrEmpty(_parameter.ErrorText);
        if (IsError)
        {
            Result = null;
            return;
        }

        await SetResultAndHideAsync();

        // With no Result after hiding, the button-click event is not sent.
        if (Result is null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(_parameter.AnalyticsType))
        {
            ClickstreamProvider.Instance.Send(
                new LorvitraPopupInfoActionV5("button_click", Result.Rate, Result.Comment, _parameter.AnalyticsType));
        }
    }

    protected Task SetResultAndHideAsync()
    {
        SetResult(_parameter.Review);

        return HideAsync();
    }

    protected override void Dispose(bool isDisposing)
    {
        // The close event is sent only when no result was set and the subscriptions are not yet
        // disposed.
        if (!string.IsNullOrEmpty(_parameter.AnalyticsType) &&
            Result is null &&
            !SubscriptionDisposables.IsDisposed)
        {
            ClickstreamProvider.Instance.Send(
                new LorvitraPopupInfoActionV5("close", Rate, Comment, _parameter.AnalyticsType));
        }

        base.Dispose(isDisposing);
    }

    private int GetRate()
    {
        // Counts selected stars from the first until the first unselected one; selections true,
        // true, false, true give 2.
        var result = 0;
        for (var index = 0; index < 5; index++)
        {
            if (!Evaluates.ElementAt(index).IsSelected)
            {
                break;
            }

            result++;
        }

        return result;
    }

    private void OnEvaluateSelect(Evaluate changedEvaluate)
    {
        // Tapping star 4 selects stars 1 to 4 and clears star 5, so Rate becomes 4.
        for (var index = 0; index < 5; index++)
        {
            var evaluate = Evaluates.ElementAt(index);
            evaluate.IsSelected = evaluate.Number <= changedEvaluate.Number;
        }

        Rate = GetRate();
    }
}
