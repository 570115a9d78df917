using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.PostponedPublication;
using Galralio.Core.Models.RestResponses.Favorite;

namespace Galralio.Core.Models.RestResponses.Advert
{
    /// <summary>
    /// Shared ad details; CarDetailResponse adds the check, history and market data on top.
    /// </summary>
    public class CarBaseDetailResponse
    {
        /// <summary>
        /// Наименование(например из Farpost)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Марка
        /// </summary>
        public string Mark { get; set; }

        /// <summary>
        /// Модель
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Год
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// Пробег
        /// </summary>
        public int Mileage { get; set; }

        /// <summary>
        /// Цена (DEPRICATED)
        /// </summary>
        public int? Price { get; set; }

        /// <summary>
        /// Предыдущая цена 
        /// </summary>
        public int? PreviousPrice { get; set; }

        /// <summary>
        /// Цена оценки
        /// </summary>
        public int? ImvPrice { get; set; }

        /// <summary>
        /// Минимальная граница ценового диапазона (для пакета Подробнее)
        /// </summary>
        public int? ImvMinPrice { get; set; }

        /// <summary>
        /// Максимальная граница ценового диапазона (для пакета Подробнее)
        /// </summary>
        public int? ImvMaxPrice { get; set; }

        /// <summary>
        /// Поколение
        /// </summary>
        public string Generation { get; set; }

        /// <summary>
        /// Модификация
        /// </summary>
        public string Modification { get; set; }

        /// <summary>
        /// Тип кузова
        /// </summary>
        public string BodyTypeName { get; set; }

        /// <summary>
        /// Сломан of false
        /// </summary>
        public bool IsBroked { get; set; }

        /// <summary>
        /// Количество владельцев (если неизвестно null или empty)
        /// </summary>
        public string OwnersCount { get; set; }

        /// <summary>
        /// Пту/Птс
        /// </summary>
        public string Pts { get; set; }

        /// <summary>
        /// Название двигателя((1.2 бенз))
        /// </summary>
        public string EngineName { get; set; }

        /// <summary>
        /// Объем
        /// </summary>
        public decimal? Volume { get; set; }

        /// <summary>
        /// Привод
        /// </summary>
        public string DriveName { get; set; }

        /// <summary>
        /// Правосторонний
        /// </summary>
        public bool IsRight { get; set; }

        /// <summary>
        /// Тип коробки передач
        /// </summary>
        public int? Transmission { get; set; }

        /// <summary>
        /// Readable name that matches the numeric Transmission code.
        /// </summary>
        public string TransmissionName { get; set; }

        /// <summary>
        /// Цвет 
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Урл первой картинки из списка Images, null - если такого нет
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// Which valuation range applies; compare it with the Type of each entry in PriceRanges.
        /// </summary>
        public ImvPriceTypes? PriceType { get; set; }

        /// <summary>
        /// One range per valuation type; Min or Max may be null when that bound is unknown.
        /// </summary>
        public ImvPriceRangeResponse[] PriceRanges { get; set; }

        /// <summary>
        /// Город (DEPRICATED !!!)
        /// </summary>
        public string Settlement { get; set; }

        /// <summary>
        /// Адрес
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Метро
        /// </summary>
        public string Metro { get; set; }

        /// <summary>
        /// Тип продавца
        /// 0 - undefined
        /// 1 - Частное лицо/физ.лицо
        /// 2 - Без Посредников/Менеджера/без агентства
        /// 3 - Официальный Дилер/Официальные Дилеры/дилер
        /// 4 - А Другие Продавцы/ЮЛ Коммерческие
        /// </summary>
        public byte? SellerType { get; set; }

        /// <summary>
        /// Проверка на наличие ссылки на продавца(нет дилера)
        /// </summary>
        public bool? HasSellerProfileUrl { get; set; }

        /// <summary>
        /// Теги MVP3
        /// </summary>
        public int[] Tags { get; set; }

        /// <summary>
        /// Инфо об отложенной публикации
        /// </summary>
        public CarDelayModelDto DelayInfo { get; set; }

        /// <summary>
        /// Инфо об избранном  
        /// </summary>
        public AdvertFavoriteModel Favorite { get; set; }

        /// <summary>
        /// External ad source as a raw int; null when unknown.
        /// </summary>
        public int? ExternSource { get; set; }

        /// <summary>
        /// Set when the source ad page is gone (not found).
        /// </summary>
        public bool? Is404 { get; set; }

        /// <summary>
        /// Difference value as an int; null when there is none.
        /// </summary>
        public int? Diff { get; set; }

        public bool? IsInGarage { get; set; }
    }
}
