/*
 * Runs the wheel-of-fortune overlay. The constructor sizes the wheel to the screen, UpdateData
 * picks a title from the wheel type and a settings flag, and disposing writes back whether the
 * wheel should open again. WinCommand moves to the promo codes page only once a discount flag is
 * set; these flags have public setters and nothing here sets them.
 */
using System.Reactive;
using System.Windows.Input;
using DynamicData;
using ReactiveUI.Fody.Helpers;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Models.RestResponses.Games;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Settings;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;

namespace Galralio.Core.ViewModels.Games.WheelFortune;

public class WheelFortuneViewModel : BaseOverlayVm<WheelOfFortuneModel, Unit>
{
	private const double WheelMargin = 50;
	private const double GridHeight = 205;

	private readonly double _minTopHeight;
	private readonly ISettingsService _settingsService;

	[Reactive]
	public string Title { get; private set; }

	[Reactive]
	public double WheelHeight { get; private set; }

	public double Scale { get; }

	public bool IsGotDiscount { get; set; }

	public bool IsGotPostponedDiscount { get; set; }

	public bool IsPostponed { get; set; }

	[Reactive]
	public WheelOfFortuneModel WheelOfFortune { get; private set; }

	public ICommand WinCommand { get; }

	public WheelFortuneViewModel()
	{
		// Minimum free space above the wheel: 285 when the manufacturer string lowercases to
		// "huawei", otherwise 225.
		_minTopHeight = HProvider.Shared.DeviceManufacturer.ToLower() == "huawei" ? 285 : 225;

		Title = string.Empty;
		Scale = 0.65;
		_settingsService = BaseCompositionRoot.Container.Resolve<ISettingsService>();
		WinCommand = this.CreateCommandFromAction(WinCommandAsync);

		// The wheel takes the screen width minus 50. Example: width 400, height 700 gives wheel
		// 350 and surplus 700-205-350=145; that is 80 under 225, so Scale drops by 0.24 to 0.41
		// and WheelHeight becomes 270.
		double wheelHeight = CoreDisplayHelper.Width - WheelMargin;
		double surplus = CoreDisplayHelper.Height - GridHeight - wheelHeight;
		double reversed = 0.0;
		if (surplus < _minTopHeight)
		{
			reversed = _minTopHeight - surplus;
			Scale -= reversed * 3 / 1000;
		}

		WheelHeight = wheelHeight - reversed;
		// A missing settings service leaves this false.
		IsPostponed = _settingsService?.IsNeedPostponedWheelFortuneOpen == true;
	}

	public override void UpdateData(WheelOfFortuneModel parameter)
	{
		WheelOfFortune = parameter;

		if (WheelOfFortune?.WheelFortuneType is WheelFortuneType.Adp)
		{
			Title = "Выиграйте скидку на\u00A0следующую покупку «Авито\u00A0до\u00A0публикации»";
			return;
		}

		Title = _settingsService?.IsNeedWheelFortuneOpen == true
			? "Выиграйте скидку на покупку любого\u00A0тарифа длительностью 30\u00A0или\u00A090 дней"
			: "Тариф «Бизнес» истек – выиграйте скидку на покупку любого\u00A0" +
			  "тарифа длительностью 30\u00A0или\u00A090\u00A0дней";
	}

	protected override void Dispose(bool isDisposing)
	{
		// Winning a discount clears the matching open-again setting; not winning leaves it set.
		_settingsService.IsNeedWheelFortuneOpen = !IsGotDiscount;
		_settingsService.IsNeedPostponedWheelFortuneOpen = !IsGotPostponedDiscount;
		base.Dispose(isDisposing);
	}

	private async void WinCommandAsync()
	{
		// With no discount won, the command does nothing and the overlay stays.
		if (!IsGotDiscount && !IsGotPostponedDiscount)
		{
			return;
		}

		await HideAsync();
		await NavigationManager.NavigateAsync<PromoCodesPageViewModel>();
	}
}
