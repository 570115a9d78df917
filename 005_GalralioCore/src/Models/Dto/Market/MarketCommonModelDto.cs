using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.Models.Dto.Market
{
    /// <summary>
    /// Результат запроса на получение рыночных данных
    /// </summary>
    public class MarketCommonModelDto
    {
        /// <summary>
        /// Общее количество обнаруженных на рынке к данный моент времени предложений
        /// </summary>
        public int TotalCars { get; set; }

        /// <summary>
        /// список рыночных объвлений
        /// </summary>
        public CarModelDto[] Adverts { get; set; }

        /// <summary>
        /// Сообщение об ошибке запроса
        /// </summary>
        public string ErrorMessage { get; set; }
        
        /// <summary>
        /// Минимальный пробег для данного фильтра
        /// </summary>
        public int MinMileage { get; set; }
        
        /// <summary>
        /// Минимальная цена для данного фильтра
        /// </summary>
        public int MinPrice { get; set; }

        /// <summary>
        /// Максимальный пробег для данного фильтра
        /// </summary>
        public int MaxMileage { get; set; }
        
        /// <summary>
        /// Максимальная цена для данного фильтра
        /// </summary>
        public int MaxPrice { get; set; }

        /// <summary>
        /// Колличество проданных объявлений
        /// </summary>
        public int? SoldCount { get; set; }

        /// <summary>
        /// Средняя цена проданных объявлений
        /// </summary>
        public int? AvgPrice { get; set; }

        /// <summary>
        /// Среднее время продажи объявления в днях
        /// </summary>
        public int? AvgSoldDays { get; set; }
        
        /// <summary>
        /// Ликвидность в процентах в пересчёте на 30 дней
        /// </summary>
        public int? Liquidity { get; set; }

        /// <summary>
        /// Средний пробег на данную выборку
        /// </summary>
        public int? AvgMileage { get; set; }
        
        /// <summary>
        /// Количество опубликованных на сервере проданных объявлений
        /// </summary>
        public int? PublishedSoldCount { get; set; }

        /// <summary>
        /// Количество опубликованных на сервере объявлений
        /// </summary>
        public int? PublishedCount { get; set; }

        /// <summary>
        /// Шаг цен
        /// </summary>
        public int? PriceStep { get; set; }

        /// <summary>
        /// Шаг пробега
        /// </summary>
        public int? MileageStep { get; set; }
        
        /// <summary>
        /// Пустая выборка с сервера рынка
        /// </summary>
        public bool NoMarket { get; set; }
        
        /// <summary>
        /// Маркер, что выборка персий за 3 месяца
        /// </summary>
        public bool OnlyDemoMarket { get; set; }
    }
}
