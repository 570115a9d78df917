namespace Galralio.Core.Models.RestResponses.Account
{
    public class ResellerSchoolSettings
    {
        /// <summary>
        /// Признак что заявка на обучение отправлена
        /// </summary>
        public bool IsApplicationSent { get; set; }
    }
}
