using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;

namespace Galralio.Core.Extensions
{
    public static class AsyncRelayCommandExtensions
    {
        /// <summary>
        /// Runs a command that takes no parameter (ExecuteAsync with a null parameter).
        /// </summary>
        public static Task ExecuteAsync(this IAsyncRelayCommand command) => command.ExecuteAsync(null);
    }
}
