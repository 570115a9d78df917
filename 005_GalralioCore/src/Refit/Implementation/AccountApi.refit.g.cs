namespace Refit.Implementation {
    /// <inheritdoc />
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static partial class GeneratedGalralio_Core
    {
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private partial class GalralioCoreServicesHttpApiIAccountApi : global::Galralio.Core.Services.Http.Api.IAccountApi
        {
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public GalralioCoreServicesHttpApiIAccountApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>> LoginAsync(global::Galralio.Core.Models.RestRequests.Account.LoginRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("LoginAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.LoginRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Account.UserInfoModel>> CheckAuthAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("CheckAuthAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Account.UserInfoModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> CommitPasswordAsync(global::Galralio.Core.Models.RestRequests.Account.CommitPasswordRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("CommitPasswordAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.CommitPasswordRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<object>> LogOutAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("LogOutAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<object>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.UpdateModelResponse> GetUpdatesAsync(int platform, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { platform, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetUpdatesAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.UpdateModelResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.TableUserModel> GetTableUserSettingsAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetTableUserSettingsAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.TableUserModel>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> SaveTableUserSettingsAsync(global::Galralio.Core.Models.RestResponses.Account.TableUserModel body, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { body, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SaveTableUserSettingsAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestResponses.Account.TableUserModel), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task SetIgnoreDublicatesAsync(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetIgnoreDublicatesAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task SetOnlyActualAsync(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetOnlyActualAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<object>> SetDiffPercentAsync(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetDiffPercentAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<object>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.NewTariffsResponse> GetTariffsNewAsync(bool? isUpsale, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { isUpsale, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetTariffsNewAsync", new global::System.Type[] { typeof(bool?), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.NewTariffsResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.NewTariffModel> GetTariffNewAsync(int? id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetTariffNewAsync", new global::System.Type[] { typeof(int?), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.NewTariffModel>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.NewTariffsResponse> GetDemoTariffsAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetDemoTariffsAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.NewTariffsResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Account.MyProfileDto> GetMyProfileAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetMyProfileAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Account.MyProfileDto>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::System.Collections.Generic.IDictionary<string, string>> GetAnalyticsData(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetAnalyticsData", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IDictionary<string, string>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> CheckPopularPasswordAsync(string data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("CheckPopularPasswordAsync", new global::System.Type[] { typeof(string), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Account.CheckLoginInfo>> CheckLoginAsync(global::Galralio.Core.Models.RestRequests.Account.CheckLoginRequest data)
            {
                var arguments = new object[] { data };
                var func = requestBuilder.BuildRestResultFuncForMethod("CheckLoginAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.CheckLoginRequest) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Account.CheckLoginInfo>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> GenerateVerificationCodeAsync(global::Galralio.Core.Models.RestRequests.Account.CodeRequest data)
            {
                var arguments = new object[] { data };
                var func = requestBuilder.BuildRestResultFuncForMethod("GenerateVerificationCodeAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.CodeRequest) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> CommitVerificationCodeAsync(global::Galralio.Core.Models.RestRequests.Account.CodeRequest data)
            {
                var arguments = new object[] { data };
                var func = requestBuilder.BuildRestResultFuncForMethod("CommitVerificationCodeAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.CodeRequest) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.ChecksBalanceInfoModel> ChecksInfoAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("ChecksInfoAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.ChecksBalanceInfoModel>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task DeleteUserAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("DeleteUserAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task SetProfileEmailAsync(global::Galralio.Core.Models.RestRequests.ValueRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetProfileEmailAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.ValueRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task SetPermissionForAdsOrInfoMailingAsync(bool boolValue, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { boolValue, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetPermissionForAdsOrInfoMailingAsync", new global::System.Type[] { typeof(bool), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task SetShowImageAsync(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetShowImageAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task ActivateTrialTariffAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("ActivateTrialTariffAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.SupportChatInfoModel> GetSupportChatStateAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetSupportChatStateAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.SupportChatInfoModel>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> ResetSupportChatStateAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("ResetSupportChatStateAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task SetAgreementAsync(bool? closeAgreement, bool? closeConfidential, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { closeAgreement, closeConfidential, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetAgreementAsync", new global::System.Type[] { typeof(bool?), typeof(bool?), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.PaymentExternalResponse> BuyChecksAsync(global::Galralio.Core.Models.RestRequests.Account.BuyCheckData buyCheckData, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { buyCheckData, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("BuyChecksAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.BuyCheckData), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.PaymentExternalResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> SetUseImvAsync(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest boolValue, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { boolValue, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetUseImvAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Account.GenerateVerificationPhoneResponse>> GenerateVerificationPhoneAsync(global::Galralio.Core.Models.RestRequests.Account.GenerateVerificationPhoneRequest request, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { request, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GenerateVerificationPhoneAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.GenerateVerificationPhoneRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Account.GenerateVerificationPhoneResponse>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Account.CommitVerificationPhoneResponse>> CommitVerificationPhoneAsync(global::Galralio.Core.Models.RestRequests.Account.CommitVerificationPhoneRequest request, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { request, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("CommitVerificationPhoneAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.CommitVerificationPhoneRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Account.CommitVerificationPhoneResponse>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>> global::Galralio.Core.Services.Http.Api.IAccountApi.LoginAsync(global::Galralio.Core.Models.RestRequests.Account.LoginRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("LoginAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.LoginRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Account.UserInfoModel>> global::Galralio.Core.Services.Http.Api.IAccountApi.CheckAuthAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("CheckAuthAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Account.UserInfoModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IAccountApi.CommitPasswordAsync(global::Galralio.Core.Models.RestRequests.Account.CommitPasswordRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("CommitPasswordAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.CommitPasswordRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<object>> global::Galralio.Core.Services.Http.Api.IAccountApi.LogOutAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("LogOutAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<object>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.UpdateModelResponse> global::Galralio.Core.Services.Http.Api.IAccountApi.GetUpdatesAsync(int platform, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { platform, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetUpdatesAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.UpdateModelResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.TableUserModel> global::Galralio.Core.Services.Http.Api.IAccountApi.GetTableUserSettingsAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetTableUserSettingsAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.TableUserModel>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IAccountApi.SaveTableUserSettingsAsync(global::Galralio.Core.Models.RestResponses.Account.TableUserModel body, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { body, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SaveTableUserSettingsAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestResponses.Account.TableUserModel), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IAccountApi.SetIgnoreDublicatesAsync(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetIgnoreDublicatesAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IAccountApi.SetOnlyActualAsync(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetOnlyActualAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<object>> global::Galralio.Core.Services.Http.Api.IAccountApi.SetDiffPercentAsync(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetDiffPercentAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Account.BooleanRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<object>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.NewTariffsResponse> global::Galralio.Core.Services.Http.Api.IAccountApi.GetTariffsNewAsync(bool? isUpsale, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { isUpsale, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetTariffsNewAsync", new global::System.Type[] { typeof(bool?), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.NewTariffsResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.NewTariffModel> global::Galralio.Core.Services.Http.Api.IAccountApi.GetTariffNewAsync(int? id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetTariffNewAsync", new global::System.Type[] { typeof(int?), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.NewTariffModel>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.NewTariffsResponse> global::Galralio.Core.Services.Http.Api.IAccountApi.GetDemoTariffsAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetDemoTariffsAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Account.NewTariffsResponse>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Account.MyProfileDto> global::Galralio.Core.Services.Http.Api.IAccountApi.GetMyProfileAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetMyProfileAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Account.MyProfileDto>)func(Client, arguments);
            }
        }
    }
}
