/*
 * Holds the code, service phone, token, interval and QR value returned when a verification code is
 * generated. Its strings start empty rather than null.
 */
namespace Galralio.Core.Models.RestResponses.Account
{
    /// <summary>
    /// Модель ответа при генерации кода для регистрации
    /// </summary>
    public class GenerateVerificationPhoneResponse
    {
        public string Code { get; set; } = string.Empty;

        public string ServicePhone { get; set; } = string.Empty;

        public string Token { get; set; } = string.Empty;
        
        public int IntervalSec { get; set; }
        public string Qr { get; set; } = string.Empty;
    }
}
