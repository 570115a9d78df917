using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Account;

namespace Galralio.Core.Services.Authorization
{
    /// <summary>
    /// Sign-in, session checks and SMS or call login state for the current user.
    /// </summary>
    public interface IAuthorizationService
    {
        #region Аккаунт/авторизация/обновление данных пользователя

        /// <summary>
        /// Поток статуса авторизации
        /// </summary>
        public IObservable<bool> AuthorisedUserObservable { get; }

        /// <summary>
        /// Поток пользователя с сервера
        /// </summary>
        IObservable<UserInfoModelDto> UserInfoObservable { get; }

        /// <summary>
        /// Поток данных по времени для обновления данных пользователя Userinfo
        /// </summary>
        IObservable<UserInfoModelDto> UserInfoPeriodicObservable { get; }

        /// <summary>
        /// Секунд для отправки звонка
        /// </summary>
        public int? SwitchToOutCallLimit { get; set; }

        /// <summary>
        /// Сколько раз входили по звонку (обратный набор) на экране V1_Login
        /// </summary>
        public int SwitchToOutCallCount { get; set; }

        /// <summary>
        /// Был ли второй запрос отправки смс для показа поля статуса отправки повторного смс или звонка
        /// </summary>
        public bool SecondAttemptToEnterSms { get; set; }

        /// <summary>
        /// Сколько раз показывали помощь по авторизации
        /// </summary>
        public int ShowHelpPopup { get; set; }

        /// <summary>
        /// Выполнить вход в WebClient используя <paramref name="login"/> и <paramref name="password"/>.
        /// </summary>
        /// <param name="login">Логин пользователя.</param>
        /// <param name="password">Пароль пользователя.</param>
        /// <param name="errorAction">Действие в случае ошибки.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        Task<bool> LoginAsync(string login, string password, Action<int, string> errorAction, CancellationToken cancellationToken = default);


        /// <summary>
        /// Проверяет актуальность авторизации, если <see cref="CommonData.UserInfo"/> устарела - запрашивает ее с сервера
        /// </summary>
        /// <returns>True - если авторизация актуальна или удалось получить обновлённую, False -
        /// недействительна, Null - не удалось проверить.</returns>
        Task<(bool? result, UserInfoModelDto)> CheckAuthAndGetUserAsync();

        /// <summary>
        /// Проверяет актуальность авторизации
        /// </summary>
        /// <returns>True - если авторизация актуальна или удалось получить обновлённую, False - иначе.</returns>
        Task<bool> CheckAuthAsync();

        /// <summary>
        /// Проверяет ожидаются ли сейчас данные по пользователю и обновляет обновляет токен аутентификации
        /// </summary>
        Task CheckAuthIfUserInfoUpdateAwaitedOrUpdateAuthTokenAsync();

        /// <summary>
        /// Выход с учетной записи
        /// </summary>
        /// <param name="needCloseSession"> Нужно ли закрывать сессию, когда при логауте изменяем только Token</param>
        Task LogoutAsync(bool needCloseSession = true);

        /// <summary>
        /// Обновить токен
        /// </summary>
        void UpdateAccessToken();

        /// <summary>
        /// Первый СМС был неудачным
        /// </summary>
        public bool SmsFirstLimitExceeded();
        /// <summary>
        /// Второй СМС был неудачным
        /// </summary>
        public bool SmsSecondLimitExceeded();

        #endregion
    }
}
