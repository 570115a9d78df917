/*
 * Settings contract grouped into several parts: authorization data (token parts, login flag, user
 * info), host addresses and document links, cached server payloads such as in-app communications
 * and widgets, and many UI and onboarding flags. Most members are get/set properties. IsProdHost,
 * IsStageHost, InstallationId and DeviceId have no setter. A few methods give keyed access to
 * preferences, dates and per-user-type logins.
 */
using System;
using System.Collections.Generic;
using Galralio.Core.Enums;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Models.RestResponses.Mobile;
using Galralio.Core.Models.RestResponses.Widgets;

namespace Galralio.Core.Services.Settings
{
    public interface ISettingsService
    {
        #region Authorization

        /// <summary>
        /// The access token is kept together with its name, expiry, domain and path, which are the
        /// fields an HTTP cookie carries.
        /// </summary>
        string AccessToken { get; set; }
        
        string AccessTokenName { get; set; } 
        
        DateTime AccessTokenExpires { get; set; }
        
        string AccessTokenDomain { get; set; }
        
        string AccessTokenPath { get; set; }

        bool IsLoginBefore { get; set; }

        UserInfoModelDto UserInfo { get; set; }
        
        #endregion

        #region Others

        string BaseHost { get; set; }
        bool IsProdHost { get; }
        
        bool IsStageHost { get; }

        string AuctionBaseHost { get; set; }

        string ClickstreamHost { get; set; }

        string LastBuildWithCacheOfRegions { get; set; }

        string PrivacyPolicy { get; set; }

        string TermsOfUse { get; set; }

        bool IsDemoAccess { get; set; }
        
        IEnumerable<AutotekaRequestDto> AutotekaRequestHistory { get; set; }

        IEnumerable<InAppCommunicationModel> InAppCommunicationsData { get; set; }
        
        /// <summary>
        /// Unlike the enumerable caches around it, blocked communications are held in a dictionary
        /// keyed by string, so entries can be looked up or replaced by key.
        /// </summary>
        Dictionary<string, InAppCommunicationModel> BlockedInAppCommunications { get; set; }
        
        IEnumerable<WidgetModel> WidgetsData { get; set; }
        
        UserAuthorizationType? UserAuthorizationType { get; set; }

        /// <summary>
        /// Unlike the properties around it, the story id key is written through a method and has no
        /// getter here.
        /// </summary>
        void SetStoryIdKey(string key);
        #endregion
        
        bool IsPermissionsAccessRequested { get; set; }
        
        /// <summary>
        /// Уникальный идентификатор установки, может измениться при сбросе настроек
        /// </summary>
        string InstallationId { get; }
        
        /// <summary>
        /// Уникальный идентификатор устроства, строго постоянный после первого запуска, для одного устройства
        /// </summary>
        string DeviceId { get; }
        
        string SavedCookie { get; set; }
        
        bool IsDemoAccessRequested { get; set; }
        
        bool IsMarketFirstOpen { get; set; }

        bool IsFreeBusinessActivated { get; set; }
        
        bool IsNeedWheelFortuneOpen { get; set; }
        
        bool IsNeedPostponedWheelFortuneOpen { get; set; }
        
        string OnboardingStep { get; set; }
        
        string OnboardingStep2 { get; set; }
        
        string OnboardingStep3 { get; set; }
        
        bool IsOnboarding { get; set; }

        /// <summary>
        /// Keyed preference access. GetDateTime returns DateTime?, so a key with no stored date can
        /// yield null, and SetDateTime accepts null.
        /// </summary>
        bool PreferencesContainsKey(string key);
        DateTime? GetDateTime(string key);
        void SetDateTime(string key, DateTime? val);

        bool IsFreeTariff();

        /// <summary>
        /// Logins are stored per UserTypeEnum value, so each user type keeps its own login.
        /// </summary>
        void SaveLogin(UserTypeEnum userType, string login);
        string GetLogin(UserTypeEnum userType);

        long ClickstreamEventCounter { get; set; }

        bool ShowGarageTipInCheckReport { get; set; }
        bool ShowGarageTipInAdvertDetail { get; set; }
        bool ShowGarageTipInFavorites { get; set; }

        bool UpdateGarageAfterAdding { get; set; }

        bool ShowGarageGoalBanner { get; set; }

        bool ShowGarageAutotekaBanner { get; set; }

        int? GarageServiceLocationStoryId { get; set; }

        bool BigCarAdverts { get; set; }

        /// <summary>
        /// A nullable DateTimeOffset, so null can stand for no recorded request. The garage period
        /// bounds below use DateTime instead.
        /// </summary>
        DateTimeOffset? LastSmsRequestTime { get; set; }
        
        DateTime? GaragePeriodStart { get; set; }
        DateTime? GaragePeriodEnd { get; set; }

        /// <summary>
        /// Сеттинги Firebase для проверки discount timer active field
        /// </summary>
        GetFirebaseSettingsDto FirebaseSettings { get; set; }

    }
}
