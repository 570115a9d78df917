using System.Threading.Tasks;

namespace Galralio.Core.Services.Account
{
    /// <summary>
    /// Refreshes the locally stored user data.
    /// </summary>
    public interface IAccountUpdatesService
    {
        /// <summary>
        /// Обновить данные пользователя в базе
        /// </summary>
        Task UpdateDataAsync();
    }
}
