/*
 * Wraps the account-related API endpoints in task-returning methods for login, verification codes,
 * passwords, table settings, tariffs, profile, checks and support chat. Each public method builds
 * a request body where the endpoint takes one and sends it through HttpService.RequestAsync with
 * an Api method and the caller's cancellation token. Most methods then pass the response to the
 * inherited CheckResponse and return a bool, a mapped DTO or null. Some calls add their own
 * timeout or a retry policy for socket exceptions; the rest use RequestAsync's defaults. The
 * private GetMobileData helper adds serialized build info to the login, code-commit and
 * phone-commit bodies. No fields are declared here, so the only shared state is what the base
 * class holds, including the Api given to the constructor.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Mappers;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestRequests.Account;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Services.Http.Api;
using CommitPasswordRequest = Galralio.Core.Models.RestRequests.Account.CommitPasswordRequest;

namespace Galralio.Core.Managers.Account
{
    public class AccountManager : BaseManager<IAccountApi>, IAccountManager
    {
        /// <summary>
        /// The api instance goes to BaseManager, and every method reaches the endpoints through the
        /// inherited Api property.
        /// </summary>
        public AccountManager(IAccountApi api)
            : base(api)
        {
        }

        /// <summary>
        /// Both tuple items are nullable, so a caller can tell a missing response (null IsSuccess)
        /// from an explicit false.
        /// </summary>
        public async Task<(bool? IsSuccess, UserInfoModelDto? UserInfo)> CheckAuthAsync(
            CancellationToken cancellationToken = default)
        {
            // This method gives the longest wait in the class: 150 seconds, against 30 for login.
            var response = await HttpService.RequestAsync(Api.CheckAuthAsync, cancellationToken, TimeSpan.FromSeconds(150));

            // CheckResponse is not called here, so a failed or empty response only shows up as
            // nulls in the tuple. It does not cause an error callback or a false.
            return (response?.Result?.Success, response?.Result?.Data?.Map());
        }

        public async Task<UpdateModelResponse?> GetUpdatesAsync(CancellationToken cancellationToken = default)
        {
            // The endpoint's first argument is fixed at 1 for every call.
            var response = await HttpService.RequestAsync(ct => Api.GetUpdatesAsync(1, ct), cancellationToken);
            return CheckResponse(response) ? response.Result : null;
        }
        
        public async Task<bool> LoginAsync(string login, string password, CancellationToken cancellationToken = default, Action<int, string>? errorAction = null)
        {
            // Date is local time from DateTime.Now, not UTC. Data holds the JSON build info from
            // GetMobileData.
            var body = new LoginRequest
            {
                Phone = login,
                Password = password,
                Date = DateTime.Now,
                Data = GetMobileData()
            };
                
            // Login is one of the calls that retries on socket exceptions, with an explicit
            // 30-second timeout.
            var response = await HttpService.RequestAsync(ct => Api.LoginAsync(body, ct), cancellationToken, TimeSpan.FromSeconds(30),
                RetryPolicyTypes.RetryOnSocketExceptions);

            // Both checks must pass, and the && stops evaluation early, so response.IsSuccess is
            // read only after CheckResponse accepts the response.
            return CheckResponse(response, true, errorAction) && response.IsSuccess;
        }

        public async Task<bool> LogOutAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(Api.LogOutAsync, cancellationToken);
            return CheckResponse(response);
        }

        public async Task<bool> CommitPasswordAsync(string phone, string code, string password, string passwordRepeat, CancellationToken cancellationToken = default)
        {
            // Action is fixed to "restore". Both password fields are forwarded as given, and no
            // comparison of them happens in this method.
            var request = new CommitPasswordRequest
                {
                    Phone = phone,
                    Code = code,
                    Action = "restore",
                    Pass1 = password,
                    Pass2 = passwordRepeat
                };

            var responseApi = await HttpService.RequestAsync(ct => Api.CommitPasswordAsync(request, ct),
                cancellationToken);

            return CheckResponse(responseApi, true);
        }

        public async Task<TableUserModelDto?> GetTableUserSettingsAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(Api.GetTableUserSettingsAsync, cancellationToken);
            // The response is mapped to the DTO only when CheckResponse accepts it. Otherwise null
            // is returned without mapping.
            return CheckResponse(response, true) ? response?.Result?.Map() : null;
        }

        public async Task<bool> SaveTableUserSettingsAsync(TableUserModelDto body, CancellationToken cancellationToken = default)
        {
            // The DTO is converted to the request model once, before the request. The lambda
            // therefore captures a ready-made body and does no mapping itself.
            var requestBody = body.Map();
            var response = await HttpService.RequestAsync(ct => Api.SaveTableUserSettingsAsync(requestBody, ct), cancellationToken);
            return CheckResponse(response, true);
        }

        public async Task<bool> SetIgnoreDuplicatesAsync(bool value, CancellationToken cancellationToken = default)
        {
            // Each boolean setting is wrapped in a BooleanRequest. The result is just whether
            // CheckResponse accepts the reply.
            var response = await HttpService.RequestAsync(ct => Api.SetIgnoreDublicatesAsync(new BooleanRequest(value), ct), cancellationToken);
            return CheckResponse(response, true);
        }

        public async Task<bool> SetOnlyActualAsync(bool value, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ct => Api.SetOnlyActualAsync(new BooleanRequest(value), ct), cancellationToken);
            return CheckResponse(response, true);
        }
        
        public async Task<bool> SetDiffPercentAsync(bool value, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ct => Api.SetDiffPercentAsync(new BooleanRequest(value), ct), cancellationToken);
            return CheckResponse(response, true);
        }

        /// <summary>
        /// isUpsale defaults to false, but it is nullable, so a caller passing null forwards null
        /// to the endpoint.
        /// </summary>
        public async Task<NewTariffsResponse?> GetNewTariffsAsync(bool? isUpsale = false, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ct => Api.GetTariffsNewAsync(isUpsale, ct), cancellationToken);
            return CheckResponse(response, true) ? response.Result : null;
        }

        public async Task<NewTariffModel?> GetNewTariffAsync(int? id, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ct => Api.GetTariffNewAsync(id, ct), cancellationToken);
            return CheckResponse(response, true) ? response.Result : null;
        }

        public async Task<NewTariffsResponse?> GetDemoTariffsAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(Api.GetDemoTariffsAsync, cancellationToken);
            return CheckResponse(response, true) ? response.Result : null;
        }

        public async Task<MyProfileDto?> GetMyProfileAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(Api.GetMyProfileAsync, cancellationToken);
            // The condition is reversed compared with the other getters, but the result is the
            // same: null on rejection, otherwise the result.
            return !CheckResponse(response, true) ? null : response?.Result;
        }

        public async Task<bool> CheckPopularPasswordAsync(string data, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ct => Api.CheckPopularPasswordAsync(data, ct), cancellationToken);
            // The result is the negation of CheckResponse, so true means CheckResponse did not
            // accept the response, and false means it did.
            return !CheckResponse(response);
        }
        
        public async Task<CheckLoginDto?> CheckLoginAsync(string phone, UserAuthorizationActionType action, string deviceId,
            Action<int, string>? errorAction, CancellationToken cancellationToken = default)
        {
            // The action is the enum member name lowercased with ToString().ToLower(). For
            // example, a member named AbcDef is sent as "abcdef", not the camel case "abcDef" that
            // the ToCamelCase calls further down produce.
            var request = new CheckLoginRequest
            {
                Phone = phone,
                Action = action.ToString().ToLower(),
                DeviceId = deviceId
            };
            
            // No timeout argument is given, so only the retry policy is set here, as a named
            // argument.
            var response = await HttpService.RequestAsync(_ => Api.CheckLoginAsync(request),
                cancellationToken, retryPolicy: RetryPolicyTypes.RetryOnSocketExceptions);

            // A rejected response returns null, after errorAction has been handed to
            // CheckResponse.
            if (!CheckResponse(response, true, errorAction)) return null;

            var dto = new CheckLoginDto();
            var result = response?.Result?.Data;
            // An accepted response with no Data is treated as an error and throws, rather than
            // returning an empty CheckLoginDto.
            if (result != null)
            {
                dto.AuthorizationType = result.ConfirmVia.MapAuthorizationType();
                dto.SwitchToOutCall = result.SwitchToOutCall;
                dto.ShowHelpPopup = result.ShowHelpPopup;
            }
            else
            {
                throw new Exception("The result data should not be null here");
            }

            return dto;
        }
        
        public async Task<bool> GenerateCodeAsync(string phone, UserAuthorizationType authorizationType, UserAuthorizationActionType action,
            CancellationToken cancellationToken = default)
        {
            // The authorization type is turned into its string form with Map() before it is placed
            // in ConfirmVia.
            var typeString = authorizationType.Map();
            var request = new CodeRequest
            {
                Phone = phone,
                ConfirmVia = typeString,
                Action = action.ToString().ToLower()
            };
            var response = await HttpService.RequestAsync(_ => Api.GenerateVerificationCodeAsync(request),
                cancellationToken, retryPolicy: RetryPolicyTypes.RetryOnSocketExceptions);
            // An empty callback is passed in place of a caller-supplied error handler, because
            // this method takes none.
            return CheckResponse(response, true, (_, _) => { });
        }
        
        public async Task<bool> CheckCodeAsync(string phone, string code, UserAuthorizationType authorizationType,
            UserAuthorizationActionType userAuthorizationAction, Action<int, string> errorAction, CancellationToken cancellationToken = default)
        {
            // Unlike GenerateCodeAsync, the action string here comes from Map() rather than
            // ToString().ToLower(). The two requests may therefore carry different spellings for
            // the same enum member.
            var action = userAuthorizationAction.Map();
            var typeCode = authorizationType.Map();
            
            // This request carries the entered code and the mobile build info. The generate
            // request carries neither.
            var request = new CodeRequest
            {
                Phone = phone,
                Code = code,
                ConfirmVia = typeCode,
                Action = action,
                Data = GetMobileData()
            };

            var response = await HttpService.RequestAsync(_ => Api.CommitVerificationCodeAsync(request),
                cancellationToken, retryPolicy: RetryPolicyTypes.RetryOnSocketExceptions);

            return CheckResponse(response, true, errorAction);
        }
        
        public async Task<ChecksBalanceInfoDto?> ChecksInfoAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(Api.ChecksInfoAsync, cancellationToken);
            // The result is mapped to ChecksBalanceInfoDto only when accepted. A null Result still
            // gives null through the ?. operator.
            return CheckResponse(response, true) ? response.Result?.Map() : null;
        }

        public async Task DeleteUserAsync()
        {
            // A failed deletion is reported to the caller as an exception.
            var response = await HttpService.RequestAsync(Api.DeleteUserAsync);
            // There is no cancellation token here, and RequestAsync is called with the Api method
            // alone.
            if (!CheckResponse(response, true))
                throw new Exception("The account deletion request failed");
        }

        public async Task<bool> SetShowImageAsync(bool value, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ct => Api.SetShowImageAsync(new BooleanRequest(value), ct), cancellationToken);
            return CheckResponse(response, true);
        }

        public async Task<bool> ActivateTrialTariffAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(Api.ActivateTrialTariffAsync, cancellationToken);
            return CheckResponse(response, true);
        }
        
        public async Task<SupportChatInfoModel?> GetSupportChatStateAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(Api.GetSupportChatStateAsync, cancellationToken);
            // This call and the next few use the one-argument CheckResponse, not the overload with
            // true.
            return CheckResponse(response) ? response?.Result : null;
        }

        public async Task<BaseResponse?> ResetSupportChatStateAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(Api.ResetSupportChatStateAsync, cancellationToken);
            return CheckResponse(response) ? response?.Result : null;
        }

        public async Task SetAgreementAsync(bool? closeAgreement = default, bool? closeConfidential = default, CancellationToken cancellationToken = default)
        {
            // The response is awaited but neither checked nor returned, so callers cannot see
            // whether saving the agreement flags failed. Null flags are forwarded as null.
            await HttpService.RequestAsync(ct => Api.SetAgreementAsync(closeAgreement, closeConfidential, ct), cancellationToken);
        }

        public async Task<PaymentExternalResponse?> BuyChecksAsync(int count, ChecksType checkType, int feedId, string number, bool fromBalance, CancellationToken cancellationToken = default)
        {
            // checkType is sent as its underlying integer value.
            var data = new BuyCheckData
            {
                Count = count,
                CheckType = (int) checkType,
                FeedId = feedId,
                Number = number,
                FromBalance = fromBalance
            };
            var response = await HttpService.RequestAsync(ct => Api.BuyChecksAsync(data, ct), cancellationToken);
            return CheckResponse(response) ? response?.Result : null;
        }

        private string GetMobileData()
        {
            // The build info from HProvider.Shared is serialized with System.Text.Json using the
            // shared Json.JsonSettings. It is sent as a JSON string inside the request, not as a
            // nested object.
            return System.Text.Json.JsonSerializer.Serialize(HProvider.Shared.GetBuildInfo(), Json.JsonSettings);
        }
        
        public async Task<BaseResponse?> SetUseImvAsync(bool value, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ct => Api.SetUseImvAsync(new BooleanRequest(value), ct), cancellationToken);
            return CheckResponse(response) ? response?.Result : null;
        }

        public async Task<GenerateVerificationPhoneResponse?> GenerateVerificationPhoneAsync(string phone, UserAuthorizationActionType actionType, CancellationToken cancellationToken = default)
        {
            // ConfirmVia is always OutCall in camel case, whatever the caller wants.
            // CommitVerificationPhoneAsync, by contrast, takes the authorization type as a
            // parameter.
            var request = new GenerateVerificationPhoneRequest
            {
                Phone = phone,
                ConfirmVia = UserAuthorizationType.OutCall.ToCamelCase(),
                Action = actionType.ToCamelCase()
            };
            var response = await HttpService.RequestAsync(ct => Api.GenerateVerificationPhoneAsync(request, ct), cancellationToken);
            // Only the Data part of an accepted result is returned. Null comes back on rejection
            // or when Result is null.
            return CheckResponse(response) ? response.Result?.Data : null;
        }
        
        public async Task<BaseResponse<CommitVerificationPhoneResponse>?> CommitVerificationPhoneAsync(string token, string phone,
            string servicePhone, UserAuthorizationActionType actionType, UserAuthorizationType authorizationType,
            CancellationToken cancellationToken = default)
        {
            var request = new CommitVerificationPhoneRequest
            {
                Token = token,
                ServicePhone = servicePhone,
                Action = actionType.ToCamelCase(),
                ConfirmVia = authorizationType.ToCamelCase(),
                Phone = phone,
                Data = GetMobileData()
            };

            // CheckResponse is skipped, and the whole response wrapper is returned, so the caller
            // must inspect success and data itself. A null response yields null.
            var response = await HttpService.RequestAsync(ct => Api.CommitVerificationPhoneAsync(request, ct), cancellationToken);
            return response?.Result;
        }
    }
}
