/*
 * A history list entry: it is a report description that also carries the history record it came
 * from, and it hands the select callback to the base.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Check;

namespace Galralio.Core.ViewModels.Checks
{
    public class AutotekaCheckHistoryItemVm : AutotekaReportDescription
    {
        public AutotekaCheckHistoryItemVm(Func<AutotekaReportDescription, Task> selectAction) : base(selectAction)
        {
        }

        public AutotekaHistoryItemDto HistoryItemDto { get; set; }
    }
}
