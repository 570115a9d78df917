/*
 * Persists app and user settings across launches, mostly as typed Xamarin.Essentials Preferences
 * entries with a per-property default returned when a key is absent. The access token and last
 * login go through secure storage instead. Preferences serves as a fallback when a secure write
 * fails, and a later read tries to migrate that fallback value into secure storage. The device id
 * comes from the backup service, the platform helper or a generated installation id, in that
 * order. User info, Firebase settings and the base host are cached in fields after the first read,
 * and a few collections and flags live only in memory on the instance.
 */
using Galralio.Core.IoC.Base;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Services.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Galralio.Core.Enums;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Models.RestResponses.Mobile;
using Galralio.Core.Models.RestResponses.Widgets;
using Galralio.Core.Services.Platform;
using Xamarin.Essentials;

namespace Galralio.Services.Settings
{
	/// <summary>
	/// Сервис для сохранения пользовательских настроек
	/// </summary>
	public class SettingsService : ISettingsService
	{
		private const string AccessTokenDefault = "";

		/// <summary>
		/// nameof keeps this key equal to the property name, so renaming the property changes the
		/// stored key and saved tokens would no longer be found.
		/// </summary>
		private const string AccessTokenKey = nameof(AccessToken);
		private const string UserInfoKey = "UserInfoKey";
		private const string LastIndividualLoginKey = "LastIndividualLogin";
		private const string IsLoginBeforeKey = "IsLoginBefore";
		private const string ViewedStoriesKey = "ViewedStories";
		private const string PrivacyPolicyKey = "PrivacyPolicy";
		private const string TermsOfUseKey = "TermsOfUse";
		private const string AuctionBaseHostKey = "AuctionBaseHost";
		private const string LastBuildWithCacheOfRegionsKey = "LastBuildWithCacheOfRegions";
		private const string DemoAccessKey = "DemoAccess";
		private const string IsAccessRequestKey = "IsAccessRequest";
		private const string InstallationIdKey = "DemoAccessId";
		private const string DeviceIdKey = "DeviceId";
		private const string SavedCookieKey = "DemoCookie";
		private const string IsDemoAccessRequestedKey = "IsDemoAccessRequested";
		private const string OnboardingStepKey = "OnboardingStep";
		private const string OnboardingStep2Key = "OnboardingStep2";
		private const string OnboardingStep3Key = "OnboardingStep3";
		private const string IsOnboardingKey = "IsOnboardingKey";
		private const string IsMarketFirstOpenKey = "IsMarketFirstOpen";
		private const string IsFreeTariffHasNoRequestsKey = "IsFreeTariffHasNoRequests";
		private const string IsFreeBusinessActivatedKey = "IsFreeBusinessActivated";
		private const string IsNeedWheelFortuneOpenKey = "IsNeedWheelFortuneOpen";
		private const string IsNeedPostponedWheelFortuneOpenKey = "IsNeedPostponedWheelFortuneOpen";
		private const string ClickstreamEventCounterKey = "ClickstreamEventCounterKey";
		private const string ShowGarageTipInCheckReportKey = "ShowGarageTipInCheckReport";
		private const string ShowGarageTipInAdvertDetailKey = "ShowGarageTipInAdvertDetailKey";
		private const string ShowGarageTipInFavoritesKey = "ShowGarageTipInFavoritesKey";
		private const string LastSmsRequestTimeKey = "LastSmsRequestTimeKey";
		private const string GaragePeriodStartKey = "GaragePeriodStartKey";
		private const string GaragePeriodEndKey = "GaragePeriodEndKey";
		private const string ShowGarageGoalBannerKey = "ShowGarageGoalBannerKey";
		private const string FirebaseSettingsKey = "FirebaseSettingsKey";
		private const string BigCarAdvertsKey = "BigCarAdverts";
		private const string ShowGarageAutotekaBannerKey = "ShowGarageAutotekaBannerKey";

