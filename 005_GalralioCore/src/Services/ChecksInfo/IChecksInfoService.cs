using System;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Account;

namespace Galralio.Core.Services.ChecksInfo
{
    /// <summary>
    /// Holds the user's balance of report checks and publishes changes.
    /// </summary>
    public interface IChecksInfoService
    {
        /// <summary>
        /// Поток данных всех проверок
        /// </summary>
        public IObservable<ChecksBalanceInfoDto> InfoObservable { get; }

        /// <summary>
        /// Данные по доступным проверкам
        /// </summary>
        public ChecksBalanceInfoDto? Info { get; }
        
        /// <summary>
        /// Обновление данные
        /// </summary>
        Task<ChecksBalanceInfoDto?> UpdateAsync();
        
        /// <summary>
        /// Обновление данные
        /// </summary>
        void Update();
    }
}
