using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestResponses.Account
{
    /// <summary>
    /// Модель ответа при подтверждении телефона для регистрации
    /// </summary>
    public class CommitVerificationPhoneResponse
    {
        /// <summary>
        /// Set to empty by default, so it is never null unless JSON explicitly sends null.
        /// </summary>
        public string JwtToken { get; set; } = string.Empty;
    }
}
