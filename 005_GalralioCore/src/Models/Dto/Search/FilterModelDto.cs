using System.Collections.Concurrent;
using System.Text.Json.Serialization;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.RestResponses.Search;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.Models.Dto.Search
{
    /// <summary>
    /// Saved search filter. Range pairs use null for an open bound, and the Autoteka criteria come
    /// from the base class.
    /// </summary>
    public class FilterModelDto : AutotekaFilterDto
    {
        /// <summary>
        /// Id доступен только если необходимо редактировать этот фильтр.
        /// Фильтр без Id подразумевает попапытку создания нового экземпляра.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Имя фильтра может быть null
        /// </summary>
        public string FilterName { get; set; }

        public string FilterDate { get; set; }

        public int? PriceMin { get; set; }
        public int? PriceMax { get; set; }

        public int? MileageMin { get; set; }
        public int? MileageMax { get; set; }

        public int? YearMin { get; set; }
        public int? YearMax { get; set; }

        public int? DiffMin { get; set; }
        public int? DiffMax { get; set; }

        public int? DiffPercentMin { get; set; }
        public int? DiffPercentMax { get; set; }

        public int? PhoneCountMax { get; set; }

        public int? OwnersCountMin { get; set; }
        public int? OwnersCountMax { get; set; }

        public int[] DriveList { get; set; }

        public int[] EngineList { get; set; }

        public double? VolumeMin { get; set; }
        public double? VolumeMax { get; set; }

        /// <summary>
        /// Состояние фильтра Обязательный параметр
        /// </summary>
        public int? State { get; set; }

        /// <summary>
        /// Типы продавцов
        /// </summary>
        public int[] SellerTypeList { get; set; }

        /// <summary>
        /// Параметр разница в цене с
        /// </summary>
        public int? ChangePriceFromType { get; set; }

        /// <summary>
        /// Параметр разница в цене
        /// </summary>
        public int[] ChangePriceTypeList { get; set; }

        public int? PowerMin { get; set; }
        public int? PowerMax { get; set; }

        /// <summary>
        /// Радиус от указанного города
        /// </summary>
        public int? Radius { get; set; }
        
        /// <summary>
        /// Указатель на положение руля auto.ru
        /// </summary>
        public int? IsRight { get; set; }

        /// <summary>
        /// Тип транспортного средства (легковые/коммерческие/мотоциклы)
        /// </summary>
        public int? TransportType { get; set; }

        public int? MinDays { get; set; }
        public int? MaxDays { get; set; }
        
        /// <summary>
        /// Per-channel alert switches for this filter: email, Telegram and push.
        /// </summary>
        public bool ForEmail { get; set; }
        
        public bool? OnlyDelay { get; set; }

        public bool ForTelegram { get; set; }
        public bool ForPush { get; set; }
        public bool IsEnabled { get; set; }

        public bool IsDisabledForCurrentTariff { get; set; }

        public bool IsCurrent { get; set; }
        public int UserId { get; set; }
        public int? ParentId { get; set; }
        public int? Restriction { get; set; }

        public string OwnerUserName { get; set; }

        /// <summary>
        /// Описывает число предложений, которое вернется в ответ на запрос с с данным фильтром
        /// </summary>
        public int? ActualCount { get; set; }
        /// <summary>
        /// Список источников объявлений (int указанных в объявлениях)
        /// </summary>
        public int[] SourceIdList { get; set; }
        
        //DORVIRA
        /// <summary>
        /// Список источников мест объявления (int указанных в объявлениях)
        /// </summary>
        public int[] DorviraRegionIdList { get; set; }
        /// <summary>
        /// Список источников мест объявления (int указанных в объявлениях)
        /// </summary>
        public int[] DorviraLocationIdList { get; set; }

        /// <summary>
        /// Типы КПП
        /// </summary>
        public int[] TransmissionList { get; set; }

        /// <summary>
        /// Типы кузова
        /// </summary>
        public int[] BodyTypeList { get; set; }

        /// <summary>
        /// Цвета кузова
        /// </summary>
        public int[] ColorList { get; set; }

        public int[] MarkIdList { get; set; }

        public int[] MarkTypeList { get; set; }

        public int[] ModelIdList { get; set; }
        
        public int[] GenerationIdList { get; set; }

        public int[] TagsList { get; set; }
        
        public bool IsDisabledByPromocode { get; set; }
        
        public string DelayRegionName { get; set; }
        
        public bool? IsBrandsExclude { get; set; }
        
        public string WarningNotify { get; set; }
        
        /// <summary>
        /// Serialised under the JSON name "NullDiff", not the property name. It defaults to true,
        /// so a new filter includes adverts without market data unless this is cleared.
        /// </summary>
        [JsonPropertyName("NullDiff")]
        public bool IsAdsWithoutMarket { get; set; } = true;
        
        /// <summary>
        /// Serialised under the JSON name "DiffPercent".
        /// </summary>
        [JsonPropertyName("DiffPercent")]
        public bool IsDiffPercent { get; set; }
    }
}
