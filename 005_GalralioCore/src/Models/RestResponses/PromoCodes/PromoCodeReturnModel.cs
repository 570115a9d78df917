/*
 * Holds one flag, ButtonClick, which is false unless set.
 */
namespace Galralio.Core.Models.RestResponses.PromoCodes
{
    public class PromoCodeReturnModel
    {
        public bool ButtonClick { get; set; }
    }
}
