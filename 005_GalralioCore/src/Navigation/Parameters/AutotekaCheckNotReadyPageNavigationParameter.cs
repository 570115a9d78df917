/*
 * Immutable navigation parameter carrying an optional report id and whether navigation started
 * from pre-check.
 */
using Galralio.Core.Models.Dto.Check;

namespace Galralio.Core.Navigation.Parameters;

public class AutotekaCheckNotReadyPageNavigationParameter : INavigationParameter
{
    public AutotekaCheckNotReadyPageNavigationParameter(int? reportId, bool fromPreCheck)
    {
        ReportId = reportId;
        FromPreCheck = fromPreCheck;
    }

    /// <summary>
    /// Nullable, so the page can be opened without any report id.
    /// </summary>
    public int? ReportId { get; }
    public bool FromPreCheck { get; }
}
