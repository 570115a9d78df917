/*
 * Holds one feedback submission: an optional popup id, an optional rating and comment text.
 */
namespace Galralio.Core.Models.Dto.Mobile
{
    public class StoreFeedbackStubDto
    {
        public int? PopupId { get; set; }

        public int? Rate { get; set; }

        public string Comment { get; set; }
    }
}
