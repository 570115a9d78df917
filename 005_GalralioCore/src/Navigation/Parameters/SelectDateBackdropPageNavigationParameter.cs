/*
 * Settable nullable minimum, maximum and current dates; each stays null until assigned, and no
 * ordering between them is enforced here.
 */
using System;

namespace Galralio.Core.Navigation.Parameters
{
    public class SelectDateBackdropPageNavigationParameter : INavigationParameter
    {
        public DateTime? MinDate { get; set; }

        public DateTime? MaxDate { get; set; }

        public DateTime? Date { get; set; }
    }
}
