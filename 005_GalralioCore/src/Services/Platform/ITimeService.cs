using System;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.Services.Platform
{
    /// <summary>
    /// UtcNow for network data, ServerUtcNow for server day boundaries, Now for local data.
    /// </summary>
    public interface ITimeService
    {
        /// <summary>
        /// Дата и время по utc
        ///
        /// Используется всегда, если есть возможность получения даты и времени по сети.
        /// </summary>
	    public DateTimeOffset UtcNow { get; }
	    
        /// <summary>
        /// Дата по utc, установленная на сервере
        ///
        /// Используется в редких случаях, когда с сервера нужно получить что-то день к дню, которое у нас локально даст расхождение.
        /// </summary>
	    public DateTimeOffset ServerUtcNow { get; }
	    
        /// <summary>
        /// Дата и время с учетом часового пояса.
        ///
        /// Несмотря на то, что тип DateTimeOffset, Now будет принимать такое значение, как будто бы по Kind == DateTimeKind.Local
        ///
        /// Учитывается временная зона телефона, если возможности сервера установить часовой пояс нет, и часовой
        /// пояс телефона, если получилось выставить такой на сервере.
        ///
        /// Используется, если получение данных осуществляется не по сети, а локально.
        /// </summary>
        public DateTimeOffset Now { get; }

        /// <summary>
        /// Reloads timing state from settings; call it after the settings change.
        /// </summary>
        void Update(ISettingsService settingsService);

        /// <summary>
        /// Stores the user's timezone difference, which Now and ToLocalTime depend on.
        /// </summary>
        void SetUserTimezoneDiff(int userTimezoneDiff);

        /// <summary>
        /// Для правильного прогрузки таймера на шторке необходим корректный .Kind
        /// </summary>
        DateTimeOffset ToLocalTime(DateTimeOffset serverTimestamp);

        /// <summary>
        /// Сравниваем таймаут с серверным временем
        /// </summary>
        bool CheckTimeIsOverOnServer(DateTimeOffset? dateTimeOffset);
        
        /// <summary>
        /// The nullable overload may return null and also takes the profile; the offset overload
        /// always returns a TimeSpan.
        /// </summary>
        TimeSpan? GetLeftover(DateTime? clientLocalTimeFromServer, MyProfileDto myProfileDto);
        TimeSpan GetLeftover(DateTimeOffset clientLocalTimeFromServer);
    }
}
