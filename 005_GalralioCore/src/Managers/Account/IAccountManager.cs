/*
 * Declares the account operations of the client as asynchronous calls: login and logout,
 * authorization checks, phone code and verification steps, password commit, table and profile
 * settings, tariffs, check balance and purchase, support chat state and agreements. Results come
 * back as a bool, a nullable model or a response object, so callers have to check for false or
 * null. LoginAsync, CheckLoginAsync and CheckCodeAsync also take an Action<int, string>
 * errorAction beside their result.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Account;

namespace Galralio.Core.Managers.Account
{
    public interface IAccountManager
    {
        /// <summary>
        /// errorAction defaults to null, so it may be omitted. When supplied, it receives an int
        /// and a string.
        /// </summary>
        Task<bool> LoginAsync(string login, string password, CancellationToken cancellationToken = default, System.Action<int, string> errorAction = null);

        /// <summary>
        /// IsSuccess is a nullable bool, so callers must tell apart true, false and null, with
        /// UserInfo returned alongside it in the tuple.
        /// </summary>
        Task<(bool? IsSuccess, UserInfoModelDto UserInfo)> CheckAuthAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes the password twice, as password and passwordRepeat, together with the phone and
        /// the code.
        /// </summary>
        Task<bool> CommitPasswordAsync(string phone, string code, string password, string passwordRepeat, CancellationToken cancellationToken = default);

        Task<bool> LogOutAsync(CancellationToken cancellationToken = default);

        Task<UpdateModelResponse> GetUpdatesAsync(CancellationToken cancellationToken = default);

        Task<TableUserModelDto?> GetTableUserSettingsAsync(CancellationToken cancellationToken = default);

        Task<bool> SaveTableUserSettingsAsync(TableUserModelDto body, CancellationToken cancellationToken = default);

        /// <summary>
        /// SetIgnoreDuplicatesAsync, SetOnlyActualAsync and SetDiffPercentAsync each send a single
        /// bool and return a bool result.
        /// </summary>
        Task<bool> SetIgnoreDuplicatesAsync(bool value, CancellationToken cancellationToken = default);

        Task<bool> SetOnlyActualAsync(bool value, CancellationToken cancellationToken = default);

        Task<bool> SetDiffPercentAsync(bool value, CancellationToken cancellationToken = default);

        /// <summary>
        /// isUpsale is a nullable bool that defaults to false, so omitting it is not the same as
        /// passing null.
        /// </summary>
        Task<NewTariffsResponse?> GetNewTariffsAsync(bool? isUpsale = false, CancellationToken cancellationToken = default);

        Task<NewTariffModel?> GetNewTariffAsync(int? id, CancellationToken cancellationToken = default);

        Task<NewTariffsResponse?> GetDemoTariffsAsync(CancellationToken cancellationToken = default);

        Task<MyProfileDto?> GetMyProfileAsync(CancellationToken cancellationToken = default);

        Task<bool> CheckPopularPasswordAsync(string data, CancellationToken cancellationToken = default);

        /// <summary>
        /// Unlike in LoginAsync, errorAction here has no default and comes before the token, so
        /// every call must supply it, even as null.
        /// </summary>
        Task<CheckLoginDto> CheckLoginAsync(string phone, UserAuthorizationActionType action, string deviceId, System.Action<int, string> errorAction, CancellationToken cancellationToken = default);

        Task<bool> GenerateCodeAsync(string phone, UserAuthorizationType authorizationType, UserAuthorizationActionType action, CancellationToken cancellationToken = default);

        /// <summary>
        /// Follows the same parameter order as CheckLoginAsync: errorAction is required and
        /// precedes the optional token.
        /// </summary>
        Task<bool> CheckCodeAsync(string phone, string code,
            UserAuthorizationType authorizationType, UserAuthorizationActionType userAuthorizationAction, System.Action<int, string> errorAction, CancellationToken cancellationToken = default);

        Task<ChecksBalanceInfoDto?> ChecksInfoAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// DeleteUserAsync is the only member without a CancellationToken parameter and returns a
        /// bare Task, so a caller can neither cancel it nor read a result from it.
        /// </summary>
        Task DeleteUserAsync();

        Task<bool> SetShowImageAsync(bool value, CancellationToken cancellationToken = default);

        Task<bool> ActivateTrialTariffAsync(CancellationToken cancellationToken = default);

        Task<SupportChatInfoModel?> GetSupportChatStateAsync(CancellationToken cancellationToken = default);

        Task<BaseResponse?> ResetSupportChatStateAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Both flags are nullable and default to null, so a caller can pass either one alone by
        /// name.
        /// </summary>
        Task SetAgreementAsync(bool? closeAgreement = null, bool? closeConfidential = null, CancellationToken cancellationToken = default);

        Task<PaymentExternalResponse?> BuyChecksAsync(int count, ChecksType checkType, int feedId, string number,
            bool fromBalance, CancellationToken cancellationToken = default);
        Task<BaseResponse?> SetUseImvAsync(bool value, CancellationToken cancellationToken = default);

        /// <summary>
        /// The generate step takes only the phone and an action type, while
        /// CommitVerificationPhoneAsync also needs a token, a servicePhone and an authorization
        /// type.
        /// </summary>
        Task<GenerateVerificationPhoneResponse?> GenerateVerificationPhoneAsync(string phone,
            UserAuthorizationActionType actionType,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// The type argument of BaseResponse is declared nullable, so the wrapped commit result may
        /// be null.
        /// </summary>
        Task<BaseResponse<CommitVerificationPhoneResponse?>> CommitVerificationPhoneAsync(string token, string phone,
            string servicePhone, UserAuthorizationActionType actionType, UserAuthorizationType authorizationType,
            CancellationToken cancellationToken = default);
    }
}
