namespace Galralio.Core.Models.RestRequests.Search
{
    public class AdvertUserCallResponse
    {
        public string Phone { get; set; }

        /// <summary>
        /// Первичный ключ в таблице advert_user_call для отслеживания статистики продавца,
        /// не выключать из контракта обязательного поля Фронту нужно передавать Id объявления
        /// </summary>
        public int? AdvertUserCallId { get; set; }
    }
}