		/// <summary>
		/// These are resolved from the container on first use rather than at construction, so the
		/// container must be built before any member using backup, secure storage or the platform
		/// helper is first read.
		/// </summary>
		private readonly Lazy<IBackupService> _backupService = new(() => BaseCompositionRoot.Container.Resolve<IBackupService>());
		private readonly Lazy<ISecureStorageService> _secureStorageService =
			new(() => BaseCompositionRoot.Container.Resolve<ISecureStorageService>());
		private readonly Lazy<IPlatformHelper> _platformHelper = new(() => BaseCompositionRoot.Container.Resolve<IPlatformHelper>());

		/// <summary>
		/// Cached UserInfo, filled on the first read from Preferences and replaced on every set.
		/// </summary>
		private UserInfoModelDto _userInfo;
		private GetFirebaseSettingsDto _firebaseSettings;
		/// <summary>
		/// Cached BaseHost, null until the first read or set.
		/// </summary>
		private string _baseHost;

		/// <summary>
		///     Токен доступа для работы с личным кабинетом
		/// </summary>
		public string AccessToken
		{
			// Reading through GetSecureWithPreferencesCheck can also move a token left in
			// Preferences into secure storage.
			get => GetSecureWithPreferencesCheck(AccessTokenKey, AccessTokenDefault);
			set
			{
				SetSecureWithPreferencesFallback(AccessTokenKey, value);
				// Only whether the token is empty or set is logged, never its value.
				this.Logger().WithTag("SettingsService")
					.InformationEx($"{nameof(AccessToken)}: {(string.IsNullOrEmpty(value) ? "empty" : "set")}", true, AccessTokenKey);
			}
		}

		/// <summary>
		///     Имя с которым сохранён AccessToken
		///     Нужен для проверки авторизации юзера в WebView при компоновке Full
		/// </summary>
		public string AccessTokenName
		{
			// Stored under the property name itself, like the other nameof-keyed properties, so
			// renaming one changes its stored key.
			get => Preferences.Get(nameof(AccessTokenName), string.Empty);
			set => Preferences.Set(nameof(AccessTokenName), value);
		}

		/// <summary>
		///     Дата истечения срока годности токена
		/// </summary>
		public DateTime AccessTokenExpires
		{
			// With nothing stored, this returns the local time at the moment of the call.
			get => Preferences.Get(nameof(AccessTokenExpires), DateTime.Now);
			set => Preferences.Set(nameof(AccessTokenExpires), value);
		}

		/// <summary>
		///     Домен куки
		/// </summary>
		public string AccessTokenDomain
		{
			get => Preferences.Get(nameof(AccessTokenDomain), string.Empty);
			set => Preferences.Set(nameof(AccessTokenDomain), value);
		}

		/// <summary>
		///     Путь к куки
		/// </summary>
		public string AccessTokenPath
		{
			get => Preferences.Get(nameof(AccessTokenPath), string.Empty);
			set => Preferences.Set(nameof(AccessTokenPath), value);
		}

		/// <summary>
		///     Первый вход в приложение  - True, если уже заходили
		/// </summary>
		public bool IsLoginBefore
		{
			get => Preferences.Get(IsLoginBeforeKey, false);
			set => Preferences.Set(IsLoginBeforeKey, value);
		}

		/// <summary>
		///     Базовый адрес хоста.
		/// </summary>
		public string BaseHost
		{
			// ??= reads Preferences only while the field is null, and the setter updates both.
			// Later writes to the same Preferences key by other code are not seen after the first
			// read.
			get => _baseHost ??= Preferences.Get(nameof(BaseHost), @"https://galralio.ru/");
			set
			{
				_baseHost = value;
				Preferences.Set(nameof(BaseHost), value);
			}
		}

		/// <summary>
		///     Признак что текущий BaseHost это Galralio.ru - Prod
		/// </summary>
		public bool IsProdHost => BaseHost.Contains(@"//galralio.ru");

		/// <summary>
		///     Признак что текущий BaseHost это stage.Galralio.ru - Stage
		/// </summary>
		public bool IsStageHost => BaseHost.Contains(@"//stage.galralio.ru");

		/// <summary>
		///     Базовый адрес для вебсервиса по аукционам
		/// </summary>
		public string AuctionBaseHost
		{
			get => Preferences.Get(AuctionBaseHostKey, @"https://m.galralio.ru/services/auction");
			set => Preferences.Set(AuctionBaseHostKey, value);
		}

