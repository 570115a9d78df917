/*
 * Holds the authorization type returned by a login check, plus two integer settings this code
 * leaves uninterpreted.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models.Dto.Account
{
    public class CheckLoginDto
    {
        /// <summary>
        /// Тип авторизации.
        /// </summary>
        public UserAuthorizationType AuthorizationType { get; set; }

        public int SwitchToOutCall { get; set; }

        public int ShowHelpPopup { get; set; }
    }
}
