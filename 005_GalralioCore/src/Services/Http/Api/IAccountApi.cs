using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestRequests.Account;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Account;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Работа с api аккаунта пользователя
    /// </summary>
    [ControllerPath("/Account")]
    public interface IAccountApi
    {
        /// <summary>
        /// Аутентификация пользователя
        /// </summary>
        /// <param name="data">Данные для аутентификации</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/Login")]
        Task<BaseResponse<string>> LoginAsync(
            [Body(BodySerializationMethod.Serialized)] LoginRequest data,
            CancellationToken ct);

        /// <summary>
        /// Получение идентификатора текущего аутентифицированного пользователя
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/CheckAuth")]
        Task<BaseResponse<UserInfoModel>> CheckAuthAsync(CancellationToken ct);

        /// <summary>
        /// Установка пароля пользователя
        /// </summary>
        /// <param name="data">Данные (пароль, логин)</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/CommitPassword")]
        Task<BaseResponse> CommitPasswordAsync(
            [Body(BodySerializationMethod.Serialized)] CommitPasswordRequest data,
            CancellationToken ct);

        /// <summary>
        /// Выход из текущего аккаунта пользователя
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Post("/LogOut")]
        Task<BaseResponse<object>> LogOutAsync(CancellationToken ct);

        /// <summary>
        /// Получение информации об обновлениях
        /// </summary>
        /// <param name="platform">Платформа</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetUpdates")]
        Task<UpdateModelResponse> GetUpdatesAsync(int platform = 1, CancellationToken ct = default);

        /// <summary>
        /// Получение настроек колонок таблицы
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetTableUserSettings")]
        Task<TableUserModel> GetTableUserSettingsAsync(CancellationToken ct);

        /// <summary>
        /// Сохранение настроек колонок таблицы
        /// </summary>
        /// <param name="body">Вид таблицы</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/SaveTableUserSettings")]
        Task<BaseResponse> SaveTableUserSettingsAsync([Body] TableUserModel body, CancellationToken ct);

        /// <summary>
        /// Установка настройки игнорирования дубликатов
        /// </summary>
        /// <param name="data">Значение параметра</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/SetIgnoreDublicates")]
        Task SetIgnoreDublicatesAsync([Body(BodySerializationMethod.Serialized)] BooleanRequest data, CancellationToken ct);

        /// <summary>
        /// Установка настройки показа только актуальных объявлений
        /// </summary>
        /// <param name="data">Значение параметра</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/SetOnlyActual")]
        Task SetOnlyActualAsync([Body(BodySerializationMethod.Serialized)] BooleanRequest data, CancellationToken ct);

        /// <summary>
        /// Включить или выключить игнорирование объявлений с разницей в 20%
        /// </summary>
        /// <param name="data">Значение параметра</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/SetDiffPercent")]
        Task<BaseResponse<object>> SetDiffPercentAsync([Body(BodySerializationMethod.Serialized)] BooleanRequest data, CancellationToken ct);

        /// <summary>
        /// Получение списка доступных пользователю тарифов
        /// </summary>
        /// <param name="isUpsale">Возврат предлагаемого тарифа</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/TariffsNew")]
        Task<NewTariffsResponse> GetTariffsNewAsync(bool? isUpsale, CancellationToken ct);

        /// <summary>
        /// Получение информации по тарифу
        /// </summary>
        /// <param name="id">Идентификатор тарифа</param>
        /// <param name="ct">Токен отмены</param>
        [Get("/TariffNew")]
        Task<NewTariffModel> GetTariffNewAsync(int? id, CancellationToken ct);

        /// <summary>
        /// Получение списка доступных пользователю пробных тарифов
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/DemoTariffs")]
        Task<NewTariffsResponse> GetDemoTariffsAsync(CancellationToken ct);

        /// <summary>
        /// Получение профиля пользователя
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetMyProfile")]
        Task<MyProfileDto> GetMyProfileAsync(CancellationToken ct);

        /// <summary>
        /// Получение статистических данных мобильной аналитики
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetMobileAnalyticsData")]
        Task<System.Collections.Generic.IDictionary<string, string>> GetAnalyticsData(CancellationToken ct);

        /// <summary>
        /// Проверка пароля на популярность
        /// </summary>
        /// <param name="data">Пароль</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/CheckPopularPassword")]
        Task<BaseResponse> CheckPopularPasswordAsync([Body(BodySerializationMethod.Serialized)] string data, CancellationToken ct);

        /// <summary>
        /// Takes no CancellationToken, so a sign-in screen cannot cancel this call once it starts.
        /// The login is sent as the serialized CheckLoginRequest body and the result comes back
        /// wrapped in BaseResponse&lt;CheckLoginInfo&gt;.
        /// </summary>
        [Post("/CheckLogin")]
        Task<BaseResponse<CheckLoginInfo>> CheckLoginAsync([Body(BodySerializationMethod.Serialized)] CheckLoginRequest data);

        /// <summary>
        /// Uses the same CodeRequest type as CommitVerificationCodeAsync, so changing that type
        /// changes both requests. Like CheckLoginAsync, it has no CancellationToken and cannot be
        /// cancelled.
        /// </summary>
        [Post("/GenerateVerificationCode")]
        Task<BaseResponse> GenerateVerificationCodeAsync([Body(BodySerializationMethod.Serialized)] CodeRequest data);

        /// <summary>
        /// Sends the code in the same CodeRequest shape as GenerateVerificationCodeAsync. Whether
        /// the code was accepted comes back in BaseResponse rather than as a thrown error, so
        /// callers must check the response.
        /// </summary>
        [Post("/CommitVerificationCode")]
        Task<BaseResponse> CommitVerificationCodeAsync([Body(BodySerializationMethod.Serialized)] CodeRequest data);

        /// <summary>
        /// Получение информации о проверкаx
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/ChecksInfo")]
        Task<ChecksBalanceInfoModel> ChecksInfoAsync(CancellationToken ct);

        /// <summary>
        /// POST with no body. The task has no result, so any response content is discarded. Success
        /// means only that the request completed without an error status, which Refit reports as an
        /// ApiException.
        /// </summary>
        [Post("/DeleteUser")]
        Task DeleteUserAsync(CancellationToken ct);

        /// <summary>
        /// Установка e-mail для аккаунта
        /// </summary>
        /// <param name="data">Новый email</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/SetProfileEmail")]
        Task SetProfileEmailAsync([Body] ValueRequest data, CancellationToken ct);

        /// <summary>
        /// Изменение согласия на получение рекламной и информативной рассылки
        /// </summary>
        /// <param name="boolValue">Значение согласия</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/SetPermissionForAdsOrInfoMailing")]
        Task SetPermissionForAdsOrInfoMailingAsync(bool boolValue, CancellationToken ct);

        /// <summary>
        /// Показывать изображения
        /// </summary>
        /// <param name="data">Значение параметра</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/SetShowImage")]
        Task SetShowImageAsync([Body(BodySerializationMethod.Serialized)] BooleanRequest data, CancellationToken ct);

        /// <summary>
        /// Активация пробного тарифа для пользователя
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Post("/ActivateTrialTariff")]
        Task ActivateTrialTariffAsync(CancellationToken ct);
        /// <summary>
        /// Получение статуса чата поддержки
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/GetSupportChatState")]
        Task<SupportChatInfoModel> GetSupportChatStateAsync(CancellationToken ct);

        /// <summary>
        /// Сброс статуса чата поддержки
        /// </summary>
        /// <param name="ct">Токен отмены</param>
        [Get("/ResetSupportChatState")]
        Task<BaseResponse> ResetSupportChatStateAsync(CancellationToken ct);

        /// <summary>
        /// Neither flag has a Body attribute, so Refit sends both as query parameters on the POST,
        /// not as JSON. A caller can pass null for a flag it does not mean to change.
        /// </summary>
        [Post("/SetAgreement")]
        Task SetAgreementAsync(bool? closeAgreement, bool? closeConfidential, CancellationToken ct);

        /// <summary>
        /// Покупка проверок
        /// </summary>
        /// <param name="buyCheckData">Данные покупки</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/BuyChecks")]
        Task<PaymentExternalResponse> BuyChecksAsync(
            BuyCheckData buyCheckData, CancellationToken ct);

        /// <summary>
        /// Изменение использования данных из ИМВ для пользователя
        /// </summary>
        /// <param name="boolValue">Значение</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/SetUseImv")]
        Task<BaseResponse> SetUseImvAsync(
            [Body(BodySerializationMethod.Serialized)] BooleanRequest boolValue, CancellationToken ct);

        /// <summary>
        /// Генерация КОДа верификации для пользователя
        /// </summary>
        /// <param name="request">Данные запроса</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/GenerateVerificationPhone")]
        Task<BaseResponse<GenerateVerificationPhoneResponse>> GenerateVerificationPhoneAsync(
            [Body(BodySerializationMethod.Serialized)] GenerateVerificationPhoneRequest request, CancellationToken ct);

        /// <summary>
        /// Верификация введенного КОДа для пользователя
        /// </summary>
        /// <param name="request">Данные запроса</param>
        /// <param name="ct">Токен отмены</param>
        [Post("/CommitVerificationPhone")]
        Task<BaseResponse<CommitVerificationPhoneResponse>> CommitVerificationPhoneAsync(
            [Body(BodySerializationMethod.Serialized)] CommitVerificationPhoneRequest request, CancellationToken ct);
    }

}