		/// <summary>
		///     Адрес сервера кликстрима
		/// </summary>
		public string ClickstreamHost
		{
			get => Preferences.Get(nameof(ClickstreamHost), @"https://cs.dorvira.ru/");
			set => Preferences.Set(nameof(ClickstreamHost), value);
		}

		/// <summary>
		///     Признак для валидации build region cache;
		/// </summary>
		public string LastBuildWithCacheOfRegions
		{
			get => Preferences.Get(LastBuildWithCacheOfRegionsKey, string.Empty);
			set => Preferences.Set(LastBuildWithCacheOfRegionsKey, value);
		}

		/// <summary>
		///     Настройки просмотренных историй
		/// </summary>
		public string ViewedStories
		{
			get => Preferences.Get(ViewedStoriesKey, string.Empty);
			set => Preferences.Set(ViewedStoriesKey, value);
		}

		/// <summary>
		///     Ссылка на Политику конфиденциальности
		/// </summary>
		public string PrivacyPolicy
		{
			get => Preferences.Get(PrivacyPolicyKey, string.Empty);
			set => Preferences.Set(PrivacyPolicyKey, value);
		}

		/// <summary>
		///     Ссылка на Условия использования
		/// </summary>
		public string TermsOfUse
		{
			get => Preferences.Get(TermsOfUseKey, string.Empty);
			set => Preferences.Set(TermsOfUseKey, value);
		}

		/// <summary>
		///     Признак включенного демо доступа
		/// </summary>
		public bool IsDemoAccess
		{
			get => Preferences.Get(DemoAccessKey, false);
			set => Preferences.Set(DemoAccessKey, value);
		}

		/// <summary>
		///     Последний введённый логин пользователя
		/// </summary>
		private string LastIndividualLogin
		{
			get => GetSecureWithPreferencesCheck(LastIndividualLoginKey, string.Empty);
			set => SetSecureWithPreferencesFallback(LastIndividualLoginKey, value);
		}

		public UserInfoModelDto UserInfo
		{
			get
			{
				// Deserialization runs once. While the stored JSON is empty, the field stays null
				// and the lookup repeats on the next read.
				if (_userInfo == null)
				{
					var userInfoJson = Preferences.Get(UserInfoKey, string.Empty);
					if (!string.IsNullOrEmpty(userInfoJson))
					{
						_userInfo = JsonSerializer.Deserialize<UserInfoModelDto>(userInfoJson, Json.JsonSettings);
					}
				}

				return _userInfo;
			}
			set
			{
				_userInfo = value;
				// Stores the instance and its JSON together. Setting null writes the JSON text
				// null, which the getter deserializes back to null.
				Preferences.Set(UserInfoKey, JsonSerializer.Serialize(value));
			}
		}
		
		public DateTimeOffset? LastSmsRequestTime
		{
			get
			{
				var lastSmsRequestTimeValue = Preferences.Get(LastSmsRequestTimeKey, string.Empty);
				// Parse expects the round-trip "o" text written by the setter, and an unparsable
				// stored string makes it throw.
				return string.IsNullOrEmpty(lastSmsRequestTimeValue) ? null : DateTimeOffset.Parse(lastSmsRequestTimeValue);
			}
			set
			{
				if (value is not null)
				{
					// The round-trip format keeps the offset and full precision, so the value
					// reads back unchanged.
					Preferences.Set(LastSmsRequestTimeKey, value.Value.ToString("o"));
				}
				else
				{
					// Clearing removes the key, so the getter's empty-string default yields null.
					Preferences.Remove(LastSmsRequestTimeKey);
				}
			}
		}

		public DateTime? GetDateTime(string key)
		{
			// DateTime.MinValue is the absent-key sentinel, so a stored MinValue also reads back
			// as null.
			var result = Preferences.Get(key, DateTime.MinValue);
			return result == DateTime.MinValue ? null : result;
		}

		public void SetDateTime(string key, DateTime? val)
		{
			// Null deletes the key, so GetDateTime returns null afterwards. ContainsKey skips
			// removal when the key was never written.
			if (val is null)
			{
				if (Preferences.ContainsKey(key))
				{
					Preferences.Remove(key);
				}

				return;
			}

			Preferences.Set(key, val.Value);
		}

