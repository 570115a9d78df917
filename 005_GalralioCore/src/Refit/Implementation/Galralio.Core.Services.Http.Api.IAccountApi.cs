/*
 * Implements the account API interface by routing every call through the Refit request builder.
 * Each method boxes its parameters into an object array in declaration order. It then asks
 * requestBuilder for the REST function that matches its method name and parameter types, calls
 * that function with Client and the array, and casts the result to the Task type the interface
 * declares. The methods share only Client and requestBuilder and keep no state between calls, so
 * they can run in any order. HTTP verb, path, query and body handling come from the interface's
 * attributes, not from this code.
 */
#pragma warning disable
namespace Refit.Implementation
{
    using System;
    using System.Net.Http;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    internal static partial class GeneratedGalralio_Core
    {
    /// <inheritdoc />
    private partial class GalralioCoreServicesHttpApiIAccountApi : global::Galralio.Core.Services.Http.Api.IAccountApi
    {
        /// <inheritdoc />
        System.Threading.Tasks.Task<System.Collections.Generic.IDictionary<string, string>> global::Galralio.Core.Services.Http.Api.IAccountApi.GetAnalyticsData(System.Threading.CancellationToken ct)
        {
            // The cancellation token is the only argument; Refit treats a CancellationToken
            // parameter as the means to cancel the request, not as data to send.
            var arguments = new object[] { ct };
            // The name string must equal the interface method name, and the Type array must list
            // its parameter types in the same order as arguments; renaming or reordering one side
            // without the other breaks the lookup or binds values to the wrong parameters. The
            // cast must match the interface return type, here a string-to-string dictionary.
            return (System.Threading.Tasks.Task<System.Collections.Generic.IDictionary<string, string>>)requestBuilder.BuildRestResultFuncForMethod("GetAnalyticsData", new Type[] { typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IAccountApi.CheckPopularPasswordAsync(string data, System.Threading.CancellationToken ct)
        {
            // Order matters: data sits at index 0 and ct at index 1, matching the Type array
            // {string, CancellationToken} on the next line.
            var arguments = new object[] { data, ct };
            return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("CheckPopularPasswordAsync", new Type[] { typeof(string), typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.Account.CheckLoginInfo>> global::Galralio.Core.Services.Http.Api.IAccountApi.CheckLoginAsync(Galralio.Core.Models.RestRequests.Account.CheckLoginRequest data)
        {
            // There is no token parameter, so the array holds a single element and callers have no
            // way to cancel this request through this method.
            var arguments = new object[] { data };
            return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.Account.CheckLoginInfo>>)requestBuilder.BuildRestResultFuncForMethod("CheckLoginAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Account.CheckLoginRequest)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IAccountApi.GenerateVerificationCodeAsync(Galralio.Core.Models.RestRequests.Account.CodeRequest data)
        {
            // Generate and Commit below take the same CodeRequest type; only the method name
            // passed to the builder differs, and that name is what selects which interface
            // method's attributes, and so which endpoint, apply.
            var arguments = new object[] { data };
            return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("GenerateVerificationCodeAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Account.CodeRequest)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IAccountApi.CommitVerificationCodeAsync(Galralio.Core.Models.RestRequests.Account.CodeRequest data)
        {
            // Same shape as the generate call above; swapping the two name strings would silently
            // send each request to the other's endpoint.
            var arguments = new object[] { data };
            return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("CommitVerificationCodeAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Account.CodeRequest)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Account.ChecksBalanceInfoModel> global::Galralio.Core.Services.Http.Api.IAccountApi.ChecksInfoAsync(System.Threading.CancellationToken ct)
        {
            // Returns a ChecksBalanceInfoModel that is read directly from the response rather than
            // wrapped in BaseResponse like most calls here.
            var arguments = new object[] { ct };
            return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Account.ChecksBalanceInfoModel>)requestBuilder.BuildRestResultFuncForMethod("ChecksInfoAsync", new Type[] { typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IAccountApi.DeleteUserAsync(System.Threading.CancellationToken ct)
        {
            // A plain Task result means no response body is turned into a value; the caller only
            // sees completion or an exception.
            var arguments = new object[] { ct };
            return (System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("DeleteUserAsync", new Type[] { typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IAccountApi.SetProfileEmailAsync(Galralio.Core.Models.RestRequests.ValueRequest data, System.Threading.CancellationToken ct)
        {
            // The ValueRequest object is passed whole, and the interface attributes decide how it
            // is serialized.
            var arguments = new object[] { data, ct };
            return (System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("SetProfileEmailAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.ValueRequest), typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IAccountApi.SetPermissionForAdsOrInfoMailingAsync(bool boolValue, System.Threading.CancellationToken ct)
        {
            // The bool is boxed into the array, and typeof(bool) in the Type array must stay
            // non-nullable to match the interface signature.
            var arguments = new object[] { boolValue, ct };
            return (System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("SetPermissionForAdsOrInfoMailingAsync", new Type[] { typeof(bool), typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IAccountApi.SetShowImageAsync(Galralio.Core.Models.RestRequests.Account.BooleanRequest data, System.Threading.CancellationToken ct)
        {
            // Unlike the previous method, which passes a raw bool, this flag travels wrapped in a
            // BooleanRequest object.
            var arguments = new object[] { data, ct };
            return (System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("SetShowImageAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Account.BooleanRequest), typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IAccountApi.ActivateTrialTariffAsync(System.Threading.CancellationToken ct)
        {
            // Takes only the token, so the request carries no caller-supplied data beyond what the
            // interface attributes add.
            var arguments = new object[] { ct };
            return (System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("ActivateTrialTariffAsync", new Type[] { typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Account.SupportChatInfoModel> global::Galralio.Core.Services.Http.Api.IAccountApi.GetSupportChatStateAsync(System.Threading.CancellationToken ct)
        {
            // Reads the support chat state as a SupportChatInfoModel; the reset call below returns
            // a BaseResponse instead.
            var arguments = new object[] { ct };
            return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Account.SupportChatInfoModel>)requestBuilder.BuildRestResultFuncForMethod("GetSupportChatStateAsync", new Type[] { typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IAccountApi.ResetSupportChatStateAsync(System.Threading.CancellationToken ct)
        {
            // Has the same parameter list as the state query above and is told apart from it only
            // by the method name string.
            var arguments = new object[] { ct };
            return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("ResetSupportChatStateAsync", new Type[] { typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IAccountApi.SetAgreementAsync(bool? closeAgreement, bool? closeConfidential, System.Threading.CancellationToken ct)
        {
            // Each nullable bool is boxed to a null element when it has no value. For example,
            // (null, true, ct) gives {null, true, ct}. typeof(bool?) in the Type array keeps the
            // lookup matched to the nullable parameters.
            var arguments = new object[] { closeAgreement, closeConfidential, ct };
            return (System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("SetAgreementAsync", new Type[] { typeof(bool?), typeof(bool?), typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Account.PaymentExternalResponse> global::Galralio.Core.Services.Http.Api.IAccountApi.BuyChecksAsync(Galralio.Core.Models.RestRequests.Account.BuyCheckData buyCheckData, System.Threading.CancellationToken ct)
        {
            // Returns a PaymentExternalResponse for a purchase described by buyCheckData.
            var arguments = new object[] { buyCheckData, ct };
            return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Account.PaymentExternalResponse>)requestBuilder.BuildRestResultFuncForMethod("BuyChecksAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Account.BuyCheckData), typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IAccountApi.SetUseImvAsync(Galralio.Core.Models.RestRequests.Account.BooleanRequest boolValue, System.Threading.CancellationToken ct)
        {
            // Despite its name, boolValue is a BooleanRequest object, and the Type array lists it
            // that way.
            var arguments = new object[] { boolValue, ct };
            return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("SetUseImvAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Account.BooleanRequest), typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.Account.GenerateVerificationPhoneResponse>> global::Galralio.Core.Services.Http.Api.IAccountApi.GenerateVerificationPhoneAsync(Galralio.Core.Models.RestRequests.Account.GenerateVerificationPhoneRequest request, System.Threading.CancellationToken ct)
        {
            // Generate and Commit phone verification use separate request and response types, each
            // wrapped in a generic BaseResponse.
            var arguments = new object[] { request, ct };
            return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.Account.GenerateVerificationPhoneResponse>>)requestBuilder.BuildRestResultFuncForMethod("GenerateVerificationPhoneAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Account.GenerateVerificationPhoneRequest), typeof(System.Threading.CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.Account.CommitVerificationPhoneResponse>> global::Galralio.Core.Services.Http.Api.IAccountApi.CommitVerificationPhoneAsync(Galralio.Core.Models.RestRequests.Account.CommitVerificationPhoneRequest request, System.Threading.CancellationToken ct)
        {
            // The cast type must name CommitVerificationPhoneResponse inside BaseResponse; a
            // mismatch with the interface would fail when the cast runs.
            var arguments = new object[] { request, ct };
            return (System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.Account.CommitVerificationPhoneResponse>>)requestBuilder.BuildRestResultFuncForMethod("CommitVerificationPhoneAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Account.CommitVerificationPhoneRequest), typeof(System.Threading.CancellationToken)})(Client, arguments);
        }
    }
    }
}
#pragma warning restore
