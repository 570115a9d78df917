namespace Galralio.Core.Models.RestResponses.Account
{
    public class SupportChatInfoModel
    {
        /// <summary>
        /// Кол-во непрочитанных чатов
        /// </summary>
        public int? UnreadMessage { get; set; }
    }
}