		/// <summary>
		/// A missing UserInfo counts as the free tariff.
		/// </summary>
		public bool IsFreeTariff() => UserInfo?.IsFreeTariff ?? true;

		public void SaveLogin(UserTypeEnum userType, string login)
		{
			// Only the individual user type has storage. A null login is saved as empty, and any
			// other type throws NotSupportedException.
			if (login == null)
			{
				login = string.Empty;
			}

			if (userType == UserTypeEnum.Individual)
			{
				LastIndividualLogin = login;
			}
			else
			{
				throw new NotSupportedException($"Not supported user type: {userType}");
			}
		}

		/// <summary>
		/// Mirrors SaveLogin: an individual login comes from secure storage or its Preferences
		/// fallback, and other types throw.
		/// </summary>
		public string GetLogin(UserTypeEnum userType)
		{
			string login;
			if (userType == UserTypeEnum.Individual)
			{
				login = LastIndividualLogin;
			}
			else
			{
				throw new NotSupportedException(userType.ToString());
			}

			return login;
		}

		public IEnumerable<AutotekaRequestDto> AutotekaRequestHistory
		{
			get
			{
				// The whole history is one JSON array under the property name, and the setter
				// rewrites it entirely. A missing key or a stored JSON null both yield an empty
				// sequence.
				var resultArray = Preferences.Get(nameof(AutotekaRequestHistory), string.Empty);
				if (string.IsNullOrEmpty(resultArray))
				{
					return Enumerable.Empty<AutotekaRequestDto>();
				}

				var result = JsonSerializer.Deserialize<IEnumerable<AutotekaRequestDto>>(resultArray);
				return result ?? Enumerable.Empty<AutotekaRequestDto>();
			}
			set
			{
				var json = JsonSerializer.Serialize(value);
				Preferences.Set(nameof(AutotekaRequestHistory), json);
			}
		}

		/// <summary>
		/// Held only in memory, not persisted, and null until assigned.
		/// </summary>
		public Dictionary<string, InAppCommunicationModel> BlockedInAppCommunications { get; set; }

		public UserAuthorizationType? UserAuthorizationType
		{
			get
			{
				// Stored as the enum member's text. An empty value, or text that Enum.TryParse
				// cannot map, reads as null.
				var authType = Preferences.Get("UserAuthorizationType", null);
				return string.IsNullOrEmpty(authType) || !Enum.TryParse(authType, out UserAuthorizationType authResult)
					? null
					: authResult;
			}
			set => Preferences.Set("UserAuthorizationType", value?.ToString());
		}

		public bool IsPermissionsAccessRequested
		{
			get => Preferences.Get(IsAccessRequestKey, false);
			set => Preferences.Set(IsAccessRequestKey, value);
		}

		public string InstallationId
		{
			get
			{
				// Generated once on the first read and persisted, so it stays stable while the
				// Preferences entry exists. A blank stored value is replaced with a fresh GUID.
				var installationId = Preferences.Get(InstallationIdKey, null);
				if (!string.IsNullOrWhiteSpace(installationId))
				{
					return installationId;
				}

				installationId = Guid.NewGuid().ToString();
				Preferences.Set(InstallationIdKey, installationId);
				return installationId;
			}
		}

		public string DeviceId
		{
			get
			{
				// Lookup order is the backup service, then the platform helper, then
				// InstallationId. Whichever value is found is written back to the backup service,
				// so later reads return it directly.
				var deviceId = _backupService.Value.Get(DeviceIdKey, null);
				if (!string.IsNullOrWhiteSpace(deviceId))
				{
					return deviceId;
				}

				deviceId = _platformHelper.Value.GetDeviceId();
				if (string.IsNullOrEmpty(deviceId))
				{
					// An empty platform id falls back to the installation GUID, and reading it
					// creates that GUID if absent.
					deviceId = InstallationId;
				}

				_backupService.Value.Set(DeviceIdKey, deviceId);
				return deviceId;
			}
		}

		public string SavedCookie
		{
			get => Preferences.Get(SavedCookieKey, string.Empty);
			set => Preferences.Set(SavedCookieKey, value);
		}

