/*
 * Keeps a view model's ChecksInfo in step with a checks info service by storing each emitted
 * balance, then running the optional callback. The subscription is tied to
 * SubscriptionDisposables.
 */
using System;
using System.Reactive.Disposables;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Services.ChecksInfo;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Checks.Car;

public interface IAutotekaBalanceInfo : IBaseViewModelDisposable
{
    ChecksBalanceInfoDto ChecksInfo { get; set; }

    void SubscribeChecksInfo(IChecksInfoService checksInfoService, Action<ChecksBalanceInfoDto> action = null)
    {
        checksInfoService.InfoObservable.Subscribe(a =>
            {
                ChecksInfo = a;
                action?.Invoke(a);
            })
            .DisposeWith(SubscriptionDisposables);
    }
}
