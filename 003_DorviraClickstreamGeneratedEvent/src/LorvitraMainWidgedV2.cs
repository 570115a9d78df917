/*
 * Builds a clickstream event from the base arguments 1614, 7772 and 2 that carries one mandatory
 * "bid".
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Продвижение услуги LORVITRA виджета
    ///</summary>
    public class LorvitraMainWidgedV2 : BaseClickstreamEvent
    {
        public LorvitraMainWidgedV2(System.Int64 bid): base(1614, 7772, 2)
        {
            this["bid"] = bid;
        }

        protected override System.String[] GetRequiredKeys()
        {
            // Lists the same "bid" key that the constructor fills from a non-nullable long.
            return new System.String[]{
                "bid"
            };
        }
    }
}
