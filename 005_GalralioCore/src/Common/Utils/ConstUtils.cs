/*
 * A set of static helpers shared by view models. They cover tariff and feature checks read from
 * ISettingsService.UserInfo, limitation dialogs that route to the tariffs page or the support
 * chat, opening advert links, toggling favorites, cleaning VIN input, building price history rows,
 * formatting display text, and moving garage purchase and sale data between views and DTOs.
 * Several of them call each other: OpenAdvertAsync delegates to OpenAdvertLinkAsync. That method
 * and CheckAndShowLimitationMessage both fall back to ShowAdvertLimitationMessage. Both
 * IsFreeTariff overloads feed the free-tariff checks. The class keeps no state of its own, but
 * some methods resolve managers from BaseCompositionRoot.Container or use HProvider.Shared at call
 * time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Favorite;
using Galralio.Core.Managers.Filters;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Managers.InAppCommunications;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Favorite;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Models.RestResponses.Mobile;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Auction.Items;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Garage;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;
using Serilog;

namespace Galralio.Core.Common.Utils
{
	/// <summary>
	/// Has no fields. Every member is static and works only on its arguments and on shared
	/// singletons such as the IoC container, HProvider.Shared and the clickstream provider.
	/// </summary>
	public static class ConstUtils
	{
		/// <summary>
		/// A null id, an id with no entry in AdvertSourcesDictionary, or an entry whose Name is
		/// null all give an empty string. If several entries share an id, the first one wins.
		/// </summary>
		public static string GetExternSource(this int? externSourceId)
		{
			if (externSourceId == null)
			{
				return string.Empty;
			}

			return ConstantsDictionaries
					.AdvertSourcesDictionary.FirstOrDefault(o => o.Id == externSourceId.Value)?.Name
				?? string.Empty;
		}

		/// <summary>
		/// StartOld gives 7 and Comfort or Business gives 20. Every other group, including Free and
		/// a null group, falls to the default limit of 1.
		/// </summary>
		public static int SavedSearchesLimit(TariffGroupTypeEnum? tariffGroup)
		{
			return tariffGroup switch
			{
				TariffGroupTypeEnum.StartOld => 7,
				TariffGroupTypeEnum.Comfort or TariffGroupTypeEnum.Business => 20,
				_ => 1
			};
		}

		/// <summary>
		/// The property pattern requires UserInfo to be non-null, so a missing UserInfo counts as
		/// delay on and returns false.
		/// </summary>
		public static bool IsDelayOff(ISettingsService settingsService)
		{
			return settingsService.UserInfo is { DelayOn: false };
		}

		/// <summary>
		/// A null status, or any value other than the four listed enum values, returns false.
		/// </summary>
		public static bool CheckFavoriteStatusRequiresNotifications(int? status)
		{
			return status switch
			{
				(int)FavoriteStatusEnum.Unknown or (int)FavoriteStatusEnum.Ugly or
					(int)FavoriteStatusEnum.Normal or (int)FavoriteStatusEnum.Good => true,
				_ => false
			};
		}

		/// <summary>
		///     Изменяет избранное для конкретного объявления
		/// </summary>
		/// <returns>Получилось ли изменить избранное</returns>
		public static async Task<bool> ChangeFavoriteAsync(CarModelDto model,
			IFavoriteManager favoriteManager)
		{
			// Stays false unless the manager confirms the change, so the caller can tell whether
			// model.Favorite was changed.
			var result = false;

			var favoriteId = model.Favorite?.Id;

			// The lifted comparison is false for a null id and for ids of 0 or below. Such a model
			// takes the add branch even when it has a Favorite object.
			if (favoriteId > 0)
			{
				var isRemoved = await favoriteManager.RemoveFromFavoriteAsync(favoriteId.Value, model.Id)
					.ConfigureAwait(false);

				// Only an explicit true result clears the favorite. Any other result leaves
				// model.Favorite as it was and returns false.
				if (isRemoved == true)
				{
					model.Favorite = null;
					result = true;
				}
			}
			else
			{
				var addToFavoriteResponse = await favoriteManager.AddToFavoriteAsync(model.Id)
					.ConfigureAwait(false);

				// A null response or a Success that is not true leaves the model untouched. On
				// success the returned Data becomes the model's new favorite.
				if (addToFavoriteResponse?.Success == true)
				{
					model.Favorite = addToFavoriteResponse.Data;
					result = true;
				}
			}

			return result;
		}

		/// <summary>
		/// Checks the error type in a fixed order. It returns false whenever a dialog was shown,
		/// meaning the action is blocked. It returns true only when no branch matched and the
		/// message is empty. A FreeTariffContactLimit for a user who is not on the free tariff
		/// skips the first branch and can still reach the generic message branch.
		/// </summary>
		public static async Task<bool> CheckAndShowLimitationMessage(ISettingsService settingsService,
			IDialogsService dialogsService,
			INavigationManager navigationManager, ErrorTypes? type, string? message)
		{
			if (type == ErrorTypes.FreeTariffContactLimit &&
				IsFreeTariff(settingsService))
			{
				// The button text depends on IsPurchaseEnable. The confirm action opens the
				// tariffs page with a push navigation.
				await dialogsService.NewConfirmAsync(
					"5e45f031-6ad1-417a-a9da-f40890fb2317",
					"Действие недоступно",
					"Вы превысили количество запросов по\u00A0объявлениям на бесплатном тарифе. Подключите платный тариф и\u00A0ограничения исчезнут",
					settingsService.UserInfo.IsPurchaseEnable()
						? "Выбрать тариф"
						: "Написать в чат поддержки",
					() => navigationManager.ShowTariffsPageAsync(NavigationType.Push), image: "ic_lock_big",
					titleAlignment: HTextAlignment.Center,
					textAlignment: HTextAlignment.Center).ConfigureAwait(false);

				return false;
			}

			// Page and date limits show the server's own message, or an empty text when it is
			// null, and offer the support chat.
			if (type is ErrorTypes.AdvertPageLimit or ErrorTypes.AdvertDateLimit)
			{
				await dialogsService.NewConfirmAsync(
					"96778ce8-8aad-4588-bb26-a9f5176316ce",
					"Действие недоступно",
					message ?? string.Empty,
					"Написать в чат поддержки",
					() => navigationManager.ShowSupportChatPageAsync(NavigationType.Push),
					image: "ic_lock_big",
					titleAlignment: HTextAlignment.Center,
					textAlignment: HTextAlignment.Center).ConfigureAwait(false);

				return false;
			}

			// Passes the message through as is, even when null. It hands the
			// ShowPostponedPublicationPageAsync method group as the confirm action, so no
			// navigation type argument is supplied here.
			if (type.HasValue && type == ErrorTypes.DelayContactBonusLimit)
			{
				await dialogsService.NewConfirmAsync(
					"new_dorvira_premod_tariff",
					"Услуга «Авито до\u00A0публикации»",
					message,
					"Подключить",
					navigationManager.ShowPostponedPublicationPageAsync,
					image: "ic_fire_blue",
					titleAlignment: HTextAlignment.Center,
					textAlignment: HTextAlignment.Center,
					textSize: 18,
					titleSize: 16).ConfigureAwait(false);

				return false;
			}

			// Any other non-empty message is shown through ShowAdvertLimitationMessage with a null
			// DTO. That path sets no title, no button text and no navigation action.
			if (!string.IsNullOrEmpty(message))
			{
				await ShowAdvertLimitationMessage(null, navigationManager, dialogsService, settingsService,
					message).ConfigureAwait(false);

				return false;
			}

			// True tells the caller that nothing blocked the action and it may continue.
			return true;
		}

		/// <summary>
		/// A user counts as free when the UserInfo flag says so or when the tariff group resolves
		/// to Free. Because the UserInfo overload returns true for null, a missing UserInfo always
		/// counts as free.
		/// </summary>
		public static bool IsFreeTariff(ISettingsService settingsService)
		{
			return IsFreeTariff(settingsService.UserInfo) ||
				GetTariffGroup(settingsService) == TariffGroupTypeEnum.Free;
		}

		/// <summary>
		/// Both a null userInfo and a null IsFreeTariff flag default to true.
		/// </summary>
		public static bool IsFreeTariff(UserInfoModelDto userInfo)
		{
			return userInfo?.IsFreeTariff ?? true;
		}

		/// <summary>
		/// The input is lower-cased with the current culture before matching. "favorite" and
		/// "favorites" both map to Favorite and "duplicates" maps to Double. Null and unknown pages
		/// fall back to Search.
		/// </summary>
		public static AdvertUserActionSourceEnum GetAdvertUserActionSourceEnum(string fromPage)
		{
			return fromPage?.ToLower() switch
			{
				"favorites" or "favorite" => AdvertUserActionSourceEnum.Favorite,
				"market" => AdvertUserActionSourceEnum.Market,
				"duplicates" => AdvertUserActionSourceEnum.Double,
				"search" => AdvertUserActionSourceEnum.Search,
				_ => AdvertUserActionSourceEnum.Search
			};
		}

		/// <summary>
		/// An extension on the car id that opens the resulting link with the platform launcher from
		/// HProvider.Shared.
		/// </summary>
		public static Task OpenAdvertAsync(this int carId, ICommonManager commonManager,
			ISettingsService settingsService, INavigationManager navigationManager,
			IDialogsService dialogsService, ILogger logger, string? fromPage = null)
		{
			return OpenAdvertLinkAsync(carId, fromPage, commonManager, settingsService, navigationManager,
				dialogsService, logger, HProvider.Shared.LauncherOpenAsync);
		}

		/// <summary>
		/// The opener is injected, so callers can decide how a valid URL is opened. The source enum
		/// passed to the server comes from fromPage via GetAdvertUserActionSourceEnum.
		/// </summary>
		public static async Task OpenAdvertLinkAsync(int carId, string? fromPage,
			ICommonManager commonManager, ISettingsService settingsService,
			INavigationManager navigationManager,
			IDialogsService dialogsService, ILogger logger, Func<string, Task> openAction)
		{
			// The tuple carries the DTO, an error text and an error type. Only the first two are
			// used below.
			var (response, errorMessage, type) = await commonManager.GetAdvertUrlAsync(carId,
					GetAdvertUserActionSourceEnum(fromPage))
				.ConfigureAwait(false);

			var responseErrorMessage = errorMessage;

			// Reads Url without a null check, so GetAdvertUrlAsync must always return a response
			// object, even on error.
			var url = response.Url;

			// An error message takes priority over any URL. The DTO goes along so that its
			// free-click-limit flag can pick the dialog's button and action.
			if (!string.IsNullOrEmpty(responseErrorMessage))
			{
				await ShowAdvertLimitationMessage(response, navigationManager,
					dialogsService, settingsService,
					errorMessage).ConfigureAwait(false);
			}
			else if (url.IsUrl())
			{
				// Exceptions from the opener are logged and swallowed, so the returned task does
				// not fault when the launcher fails.
				try
				{
					await openAction(url).ConfigureAwait(false);
				}
				catch (Exception ex)
				{
					logger.Error(ex);
				}
			}
			else
			{
				// An invalid URL is only logged. The user gets no dialog in this case.
				logger.Error($"URL: {url} doesn't look like URL");
			}
		}

		/// <summary>
		/// The title, button text and action are filled only when the DTO flags
		/// IsFreeTariffClickLimit. In every other case the dialog shows the given message with
		/// empty title and button text. When purchases are disabled, the message is replaced by a
		/// fixed error text and the title stays empty.
		/// </summary>
		public static async Task ShowAdvertLimitationMessage(AdvertUrlDto? advertUrlDto,
			INavigationManager navigationManager,
			IDialogsService dialogsService,
			ISettingsService settingsService, string? message)
		{
			var buttonTitle = string.Empty;
			var confirmTitle = string.Empty;
			Func<Task>? action = null;

			if (advertUrlDto != null && advertUrlDto.IsFreeTariffClickLimit == true)
			{
				if (settingsService.UserInfo.IsPurchaseEnable())
				{
					confirmTitle = "Действие недоступно";
					buttonTitle = "Выбрать тариф";

					action = () => navigationManager.ShowTariffsPageAsync(NavigationType.Push);
				}
				else
				{
					message = "Возникла непредвиденная ошибка, обратитесь в службу поддержки";
					buttonTitle = "Написать в чат поддержки";

					action = () => navigationManager.ShowSupportChatPageAsync(NavigationType.Push);
				}
			}

			// The same dialog id is used for every branch. The action is not passed to the dialog;
			// it runs after the dialog instead.
			var dialogResult = await dialogsService.NewConfirmAsync(
					"free_click_limit",
					confirmTitle,
					message,
					buttonTitle,
					image: "ic_lock_big",
					titleAlignment: HTextAlignment.Center,
					textAlignment: HTextAlignment.Center)
				.ConfigureAwait(false);

			// A declined or dismissed dialog ends the flow without any navigation.
			if (!dialogResult)
			{
				return;
			}

			// action is still null here unless the free-click-limit branch set it. The call goes
			// through InvokeSafe rather than a direct invoke.
			await action.InvokeSafe().ConfigureAwait(false);
		}

		/// <summary>
		/// Parsing ignores case. Null, empty and unmatched strings give Undefined. Enum.TryParse
		/// also accepts numeric strings, so "7" gives the value 7 even if CheckStatus defines no
		/// such member.
		/// </summary>
		public static CheckStatus ToCheckStatus(this string input)
		{
			var result = CheckStatus.Undefined;

			if (!string.IsNullOrEmpty(input))
			{
				result = Enum.TryParse(input, true, out CheckStatus converted)
					? converted
					: CheckStatus.Undefined;
			}

			return result;
		}

		/// <summary>
		/// Lazily filters out the filter flagged IsCurrent. The rest are returned in their original
		/// order.
		/// </summary>
		public static IEnumerable<FilterModelDto> GetFiltersForUser(
			this IEnumerable<FilterModelDto> filters)
		{
			return filters.Where(o => !o.IsCurrent);
		}

		/// <summary>
		/// Splits on ';', trims each piece and drops empty pieces, then materialises the list. For
		/// example " a; ;b ;" gives ["a", "b"]. A null input gives an empty sequence.
		/// </summary>
		public static IEnumerable<string> SplitCheckInfo(this string? checksInfo)
		{
			return checksInfo?.Split(';').Select(o => o.Trim()).Where(o => !string.IsNullOrEmpty(o))
				   .ToList()
			       ?? Enumerable.Empty<string>();
		}

		/// <summary>
		/// This and the next flag readers treat a null service, a null UserInfo or a null flag as
		/// false.
		/// </summary>
		public static bool UseFilterEntryPoint(ISettingsService? settingsService)
		{
			return settingsService?.UserInfo?.FilterEntryPointTest == true;
		}

		public static bool UseCarPage(ISettingsService? settingsService)
		{
			return settingsService?.UserInfo?.UseImv == true;
		}

		/// <summary>
		/// Unlike the readers above, this one dereferences settingsService without a null check.
		/// </summary>
		public static bool UseGarage(this ISettingsService settingsService)
		{
			return settingsService.UserInfo?.IsGarageEnabled == true;
		}

		public static bool IsTrialTariff(this ISettingsService settingsService)
		{
			return IsTrialTariff(settingsService.UserInfo);
		}

		/// <summary>
		/// True only for the Trial and DeferredTrial tariff ids. A null user or a null TariffId
		/// gives false.
		/// </summary>
		public static bool IsTrialTariff(this UserInfoModelDto? user)
		{
			return user?.TariffId is (int)TariffTypeEnum.Trial or (int)TariffTypeEnum.DeferredTrial;
		}

		public static bool DisableOldTariffs(ISettingsService? settingsService)
		{
			return settingsService?.UserInfo?.DisableOldTariffs == true;
		}

		/// <summary>
		/// The server's IsForeignIp flag is what counts as VPN here. Null users give false.
		/// </summary>
		public static bool IsVpnOn(this UserInfoModelDto? user)
		{
			return user?.IsForeignIp == true;
		}

		/// <summary>
		///     Если включен VPN, покажет предупреждение об этом.
		/// </summary>
		/// <returns>
		///     Флаг включен ли впн
		/// </returns>
		public static bool CheckAndNotifyVpnOn(ISettingsService settingsService, INetworkHelper networkHelper,
			IDialogsService dialogsService)
		{
			// The toast appears when either the server flag or the local network check reports a
			// VPN. The return value reflects only the server flag.
			var isVpnOn = IsVpnOn(settingsService.UserInfo);

			if (isVpnOn || networkHelper.IsVPNConnected())
			{
				dialogsService.Toast("Из-за VPN могут быть ошибки — лучше \nего отключить");
			}

			return isVpnOn;
		}

		/// <summary>
		/// A null user or a null flag hides credit.
		/// </summary>
		public static bool ShowCredit(UserInfoModelDto? user)
		{
			return user?.ShowCredit ?? false;
		}

		/// <summary>
		/// Matches exactly the four one-day tariff types. Null and every other type give false.
		/// </summary>
		public static bool IsOneDayTariff(TariffTypeEnum? tariffType)
		{
			return tariffType is
				TariffTypeEnum.OneDay or
				TariffTypeEnum.StartOneDay or
				TariffTypeEnum.ComfortOneDay or
				TariffTypeEnum.BusinessOneDay;
		}

		/// <summary>
		/// A null service, UserInfo or TariffId gives Free. Otherwise the raw id is cast to
		/// TariffTypeEnum, which does not throw for unknown ids, and grouped through the
		/// GetTariffGroup extension.
		/// </summary>
		public static TariffGroupTypeEnum GetTariffGroup(ISettingsService settingsService)
		{
			var tariffId = settingsService?.UserInfo?.TariffId;

			return tariffId == null
				? TariffGroupTypeEnum.Free // дефолтный тариф
				: ((TariffTypeEnum)tariffId.Value).GetTariffGroup();
		}

		/// <summary>
		/// Only Free, Trial and DeferredTrial give false. A null type matches the discard arm, so
		/// it returns true, as does any type not listed.
		/// </summary>
		public static bool IsOneDayAndMoreTariff(TariffTypeEnum? tariffType)
		{
			return tariffType switch
			{
				TariffTypeEnum.OneDay or
					TariffTypeEnum.StartOneDay or
					TariffTypeEnum.ComfortOneDay or
					TariffTypeEnum.BusinessOneDay => true,
				TariffTypeEnum.Free or
					TariffTypeEnum.Trial or
					TariffTypeEnum.DeferredTrial => false,
				_ => true
			};
		}

		/// <summary>
		/// A null date gives an empty string. The year is left out when the date falls in the
		/// current local year. Month names follow the current culture. With addTime, a 24-hour time
		/// without a leading zero is appended, for example "9:05".
		/// </summary>
		public static string MakeValidTo(DateTime? endDate, bool addTime = false)
		{
			var result = string.Empty;

			if (endDate == null)
			{
				return result;
			}

			result = DateTime.Now.Year == endDate.Value.Year
				? endDate.Value.ToString("d MMMM")
				: endDate.Value.ToString("d MMMM yyyy");

			if (addTime)
			{
				result = $"{result} {endDate.Value:H:mm}";
			}

			return result;
		}

		/// <summary>
		/// Tries five parses in turn and keeps the first that succeeds. The order is the current
		/// culture with default number style, then invariant, current, en-US and ru-RU cultures
		/// with NumberStyles.Any. For example, under a ru-RU current culture "1,234.50" fails the
		/// first attempt and the invariant attempt reads it as 1234.50. Null or unparsable input
		/// returns 0, which cannot be told apart from a real zero.
		/// </summary>
		public static decimal ParseAmount(string amountString)
		{
			if (!decimal.TryParse(amountString, out var amount)
				&& !decimal.TryParse(amountString, NumberStyles.Any, CultureInfo.InvariantCulture, out amount)
				&& !decimal.TryParse(amountString, NumberStyles.Any, Thread.CurrentThread.CurrentCulture,
					out amount)
				&& !decimal.TryParse(amountString, NumberStyles.Any, new CultureInfo("en-US"), out amount)
				&& !decimal.TryParse(amountString, NumberStyles.Any, new CultureInfo("ru-RU"), out amount))
			{
				return 0;
			}

			return amount;
		}

		/// <summary>
		/// Returns null when either selection is missing. Otherwise the callback gets the
		/// generation id first and the model id second, so callers must match that argument order.
		/// </summary>
		public static async Task<T[]?> GetCarDataIdsAsync<T>(DictionaryItemModelDto? model,
			ConstantModelDto generation,
			Func<int, int, Task<T[]>> getIdsFunc) where T : struct
		{
			if (model == null)
			{
				return null;
			}

			if (generation == null)
			{
				return null;
			}

			return await getIdsFunc(generation.Id, model.Id).ConfigureAwait(false);
		}

		/// <summary>
		/// Keeps digits and characters from the two VIN character sets, in their original order. A
		/// null string throws in Where, which is why ValidateVinNumber substitutes an empty string.
		/// </summary>
		public static string RemoveUnallowedChars(this string number)
		{
			return new string(number
				.Where(c => char.IsDigit(c)
				            || Constants.VinRussiaValidChars.Contains(c)
				            || Constants.VinEnglishValidChars.Contains(c))
				.ToArray());
		}

		/// <summary>
		/// Cleans the input first, then checks the length. A cleaned length of 1 to 7 keeps the
		/// text and sets the minimum-length error. A length over 17 is cut to the first 17 with no
		/// error. A length of 0 or 8 to 17 passes unchanged with an empty error.
		/// </summary>
		public static (string Result, string ErrorMessage) ValidateVinNumber(string? number)
		{
			var result = RemoveUnallowedChars(number ?? string.Empty);
			var errorMessage = string.Empty;

			switch (result?.Length)
			{
				// если 0, то удаляем ошибку
				case > 0 and < 8:
					errorMessage = "Минимальное число символов - 8";
					break;
				// если > 17, то обрезаем до 17 символов
				case > 17:
					result = result.Substring(0, 17);
					break;
			}

			return (result, errorMessage);
		}

		/// <summary>
		/// GetNumberType returns a nullable type. Only car registration, Japanese body number and
		/// VIN are checked further with IsNumber. A null type or any other type is rejected.
		/// </summary>
		public static bool IsCorrectVinNumber(string number)
		{
			var numberType = number.GetNumberType();

			return numberType switch
			{
				NumberType.CarRegistration or NumberType.JapanBodyNumber or NumberType.Vin =>
					number.IsNumber(numberType.Value),
				_ => false
			};
		}

		/// <summary>
		/// Conditions are checked in priority order. A missing item gives the default colour, a 404
		/// item gives the danger colour, and a market page item whose model is current gives the
		/// info colour. Anything else gets the default colour.
		/// </summary>
		public static Color GetBackgroundColor(SearchResultItemViewModel? item)
		{
			Color backgroundColor;

			if (item == null)
			{
				backgroundColor = CoreColors.BgBaseDefault;
			}
			else if (item.Is404)
			{
				backgroundColor = CoreColors.BgBaseDanger;
			}
			else if (item.PageType == SearchResultItemViewModel.SearchResultItemPageType.Market
			         && item.GetModel?.IsCurrent == true)
			{
				backgroundColor = CoreColors.BgBaseInfo;
			}
			else
			{
				backgroundColor = CoreColors.BgBaseDefault;
			}

			return backgroundColor;
		}

		/// <summary>
		/// Walks the DTOs in the given order and compares each price with the last price seen
		/// before it. For example, prices 100, 90, 90, 120 give no change, then -10 in the success
		/// colour with a down arrow, then no change, then +30 in the danger colour with an up
		/// arrow. The list is reversed at the end, so the 120 row comes first.
		/// </summary>
		public static IEnumerable<AdvertHistoryItem> CreateHistory(IEnumerable<AdvertHistoryDto>?
			historyDtos, bool useArrowText = false)
		{
			// Holds the last non-null price as an int. 0 means no earlier price.
			var priceStr = 0;
			var list = new List<AdvertHistoryItem>();

			if (historyDtos == null)
			{
				return list;
			}

			foreach (var historyItem in historyDtos)
			{
				var timeText = historyItem.TimeText;

				if (string.IsNullOrEmpty(timeText))
				{
					// Entries without TimeText are skipped entirely, so their price also does not
					// become the baseline for the next entry.
					continue;
				}

				// Without a change, PriceChange stays a single space, the colour stays transparent
				// and the icon stays empty.
				var priceChangeText = " ";
				var priceChangeColor = Color.Transparent;
				var priceChangeIcon = string.Empty;
				var price = string.Empty;

				if (historyItem.Price != null)
				{
					// A previous price of 0 or below counts as none, so the first priced entry
					// never shows a difference.
					if (priceStr > 0)
					{
						var priceDifference = historyItem.Price.Value - priceStr;

						if (priceDifference != 0)
						{
							var diffArrowStr = string.Empty;

							if (priceDifference < 0)
							{
								priceChangeColor = CoreColors.TextSuccess;
								priceChangeIcon = "\uE8D3";
								diffArrowStr = "↓";
							}
							else
							{
								priceChangeColor = CoreColors.TextDanger;
								priceChangeIcon = "\uE8D4";
								diffArrowStr = "↑";
							}

							if (useArrowText)
							{
								// With arrow text enabled, the arrow and a non-breaking space come
								// before the formatted difference, after the leading space.
								priceChangeText += diffArrowStr + "\u00A0";
							}

							priceChangeText += priceDifference.ToPrice();
						}
					}

					// The baseline moves to every priced entry, even when its difference was zero.
					priceStr = historyItem.Price.Value;

					price = priceStr.ToPrice();
				}

				var comment = historyItem.Comment;

				// An empty comment becomes a single space, matching the placeholder used for
				// PriceChange.
				if (string.IsNullOrEmpty(comment))
				{
					comment = " ";
				}

				var item = new AdvertHistoryItem
				{
					TimeText = timeText,
					Comment = comment,
					PriceChange = priceChangeText,
					PriceChangeColor = priceChangeColor,
					PriceChangeIcon = priceChangeIcon,
					Price = price
				};

				list.Add(item);
			}

			list.Reverse();

			return list;
		}

		/// <summary>
		/// The match is case-sensitive and accepts only null, empty, "search", "market" and
		/// "favorites". The singular "favorite" returns false here, although
		/// GetAdvertUserActionSourceEnum accepts it.
		/// </summary>
		public static bool ShowFavoriteNoteMenu(string? fromPage)
		{
			var result = fromPage switch
			{
				null or "" or "search" or "market" or "favorites" => true,
				_ => false
			};

			return result;
		}

		/// <summary>
		/// Returns null for a null model. It mutates the passed model: when PreviousPrice exists,
		/// RealUtcTime is set from PublishDate converted to UTC, and a missing PublishDate becomes
		/// default(DateTime). The item is built with the default page type and with hide and
		/// adverts-of-phone actions disabled.
		/// </summary>
		public static SearchResultItemViewModel? CreateItemVm(CarModelDto? model,
			ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>?
				showActionsCommand)
		{
			if (model == null)
			{
				return null;
			}

			if (model.PreviousPrice != null)
			{
				model.RealUtcTime = model.PublishDate.GetValueOrDefault().ToUniversalTime();
			}

			var result = new SearchResultItemViewModel(model, false,
				default(SearchResultItemViewModel.SearchResultItemPageType))
			{
				ShowActionsCommand = showActionsCommand,
				IsHideEnabled = false,
				IsAdvertsOfPhoneEnabled = false
			};

			return result;
		}

		/// <summary>
		/// Null arguments throw before the command is created. The command comes from the view
		/// model's CreateCommandFromTask with a 500 ms debounce. Each run reports the item id to
		/// the optional analytics callback before opening the car page.
		/// </summary>
		public static ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>
			CreateShowActionsCommand(Action<long>? analyticsAction, string fromPage,
				INavigationManager navigationManager, BaseViewModel viewModel)
		{
			if (navigationManager == null)
			{
				throw new ArgumentNullException(nameof(navigationManager));
			}

			if (viewModel == null)
			{
				throw new ArgumentNullException(nameof(viewModel));
			}

			var showActionsCommand = viewModel.CreateCommandFromTask(async (SearchResultItemViewModel vm) =>
			{
				analyticsAction?.Invoke(vm.Id);
				return await OpenCarAsync(navigationManager, vm, fromPage).ConfigureAwait(false);
			}, debounceMs: 500);

			return showActionsCommand;
		}

		/// <summary>
		/// The selected item's OpenImageIndex is carried to the details page. Market and duplicates
		/// sections are shown unless the caller turns them off. The navigation task is returned as
		/// is.
		/// </summary>
		public static Task<SearchResultCarActionsPageNavigationResult?> OpenCarAsync(
			INavigationManager navigationManager, SearchResultItemViewModel selectedCar, string fromPage = null,
			bool showMarketOnCarPage = true, bool showDuplicatesOnCarPage = true)
		{
			var navParam = new AdvertCarDetailsPageNavigationParameter(selectedCar, fromPage,
				selectedCar.OpenImageIndex)
			{
				ShowMarket = showMarketOnCarPage,
				ShowDuplicates = showDuplicatesOnCarPage
			};

			return navigationManager.ShowCarDetailsPageAsync(navParam);
		}

		/// <summary>
		/// The title switches to the edit variant when a note already exists. The new menu entry is
		/// appended at the end of the collection.
		/// </summary>
		public static void AddFavoriteNoteMenu(string? note, ObservableCollection<SearchResultCarActionsItemViewModel> itemsList)
		{
			var title = string.IsNullOrEmpty(note)
				? "Добавить заметку"
				: "Редактировать заметку";

			itemsList.Add(new SearchResultCarActionsItemViewModel(SearchCarResultAction.SetFavoriteNote,
				title, "favoriteStatusMenu"));
		}

		/// <summary>
		/// Opens a single-choice page with radio buttons, preselecting selectedItem when it is
		/// given. A null page result or an empty selection returns null. Otherwise the first
		/// selected item is cast back to ConstantModelDto.
		/// </summary>
		public static async Task<ConstantModelDto?> SelectItemAsync(INavigationManager navigationManager,
			string title, ConstantModelDto[] items, ConstantModelDto? selectedItem)
		{
			ConstantModelDto[] selectedItems;

			selectedItems = selectedItem == null ? Array.Empty<ConstantModelDto>() : new[] { selectedItem };

			var navParam = new ItemsPageViewModelNavigationParameter
			{
				Title = title,
				Items = items,
				SelectedItems = selectedItems,
				IsOnlyOneCanBeSelected = true,
				UseRadioButton = true
			};

			var result =
				(await navigationManager.ShowItemsPageAsync(navParam).ConfigureAwait(false))?.SelectedItems
				.FirstOrDefault();

			return (ConstantModelDto?)result;
		}

		/// <summary>
		/// The popup is shown on the main thread through a navigation manager resolved from the
		/// container. The type's name is passed in the parameter.
		/// </summary>
		public static Task AuthorizeFromDemoAsync(Type type)
		{
			var navParam = new MessageButtonBackdropPageNavigationParameter("0fa84402-4278-4463-9653-dc4f9eb10778",
				"Для доступа ко всем функциям приложения вам необходимо авторизоваться", null,
				"Войти или зарегистрироваться", ShowLoginPageAsync, type.Name);

			return HProvider.Shared.InvokeOnMainThreadAsync(async () =>
			{
				await BaseCompositionRoot.Container.Resolve<INavigationManager>().ShowDemoPopupPageAsync(navParam)
					.ConfigureAwait(false);
			});

			// The login action is a local function, so the registration page's navigation manager
			// is resolved only when the button is tapped.
			Task ShowLoginPageAsync()
			{
				var navOption = new RegistrationIndividualPageNavigationParameter();
				return BaseCompositionRoot.Container.Resolve<INavigationManager>()
					.ShowRegistrationIndividualPageAsync(navOption);
			}
		}

		/// <summary>
		/// Empty parts are skipped without leaving extra separators. Transmission is joined with a
		/// space instead of a comma. For example ("Lada", 2015, "1.6", "MT") gives "Lada, 2015, 1.6
		/// MT".
		/// </summary>
		public static string FormatNameAndYear(string? name, int? year, string? engineVolume,
			string? transmission)
		{
			var stringBuilder = new StringBuilder();

			string str = ", ";

			AddToResult(stringBuilder, name, str);
			AddToResult(stringBuilder, year?.ToString(), str);
			AddToResult(stringBuilder, engineVolume, str);
			AddToResult(stringBuilder, transmission, " ");

			return stringBuilder.ToString();
		}

		/// <summary>
		/// Name, volume and transmission are joined with spaces and the year with a comma. The same
		/// input as above gives "Lada 1.6 MT, 2015".
		/// </summary>
		public static string FormatNameEngineTransmissionYear(string? name, int? year,
			string? engineVolume, string? transmission)
		{
			var stringBuilder = new StringBuilder();

			string str = ", ";
			AddToResult(stringBuilder, name, " ");
			AddToResult(stringBuilder, engineVolume, " ");
			AddToResult(stringBuilder, transmission, " ");
			AddToResult(stringBuilder, year?.ToString(), str);

			return stringBuilder.ToString();
		}

		/// <summary>
		/// A null or empty value is ignored. The separator is written only when the builder already
		/// holds text, so the first part never gets a leading separator.
		/// </summary>
		public static void AddToResult(StringBuilder result, string? valueToAdd, string? separator)
		{
			if (string.IsNullOrEmpty(valueToAdd))
			{
				return;
			}

			if (result.Length > 0)
			{
				result.Append(separator ?? string.Empty);
			}

			result.Append(valueToAdd);
		}

		/// <summary>
		/// Adds a title/value row only for values that are present, in a fixed display order. The
		/// engineVolume out value is always assigned from Volume.ToValueString, even when empty,
		/// and the row shows it with a litre suffix. The nullable steering and damage flags each
		/// pick one of two labels and are left out when null.
		/// </summary>
		public static IEnumerable<TitleValueItemViewModel> PrepareCharacteristics(
			ICharacteristicsContainer item, out string engineVolume)
		{
			var characteristics = new List<TitleValueItemViewModel>();

			var owners = item.OwnersCount;
			if (!string.IsNullOrEmpty(owners))
			{
				characteristics.Add(new TitleValueItemViewModel("Владельцы", owners));
			}

			var mileage = item.Mileage;
			if (mileage != null)
			{
				characteristics.Add(new TitleValueItemViewModel("Пробег", mileage.ToMileage()));
			}

			var generation = item.Generation;
			if (!string.IsNullOrEmpty(generation))
			{
				characteristics.Add(new TitleValueItemViewModel("Поколение", generation));
			}

			var modification = item.Modification;
			if (!string.IsNullOrEmpty(modification))
			{
				characteristics.Add(new TitleValueItemViewModel("Модификация", modification));
			}

			var engineType = item.EngineName;
			if (!string.IsNullOrEmpty(engineType))
			{
				characteristics.Add(new TitleValueItemViewModel("Тип двигателя", engineType));
			}

			engineVolume = item.Volume.ToValueString();
			if (!string.IsNullOrEmpty(engineVolume))
			{
				characteristics.Add(new TitleValueItemViewModel("Объём двигателя", engineVolume + " л"));
			}

			var enginePower = item.Power;
			if (enginePower != null)
			{
				characteristics.Add(new TitleValueItemViewModel("Мощность двигателя",
					$"{enginePower} {"л.с"}"));
			}

			var transmission = item.TransmissionName;
			if (!string.IsNullOrEmpty(transmission))
			{
				characteristics.Add(new TitleValueItemViewModel("КПП", transmission));
			}

			if (!string.IsNullOrEmpty(item.DriveName))
			{
				characteristics.Add(new TitleValueItemViewModel("Привод", item.DriveName));
			}

			var bodyType = item.BodyTypeName;
			if (!string.IsNullOrEmpty(bodyType))
			{
				characteristics.Add(new TitleValueItemViewModel("Тип кузова", bodyType));
			}

			var color = item.Color;
			if (!string.IsNullOrEmpty(color))
			{
				characteristics.Add(new TitleValueItemViewModel("Цвет", color));
			}

			if (item.IsRight != null)
			{
				characteristics.Add(new TitleValueItemViewModel("Руль",
					item.IsRight.Value ? "Правый" : "Левый"));
			}

			if (item.IsBroken != null)
			{
				characteristics.Add(new TitleValueItemViewModel("Состояние",
					item.IsBroken.Value ? "Битый" : "Небитый"));
			}

			return characteristics;
		}

		/// <summary>
		/// Returns false for paid users and true for free ones, whether or not a dialog is shown. A
		/// confirmed dialog opens the tariffs page.
		/// </summary>
		public static async Task<bool> CheckIsFreeTariffAsync(ISettingsService settingsService,
			IDialogsService dialogsService, INavigationManager navigationManager, bool showNotificationsWarningPopup = true)
		{
			if (!IsFreeTariff(settingsService))
			{
				return false;
			}

			if (!showNotificationsWarningPopup)
			{
				return true;
			}

			var result = await dialogsService.NewConfirmAsync("telegram",
				"Пуши, уведомления на почту и телеграм-бот доступны только на платном тарифе",
				null,
				settingsService.UserInfo.IsPurchaseEnable() ? "Выбрать тариф" : "Написать в чат поддержки").ConfigureAwait(false);

			if (result)
			{
				await navigationManager.ShowTariffsPageAsync(NavigationType.Push).ConfigureAwait(false);
			}

			return true;
		}

		/// <summary>
		/// Each price field is parsed after GetDigitsOnly. When int.TryParse fails, for example on
		/// empty text or a value beyond int range, the price stays null. An empty seller name
		/// becomes null, and the phone is normalised through PhoneUtils even when the phone entity
		/// is missing.
		/// </summary>
		public static PurchaseDetailsContainer GetPurchaseDetails(this IPurchaseDetailsView view)
		{
			var purchaseDate = view.PurchaseDate;
			int? purchasePrice = null;

			if (int.TryParse(view.PurchasePriceEntity.Value.GetDigitsOnly(), out var purchase))
			{
				purchasePrice = purchase;
			}

			int? estimatedSalePrice = null;

			if (int.TryParse(view.EstimatedSalePriceEntity.Value.GetDigitsOnly(), out var priceEstimated))
			{
				estimatedSalePrice = priceEstimated;
			}

			var sellerPhone = PhoneUtils.GetClearNumberWithoutCountryCode(view.SellerPhoneEntity?.Value);

			var details = new PurchaseDetailsContainer
			{
				PurchaseDate = purchaseDate,
				PurchasePrice = purchasePrice,
				EstimatedSalePrice = estimatedSalePrice,
				SellerName = string.IsNullOrEmpty(view.SellerName) ? null : view.SellerName,
				SellerPhone = sellerPhone
			};
			return details;
		}

		/// <summary>
		/// The reverse of GetPurchaseDetails, and a no-op for null details. A null price becomes an
		/// empty string through Nullable.ToString. The date is converted to local time only when
		/// present, otherwise the view keeps its current date. The phone is written only when the
		/// view has a phone entity.
		/// </summary>
		public static void FillPurchaseDetails(this IPurchaseDetailsView view, ITimeService timeService,
			PurchaseDetailsContainer? purchaseDetails)
		{
			if (purchaseDetails == null)
			{
				return;
			}

			var purchasePrice = purchaseDetails.PurchasePrice;
			view.PurchasePriceEntity.Value = purchasePrice.ToString();

			var purchaseDate = purchaseDetails.PurchaseDate;
			if (purchaseDate != null)
			{
				var localTime = timeService.ToLocalTime(purchaseDate.Value);
				view.PurchaseDate = localTime;
			}

			view.EstimatedSalePriceEntity.Value = purchaseDetails.EstimatedSalePrice.ToString();
			view.SellerName = purchaseDetails.SellerName ?? string.Empty;

			if (view.SellerPhoneEntity != null)
			{
				view.SellerPhoneEntity.Value =
					PhoneUtils.FormatPhoneNumber(purchaseDetails.SellerPhone ?? string.Empty);
			}
		}

		/// <summary>
		///     Создает моё авто по объявлению. И отправляет на страницу моё авто
		/// </summary>
		/// <param name="id">Id объявления</param>
		public static async Task<int?> AddMyCarFromReportAsync(IGarageManager garageManager, int id,
			INavigationManager navigationManager, IDialogsService dialogsService,
			GarageResponseDto? added = null, PurchaseDetailsContainer? purchaseDetails = null,
			ISettingsService? settingsService = null, bool carAddedAtLeastOnce = true,
			bool isUpdate = false)
		{
			// A caller that already created the garage record passes it in, and no second create
			// call is made. Otherwise the record is created from the report id.
			added ??= await garageManager.CreateFromCheckAsync(id).ConfigureAwait(false);

			if (added == null)
			{
				return null;
			}

			// Waits for the my-car page to close and uses its result to decide what to do next.
			var myCarResult = (await navigationManager!.ShowMyCarPageAsync(added.Id, false, false,
				purchaseDetails, carAddedAtLeastOnce, isUpdate).ConfigureAwait(false))!;

			// When the page reports an update, the method returns null and skips the refresh flag,
			// the toast and the analytics event.
			if (myCarResult is { IsUpdate: true })
			{
				return null;
			}

			// Marks the garage list for refresh. This step is skipped when no settings service is
			// passed.
			if (settingsService != null)
			{
				settingsService.UpdateGarageAfterAdding = true;
			}

			await dialogsService
				.ToastAsync("Сохранили в разделе «Мои авто»").ConfigureAwait(false);
			// The analytics event carries the report id, not the id of the created garage car.
			ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddToastV0("check_page", id));
			return added.Id;
		}

		public static async Task<CarModelDto[]?> GetFavoritesForGarageAsync(ISettingsService
			? settingsService, IFavoriteManager favoriteManager, int start, int count)
		{
			// Requests one page of favorites, given by start and count, limited to cars that can
			// be added to the garage. A null response gives null.
			return (await favoriteManager.GetFavoritesAsync(start, count,
					new FavoriteFilterDto { CanAddInGarage = true })
				.ConfigureAwait(false))?.Items;
		}

		public static async Task ShowInAppCommunicationAsync(
			IInAppCommunicationsManager inAppCommunicationManager,
			ISettingsService settingsService, INavigationManager navigationManager, int id)
		{
			var inAppCommunication = await inAppCommunicationManager.GetByIdAsync(id)
				.ConfigureAwait(false);

			// && binds tighter than ||, so the method returns without navigation when the item is
			// missing, or when it has price info and purchases are not enabled.
			if (inAppCommunication == null || inAppCommunication.HasPriceInfo
				&& settingsService.UserInfo.IsPurchaseEnable() != true)
			{
				return;
			}

			// The single item is wrapped in a one-element array with index 0.
			var selectedCommunication = new InAppCommunicationSelectedModel
			{
				Model = new[]
				{
					inAppCommunication
				},
				Index = 0
			};

			await navigationManager.ShowInAppCommunicationAsync(selectedCommunication)
				.ConfigureAwait(false);
		}

		public static async Task ShowInAppCommAndClearBadgesAsync(
			IInAppCommunicationsManager inAppCommunicationManager,
			ISettingsService settingsService,
			INavigationManager navigationManager,
			IMobileManager mobileManager,
			IEnumerable<AppBadges> badges,
			int id)
		{
			// Runs in order: show the communication, then clear the badges, then reset
			// GarageServiceLocationStoryId. The last two steps run even when the communication was
			// not shown.
			await ShowInAppCommunicationAsync(inAppCommunicationManager, settingsService,
				navigationManager, id).ConfigureAwait(false);

			await mobileManager
				.ClearBadgesAsync(badges)
				.ConfigureAwait(false);

			settingsService.GarageServiceLocationStoryId = null;
		}

		public static async Task<bool> UpdateSellDataAsync(GarageCarUpdateSaleDataDto? saleData,
			int garageCarId, IGarageManager garageManager, IDialogsService dialogsService,
			GarageCar garageCar = null)
		{
			if (saleData == null)
			{
				return false;
			}

			// Blank strings and non-positive prices are turned into null on both the new and the
			// current side before comparing. For example, a new name "  " and a current null name
			// count as equal.
			var saleName = string.IsNullOrWhiteSpace(saleData.BuyerName) ? null : saleData.BuyerName;
			var currentSaleName = string.IsNullOrWhiteSpace(garageCar?.BuyerName) ? null : garageCar.BuyerName;

			var salePhone = string.IsNullOrWhiteSpace(saleData.BuyerPhone) ? null : saleData.BuyerPhone;
			var currentSalePhone = string.IsNullOrWhiteSpace(garageCar?.BuyerPhone)
				? null
				: garageCar.BuyerPhone;

			var salePrice = saleData.SalePrice is > 0 ? saleData.SalePrice : null;
			var currentSalePrice = garageCar?.SalePrice is > 0 ? garageCar.SalePrice : null;

			//Если ничего не меняли - не отправляем
			if (saleName == currentSaleName
				&& salePhone == currentSalePhone
				&& saleData.SaleDate == garageCar?.SaleDate
				&& salePrice == currentSalePrice)
			{
				return false;
			}

			//Но если в итоге получились одни пустоты - вообще не отправляем
			if (salePrice == null
				&& saleName == null
				&& salePhone == null
				&& saleData.SaleDate == null)
			{
				return false;
			}

			// The normalised values and the garage car id are written back into the caller's DTO
			// before it is sent.
			saleData.SalePrice = salePrice;
			saleData.BuyerName = saleName;
			saleData.BuyerPhone = salePhone;
			saleData.Id = garageCarId;

			var isSaleUpdated = await garageManager.UpdateSaleDataAsync(saleData)
				.ConfigureAwait(false);
			if (!isSaleUpdated)
			{
				return false;
			}

			// salePrice was normalised above, so this is true exactly when no price is being
			// saved. The reminder toast runs on the main thread.
			if (saleData.SalePrice is not > 0)
			{
				await HProvider.Shared.InvokeOnMainThreadAsync(
						async () => await dialogsService
							.ToastAsync("Укажите цену продажи чтобы рассчиталась прибыль")
							.ConfigureAwait(false))
					.ConfigureAwait(false);
			}

			return true;
		}

		/// <summary>
		/// Missing amounts count as 0 and a missing Expenses object gives 0. Enumerable.Sum on ints
		/// is checked, so a total beyond int range throws OverflowException.
		/// </summary>
		public static int CalculateTotalExpenses(this GarageCar garageCar)
		{
			if (garageCar.Expenses == null)
			{
				return 0;
			}

			return garageCar.Expenses.AllCosts.Sum(cost => cost.Amount ?? 0);
		}

		public static int? GetGarageCarCostCategoryId(this GarageCar garageCar, string name)
		{
			if (garageCar.Expenses == null)
			{
				return null;
			}

			// The first cost whose Label equals the name exactly, case-sensitively, supplies the
			// id. No match gives null.
			var category = garageCar.Expenses.AllCosts.FirstOrDefault(cost => cost.Label == name);
			return category?.Id;
		}

		public static string GetFromPage(SelectModelOrGenerationPageViewModel viewModel)
		{
			var fromPage = string.Empty;

			// The model filter wins when both are set. Neither set gives an empty string.
			if (viewModel.ModelsFilterItemViewModel != null)
			{
				fromPage = "model";
			}
			else if (viewModel.GenerationsFilterItemViewModel != null)
			{
				fromPage = "generation";
			}

			return fromPage;
		}

		/// <summary>
		/// A null filter gives the generic apply label. A missing count string gives the plain show
		/// label. A count string with a null or non-positive count is shown alone. Otherwise the
		/// count is appended after the show label.
		/// </summary>
		public static string GetApplyText(FilterActionsViewModel? filterActions)
		{
			if (filterActions == null)
			{
				return "Применить";
			}

			if (string.IsNullOrEmpty(filterActions.ShowActionViewModel?.CountOfAdsString))
			{
				return "Показать";
			}

			if (filterActions.ShowActionViewModel.CountOfAds is null or <= 0)
			{
				return filterActions.ShowActionViewModel.CountOfAdsString;
			}

			return $"Показать {filterActions.ShowActionViewModel.CountOfAdsString}";
		}

		public static bool FirebaseSettingsFilled(GetFirebaseSettingsDto firebase)
		{
			// Only ApiKey decides whether the settings count as filled. A null DTO throws.
			return !string.IsNullOrEmpty(firebase.ApiKey);
		}

		public static (string? Title, string? ButtonText) GetBaseTariffTexts(NewTariffModel? baseTariff)
		{
			if (baseTariff == null)
			{
				return (null, null);
			}

			// Duration is parsed as a TimeSpan and only whole days are used. For example "30" or
			// "30.00:00:00" give "30". An unparsable duration leaves the day count empty in both
			// texts.
			var days = TimeSpan.TryParse(baseTariff.Duration, out var duration)
				? duration.Days.ToString()
				: string.Empty;

			return ($"Тариф «Базовый»: {baseTariff.Price}\u00A0₽ за\u00A0{days}\u00A0дней",
				$"Подключить за {baseTariff.Price} ₽ на {days} дней");
		}

		public static void FillRecommendations(this IBrandModelRecommendationPageViewModel pageViewModel,
			IEnumerable<SelectableItemVm<ConstantModelDto>> allItems,
			IEnumerable<RecommendedBrandsDto> recommendations,
			Func<SelectableItemVm<ConstantModelDto>, SelectableItemVm<RecommendedBrandsDto>, bool> checkEqual,
			Action<SelectableItemVm<RecommendedBrandsDto>> onSelectCallback)
		{
			// A null recommendation list is treated as empty. Recommendations is then replaced
			// with an empty list.
			recommendations ??= Array.Empty<RecommendedBrandsDto>();

			var items = new List<SelectableItemVm<RecommendedBrandsDto>>();

			foreach (var recommendedBrand in recommendations)
			{
				var recommendationVm = new SelectableItemVm<RecommendedBrandsDto>(recommendedBrand,
					recommendedBrand.Label,
					recommendation =>
					{
						// The callback runs first, then the matching brand from allItems is found
						// with checkEqual. allItems is enumerated again on every tap.
						onSelectCallback(recommendation);

						var brand = allItems.FirstOrDefault(item => checkEqual(item, recommendation));

						if (brand == null)
						{
							return Task.CompletedTask;
						}

						// After the brand's select command runs, IsSelected is copied from the
						// recommendation, so both lists end up in the same state whatever the
						// command toggled.
						brand.SelectCommand.InvokeCommand();
						brand.IsSelected = recommendation.IsSelected;

						return Task.CompletedTask;
					}, true);

				{
					// Syncs the recommendation's initial selection with the matching brand, so
					// already chosen brands show as selected.
					var vm = allItems.FirstOrDefault(item => checkEqual(item, recommendationVm));

					if (vm != null)
					{
						recommendationVm.IsSelected = vm.IsSelected;
					}
				}

				items.Add(recommendationVm);
			}

			pageViewModel.Recommendations = items;
		}

		/// <summary>
		/// Задержка в выполнении задачи
		/// </summary>
		public static void RunDelayed(Action? action, int delay)
		{
			// A null action schedules nothing.
			if (action == null)
			{
				return;
			}

			// The thread is captured when the call is made. The continuation runs on the thread
			// pool and switches back to the main thread only when the caller was on it. delay is
			// in milliseconds.
			bool wasMainThread = HProvider.Shared.IsMainThread;

			Task.Delay(delay).ContinueWith(
				t =>
				{
					if (wasMainThread)
					{
						HProvider.Shared.BeginInvokeOnMainThread(action);
					}
					else
					{
						action();
					}
				});
		}

		/// <summary>
		///     Полозает сохраненные настройки или, если их нету, какие должны быть по умолчанию.
		/// </summary>
		/// <returns>
		///     <see cref = "TableUserModelDto" />, который всегда не равен null.
		/// </returns>
		public static async Task<(TableUserModelDto result, TableUserModelDto? givenSettings)>
			GetDefaultTableUserSettingsAsync(
				this ISettingsService settingsService, TableUserModelDto? givenSettings = null)
		{
			// The account manager is resolved and queried only when no settings were given. The
			// first tuple element is never null, and a null second element tells the caller that
			// defaults were used.
			givenSettings ??= await BaseCompositionRoot.Container.Resolve<IAccountManager>()
				.GetTableUserSettingsAsync()
				.ConfigureAwait(false);

			if (givenSettings == null)
			{
				return (settingsService.GetDefaultTableUserSettings(), null);
			}

			return (givenSettings, givenSettings);
		}

		/// <summary>
		/// The defaults set only ViewSearchFeed. It is Big when BigCarAdverts is on and Small
		/// otherwise, and all other fields keep their type defaults.
		/// </summary>
		[SuppressMessage("ReSharper", "HeuristicUnreachableCode")]
		public static TableUserModelDto GetDefaultTableUserSettings(
			this ISettingsService settingsService)
		{
			var result = new TableUserModelDto
			{
				ViewSearchFeed = settingsService.BigCarAdverts
					? SearchViewFeed.Big
					: SearchViewFeed.Small,
			};
			return result;
		}
	}
}
