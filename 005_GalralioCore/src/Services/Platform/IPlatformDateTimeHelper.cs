/*
 * Platform date and time pickers that use Acr.UserDialogs result types. Each takes a config and an
 * optional nullable cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;

namespace Galralio.Core.Services.Platform
{
    public interface IPlatformDateTimeHelper
    {
        Task<DatePromptResult> DatePromptAsync(DatePromptConfigNew config, CancellationToken? cancelToken = null);

        Task<TimePromptResult> TimePromptAsync(TimePromptConfigNew config, CancellationToken? cancelToken = null);
    }
}