		public bool IsDemoAccessRequested
		{
			get => Preferences.Get(IsDemoAccessRequestedKey, false);
			set => Preferences.Set(IsDemoAccessRequestedKey, value);
		}

		public bool IsMarketFirstOpen
		{
			// Defaults to true, so a fresh install reports a first open until this is set false.
			get => Preferences.Get(IsMarketFirstOpenKey, true);
			set => Preferences.Set(IsMarketFirstOpenKey, value);
		}

		public string OnboardingStep
		{
			get => Preferences.Get(OnboardingStepKey, string.Empty);
			set => Preferences.Set(OnboardingStepKey, value);
		}

		public string OnboardingStep2
		{
			get => Preferences.Get(OnboardingStep2Key, string.Empty);
			set => Preferences.Set(OnboardingStep2Key, value);
		}

		public string OnboardingStep3
		{
			get => Preferences.Get(OnboardingStep3Key, string.Empty);
			set => Preferences.Set(OnboardingStep3Key, value);
		}

		public bool IsFreeBusinessActivated
		{
			get => Preferences.Get(IsFreeBusinessActivatedKey, false);
			set => Preferences.Set(IsFreeBusinessActivatedKey, value);
		}

		public bool IsNeedWheelFortuneOpen
		{
			get => Preferences.Get(IsNeedWheelFortuneOpenKey, false);
			set => Preferences.Set(IsNeedWheelFortuneOpenKey, value);
		}

		public bool IsNeedPostponedWheelFortuneOpen
		{
			get => Preferences.Get(IsNeedPostponedWheelFortuneOpenKey, false);
			set => Preferences.Set(IsNeedPostponedWheelFortuneOpenKey, value);
		}


		public bool IsOnboarding
		{
			get => Preferences.Get(IsOnboardingKey, false);
			set => Preferences.Set(IsOnboardingKey, value);
		}
		
		public long ClickstreamEventCounter
		{
			// Persisted as a long starting at 0, so the count survives restarts.
			get => Preferences.Get(ClickstreamEventCounterKey, 0L);
			set => Preferences.Set(ClickstreamEventCounterKey, value);
		}

		public bool ShowGarageTipInCheckReport
		{
			// The garage tip flags default to true, so each tip shows until it is turned off.
			get => Preferences.Get(ShowGarageTipInCheckReportKey, true);
			set => Preferences.Set(ShowGarageTipInCheckReportKey, value);
		}

		public bool ShowGarageTipInAdvertDetail
		{
			get => Preferences.Get(ShowGarageTipInAdvertDetailKey, true);
			set => Preferences.Set(ShowGarageTipInAdvertDetailKey, value);
		}

		public bool ShowGarageTipInFavorites
		{
			get => Preferences.Get(ShowGarageTipInFavoritesKey, true);
			set => Preferences.Set(ShowGarageTipInFavoritesKey, value);
		}

		/// <summary>
		/// These two collections are not persisted. They start as empty lists on each new instance.
		/// </summary>
		public IEnumerable<InAppCommunicationModel> InAppCommunicationsData { get; set; } = new List<InAppCommunicationModel>();
		public IEnumerable<WidgetModel> WidgetsData { get; set; } = new List<WidgetModel>();
		public bool ShowGarageGoalBanner
		{
			get => Preferences.Get(ShowGarageGoalBannerKey, true);
			set => Preferences.Set(ShowGarageGoalBannerKey, value);
		}

		public bool ShowGarageAutotekaBanner
		{
			get => Preferences.Get(ShowGarageAutotekaBannerKey, false);
			set => Preferences.Set(ShowGarageAutotekaBannerKey, value);
		}

		/// <summary>
		/// Not persisted, along with UpdateGarageAfterAdding, so both reset with the instance.
		/// </summary>
		public int? GarageServiceLocationStoryId { get; set; }

		public bool UpdateGarageAfterAdding { get; set; }

		public bool BigCarAdverts
		{
			get => Preferences.Get(BigCarAdvertsKey, false);
			set => Preferences.Set(BigCarAdvertsKey, value);
		}

		public void SetStoryIdKey(string key)
		{
			// Writes the key as its own value, so the entry acts as a marker that
			// PreferencesContainsKey can later detect.
			Preferences.Set(key, key);
		}

