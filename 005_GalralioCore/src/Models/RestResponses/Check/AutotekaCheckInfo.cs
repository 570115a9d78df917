/*
 * Groups a check's type, counters, price, new-check flag and nested preview for one response.
 */
namespace Galralio.Core.Models.RestResponses.Check
{
    public sealed class AutotekaCheckInfo
    {
        public int Type { get; set; }
        public int FreeCheckCount { get; set; }
        public int CheckCount { get; set; }
        public int Price { get; set; }

        public bool IsNewCheck { get; set; }
        public AutotekaPreviewInfo Preview { get; set; }
        /// <summary>
        /// Nullable, unlike the other counters in this class.
        /// </summary>
        public int? CheckId { get; set; }
    }
}
