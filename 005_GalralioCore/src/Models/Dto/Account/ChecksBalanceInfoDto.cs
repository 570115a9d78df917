using Galralio.Core.Enums;

namespace Galralio.Core.Models.Dto.Account
{
    /// <summary>
    /// Данные о балансе и возможности проверок.
    /// </summary>
    /// <remarks>
    /// Устанавливается клиентом.
    /// </remarks>
    public struct ChecksBalanceInfoDto
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public ChecksBalanceInfoDto(
            decimal? balance,
            int liteChecksCount,
            int fullChecksCount,
            int liteCheckPrice,
            int fullCheckPrice,
            bool unlimitedLiteChecks,
            bool enableAutotekaFull,
            ChecksType[] aggregateHistory) : this()
        {
            // A null balance becomes zero but HasBalance stays false, so callers can tell "no
            // balance" apart from a real zero balance.
            Balance = balance.GetValueOrDefault();
            HasBalance = balance.HasValue;
            ShowBalance = HasBalance;

            LiteChecksCount = liteChecksCount;
            HasLiteChecks = liteChecksCount > 0;

            FullChecksCount = fullChecksCount;
            HasFullChecks = FullChecksCount > 0;

            LiteCheckPrice = liteCheckPrice;
            FullCheckPrice = fullCheckPrice;

            EnableAutotekaFull = enableAutotekaFull;
            AggregateHistory = aggregateHistory;
            // Lite checks count as available when the balance covers one paid check or a free
            // check remains. For example, balance 50 with price 100 and 0 free checks gives false,
            // while 1 free check gives true. A zero price makes this always true.
            HasAvailableLiteChecks = Balance >= LiteCheckPrice || LiteChecksCount > 0;
            // Same rule as for lite checks, using the full-check price and free count.
            HasAvailableFullChecks = Balance >= FullCheckPrice || FullChecksCount > 0;
            LiteChecksIsInfinity = unlimitedLiteChecks;
        }

        /// <summary>
        /// Типы чеков за все время.
        /// </summary>
        public ChecksType[] AggregateHistory { get; }

        /// <summary>
        /// Баланс.
        /// </summary>
        public decimal Balance { get; }

        /// <summary>
        /// Есть баланс.
        /// </summary>
        public bool HasBalance { get; }

        /// <summary>
        /// Показывать баланс.
        /// </summary>
        public bool ShowBalance { get; }

        /// <summary>
        /// Кол-во бесплатных лайт чеков.
        /// </summary>
        public int LiteChecksCount { get; }

        /// <summary>
        /// Есть бесплатные лайт чеки.
        /// </summary>
        /// <remarks>Устанавливается в конструкторе из свойства ChecksCount.</remarks>
        public bool HasLiteChecks { get; }

        /// <summary>
        /// Доступны лайт чеки.
        /// </summary>
        /// <remarks>Устанавливается в конструкторе из свойств ChecksCount-Balance.</remarks>
        public bool HasAvailableLiteChecks { get; }

        /// <summary>
        /// Кол-во бесплатных полных чеков.
        /// </summary>
        public int FullChecksCount { get; }

        /// <summary>
        /// Есть бесплатные полные чеки.
        /// </summary>
        /// <remarks>Устанавливается в конструкторе из свойства FullChecksCount.</remarks>
        public bool HasFullChecks { get; }

        /// <summary>
        /// Полные чеки.
        /// </summary>
        /// <remarks>Устанавливается в конструкторе из свойств FullChecksCount-Balance.</remarks>
        public bool HasAvailableFullChecks { get; }

        /// <summary>
        /// Цена лайт чека.
        /// </summary>
        public int LiteCheckPrice { get; }

        /// <summary>
        /// Цена полного чека.
        /// </summary>
        public int FullCheckPrice { get; }

        /// <summary>
        /// Можно заказывать полные чеки.
        /// </summary>
        public bool EnableAutotekaFull { get; private set; }

        /// <summary>
        /// Безлимитные лайт чеки.
        /// </summary>
        public bool LiteChecksIsInfinity { get; set; }

        /// <summary>
        /// Изменяет флаг разблокировки полных проверок.
        /// </summary>
        /// <param name="enableAutoteka">Доступна ли покупка полного чека.</param>
        /// <returns>Копию текущей структуры с измененным значением.</returns>
        public ChecksBalanceInfoDto UpdEnableAutotekaFull(bool enableAutoteka)
        {
            // The struct is copied, so the original value stays unchanged and the caller must use
            // the returned copy.
            var result = this;

            // The flag can only be switched off here, never on: a false stored value stays false
            // whatever argument is passed.
            result.EnableAutotekaFull = enableAutoteka && EnableAutotekaFull;

            return result;
        }

        /// <summary>
        /// <see cref="object.ToString"/>.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(Balance)}: {Balance}; {nameof(LiteChecksCount)}: {LiteChecksCount};" +
                   $"{nameof(FullChecksCount)}: {FullChecksCount}; {nameof(LiteCheckPrice)}: {LiteCheckPrice};" +
                   $"{nameof(FullCheckPrice)}: {FullCheckPrice}; {nameof(EnableAutotekaFull)}: {EnableAutotekaFull};";
        }
    }
}
