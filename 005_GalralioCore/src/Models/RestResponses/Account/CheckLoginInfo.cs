namespace Galralio.Core.Models.RestResponses.Account
{
    /// <summary>
    /// Tells the client how to confirm the login phone; both flags are ints, not bools.
    /// </summary>
    public class CheckLoginInfo
    {
        /// <summary>
        /// OutCall, FlashCall, PassCode, CheckTo
        /// </summary>
        public string ConfirmVia { get; set; }

        /// <summary>
        /// 0 - no, 1 - yes
        /// </summary>
        public int SwitchToOutCall { get; set; }

        /// <summary>
        /// 0 - no, 1 - yes
        /// </summary>
        public int ShowHelpPopup { get; set; }
    }
}