		public bool PreferencesContainsKey(string key)
		{
			return Preferences.ContainsKey(key);
		}
		
		public DateTime? GaragePeriodStart
		{
			get
			{
				// Stored as a file time (100-ns ticks since 1601 UTC), with 0 meaning unset. The
				// setter writes 0 for null.
				var date = Preferences.Get(GaragePeriodStartKey, 0L);
				// FromFileTime returns local time, matching the local-to-UTC conversion that
				// ToFileTime does in the setter.
				return date == 0 ? null : DateTime.FromFileTime(date);
			}
			// ToFileTime throws for dates before 1601, so such a value cannot be stored.
			set => Preferences.Set(GaragePeriodStartKey, value?.ToFileTime() ?? 0);
		}

		public DateTime? GaragePeriodEnd
		{
			get
			{
				// Same file-time encoding and 0 sentinel as GaragePeriodStart.
				var date = Preferences.Get(GaragePeriodEndKey, 0L);
				return date == 0 ? null : DateTime.FromFileTime(date);
			}
			set => Preferences.Set(GaragePeriodEndKey, value?.ToFileTime() ?? 0);
		}

		public GetFirebaseSettingsDto FirebaseSettings
		{
			get
			{
				// Cached after the first read that finds stored JSON. Until then, each read checks
				// Preferences again.
				if (_firebaseSettings == null)
				{
					var firebaseSettingsJson = Preferences.Get(FirebaseSettingsKey, string.Empty);
					if (!string.IsNullOrEmpty(firebaseSettingsJson))
					{
						_firebaseSettings = JsonSerializer.Deserialize<GetFirebaseSettingsDto>(firebaseSettingsJson, Json.JsonSettings);
					}
				}
				// With nothing stored, a new default instance is returned on every call and not
				// cached, so changes to it are lost unless it is assigned back.
				return _firebaseSettings ?? new GetFirebaseSettingsDto();
			}
			set
			{
				_firebaseSettings = value;
				// Assigning replaces both the cache and the stored JSON.
				Preferences.Set(FirebaseSettingsKey, JsonSerializer.Serialize(value));
			}
		}
		
		#region Private

		/// <summary>
		/// Попытка сохранить параметр в secure-хранилище с фоллбэком на Preferences при неудаче.
		/// </summary>
		/// <returns>true - успешно сохранено в secure-хранилище</returns>
		private bool SetSecureWithPreferencesFallback(string key, string value)
		{
			// Secure storage is tried first. Only on a false result is the value written to
			// Preferences instead, and GetSecureWithPreferencesCheck later tries to move it back.
			var result = _secureStorageService.Value.Set(key, value, "secure");
			if (!result)//Фоллбэк
			{
				Preferences.Set(key, value);
			}

			return result;
		}

		/// <summary>
		/// Попытка прочитать параметр из secure-хранилища с переносом в него значения из Preferences, если оно там есть
		/// </summary>
		/// <param name="key">ключ из secure-хранилища</param>
		/// <param name="defaultValue">данные по умолчанию</param>
		/// <returns>данные из хранилища либо defaultValue, или пустая строка</returns>
		private string GetSecureWithPreferencesCheck(string key, string defaultValue)
		{
			// Migration step: a non-blank Preferences value wins over secure storage and is copied
			// there. The Preferences entry is removed only if the copy succeeds.
			if (Preferences.ContainsKey(key)) // если в preferences есть ключ - попробуем перезаписать из preferences
			{
				// For example, a token saved during a failed secure write is copied on the first
				// read, removed from Preferences and returned. Later reads then come from secure
				// storage.
				var result = Preferences.Get(key, defaultValue);
				// A blank Preferences value is ignored, and the secure value is read instead.
				if (!string.IsNullOrWhiteSpace(result))
				{
					// если не получилось - оставим в preferences, в следующий раз попробуем снова
					if(_secureStorageService.Value.Set(key, result, "secure"))
					{
						Preferences.Remove(key); 
					}
					return result;
				}
			}
			// A null result from secure storage becomes an empty string.
			return _secureStorageService.Value.Get(key, defaultValue, "secure") ?? string.Empty;
		}
		#endregion
	}
}
