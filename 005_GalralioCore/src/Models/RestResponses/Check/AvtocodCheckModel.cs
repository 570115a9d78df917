/*
 * Wraps the last check as a CheckCommonModel preview.
 */
namespace Galralio.Core.Models.RestResponses.Check
{
    public class AvtocodCheckModel
    {
        public CheckCommonModel LastCheck { get; set; }
    }
}
