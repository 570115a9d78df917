namespace Galralio.Core.Resources
{
    /// <summary>
    /// Fixed Russian texts for the auction screens. They are const, so the values are compiled into
    /// every assembly that uses them; a change takes effect only after those assemblies are
    /// rebuilt.
    /// </summary>
    public static class AuctionResourceStrings
    {
        /// <summary>
        /// Заголовок страницы про онлайн-торги
        /// </summary>
        public const string AuctionTitle = "Авито Аукцион";

        /// <summary>
        /// Текст, показываемый во время загрузки страницы
        /// </summary>
        public const string PageLoading = "Идет загрузка страницы, пожалуйста, подождите";

        /// <summary>
        /// Название кнопки для скрытия текста или списков
        /// </summary>
        public const string Hide = "Скрыть";

        /// <summary>
        /// Название кнопки для показа всего списка
        /// </summary>
        public const string ShowAll = "Показать все";

        /// <summary>
        /// Название страницы со списком дополнительных характеристик
        /// </summary>
        public const string Characteristics = "Характеристики";

        /// <summary>
        /// Заголовок секции с комментарием продавца
        /// </summary>
        public const string SellerComment = "Комментарий продавца";

        /// <summary>
        /// Заголовок страницы со списком похожих объявлений
        /// </summary>
        public const string SimilarAds = "Похожие объявления";

        /// <summary>
        /// Заголовок страницы с историей цен
        /// </summary>
        public const string PriceHistory = "История цены";

        /// <summary>
        /// Заголовок страницы с дубликатами объявления
        /// </summary>
        public const string Duplicates = "Дубликаты";

        /// <summary>
        /// Заголовок страницы со списком тегов объявления
        /// </summary>
        public const string AdTags = "Теги доски объявления";

        /// <summary>
        /// Название кнопки для раскрытия длинного текста
        /// </summary>
        public const string ReadMore = "Читать дальше";

        /// <summary>
        /// Заголовок страницы инструкций по ставкам
        /// </summary>
        public const string WhatAboutBidsTitle = "Свяжитесь с\u00A0вашим менеджером";

        /// <summary>
        /// Описание страницы инструкций по ставкам
        /// </summary>
        public const string WhatAboutBidsDescription = "Он подскажет,\u00A0как идёт аукцион. А ещё пришлёт контакты продавца, если ваша ставка выиграет.";
    }
}
