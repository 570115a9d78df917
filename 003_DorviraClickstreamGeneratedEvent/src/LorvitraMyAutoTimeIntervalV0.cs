/*
 * Builds a clickstream event from the base arguments 1614, 10178 and 0 holding the range bounds as
 * two optional strings.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Изменение текущего временного диапазона расходов/доходов
    ///</summary>
    public class LorvitraMyAutoTimeIntervalV0 : BaseClickstreamEvent
    {
        public LorvitraMyAutoTimeIntervalV0(System.String datefrom = null, System.String dateto = null): base(1614, 10178, 0)
        {
            // The keys are "datefrom" and "dateto", written without underscores, and the date
            // format is left to the caller.
            this["datefrom"] = datefrom;
            this["dateto"] = dateto;
        }

        /// <summary>
        /// Declares no required keys.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
