#pragma warning disable
namespace Refit.Implementation
{
    using System;

#if !REFIT_INTERNAL
   public
#endif
    static partial class GeneratedGalralio_Core
    {
        /// <inheritdoc />
#if !REFIT_INTERNAL
      public
#endif
      partial class GalralioCoreServicesHttpApiICheckApi : global::Galralio.Core.Services.Http.Api.ICheckApi
        {
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Check.AvtocodCheckModel>> global::Galralio.Core.Services.Http.Api.ICheckApi.AvtocodCheckAsync(global::Galralio.Core.Models.RestRequests.Check.AvtocodCheckRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Check.AvtocodCheckModel>>)requestBuilder.BuildRestResultFuncForMethod("AvtocodCheckAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Check.AvtocodCheckRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.CheckCommonModel[]> global::Galralio.Core.Services.Http.Api.ICheckApi.GetAllHistoryAsync(global::System.Collections.Generic.IEnumerable<global::Galralio.Core.Enums.ChecksType> checkTypes, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { checkTypes, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.CheckCommonModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetAllHistoryAsync", new global::System.Type[] { typeof(global::System.Collections.Generic.IEnumerable<global::Galralio.Core.Enums.ChecksType>), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.ViewModels.Checks.Advert.AdvertResultItemViewModel[]> global::Galralio.Core.Services.Http.Api.ICheckApi.GetHistoryChecksAsync(global::System.Collections.Generic.IEnumerable<global::Galralio.Core.Enums.ChecksType> checkTypes, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { checkTypes, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.ViewModels.Checks.Advert.AdvertResultItemViewModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetHistoryChecksAsync", new global::System.Type[] { typeof(global::System.Collections.Generic.IEnumerable<global::Galralio.Core.Enums.ChecksType>), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaHistoryModelItem> global::Galralio.Core.Services.Http.Api.ICheckApi.AutotekaReportResultAsync(int id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaHistoryModelItem>)requestBuilder.BuildRestResultFuncForMethod("AutotekaReportResultAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaHistoryModelItem> global::Galralio.Core.Services.Http.Api.ICheckApi.AutotekaReportResultAsync(int id, string share, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, share, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaHistoryModelItem>)requestBuilder.BuildRestResultFuncForMethod("AutotekaReportResultAsync", new global::System.Type[] { typeof(int), typeof(string), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaHistoryModelItem> global::Galralio.Core.Services.Http.Api.ICheckApi.AutotekaReportAsync(global::Galralio.Core.Models.RestRequests.Check.AutotekaCheckRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaHistoryModelItem>)requestBuilder.BuildRestResultFuncForMethod("AutotekaReportAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Check.AutotekaCheckRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaPreviewResponse> global::Galralio.Core.Services.Http.Api.ICheckApi.AutotekaPreviewAsync(global::Galralio.Core.Models.RestRequests.Check.AutotekaCheckRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaPreviewResponse>)requestBuilder.BuildRestResultFuncForMethod("AutotekaPreviewAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Check.AutotekaCheckRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaPreviewResponse> global::Galralio.Core.Services.Http.Api.ICheckApi.AutotekaFeedPreviewAsync(global::Galralio.Core.Models.RestRequests.Check.AutotekaCheckRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaPreviewResponse>)requestBuilder.BuildRestResultFuncForMethod("AutotekaFeedPreviewAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Check.AutotekaCheckRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.GetAutotekaFeedResponse> global::Galralio.Core.Services.Http.Api.ICheckApi.GetAutotekaFeedShortInfoAsync(int advertCarId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { advertCarId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.GetAutotekaFeedResponse>)requestBuilder.BuildRestResultFuncForMethod("GetAutotekaFeedShortInfoAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaStartPageModel> global::Galralio.Core.Services.Http.Api.ICheckApi.AutotekaStartPageAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaStartPageModel>)requestBuilder.BuildRestResultFuncForMethod("AutotekaStartPageAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<string> global::Galralio.Core.Services.Http.Api.ICheckApi.ShareAutotekaAsync(int id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("ShareAutotekaAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.ReviewDto> global::Galralio.Core.Services.Http.Api.ICheckApi.GetReview(int id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.ReviewDto>)requestBuilder.BuildRestResultFuncForMethod("GetReview", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.ICheckApi.SaveReview(global::Galralio.Core.Models.Dto.ReviewDto review, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { review, ct };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("SaveReview", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.ReviewDto), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
        }
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        /// <inheritdoc />
#if !REFIT_INTERNAL
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Refit", "6.3.2.0")]
      public
#endif
      partial class GalralioCoreServicesHttpApiIClickstreamApi : global::Galralio.Core.Services.Http.Api.IClickstreamApi
        {
            private readonly global::Refit.IRequestBuilder requestBuilder;
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public GalralioCoreServicesHttpApiIClickstreamApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<string> SendAsync(global::Dorvira.Clickstream.Client.ClickstreamEventDto body, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { body, cancellationToken };
                return (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("SendAsync", new global::System.Type[] { typeof(global::Dorvira.Clickstream.Client.ClickstreamEventDto), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<string> global::Galralio.Core.Services.Http.Api.IClickstreamApi.SendAsync(global::Dorvira.Clickstream.Client.ClickstreamEventDto body, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { body, cancellationToken };
                return (global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("SendAsync", new global::System.Type[] { typeof(global::Dorvira.Clickstream.Client.ClickstreamEventDto), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
        }
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        /// <inheritdoc />
#if !REFIT_INTERNAL
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Refit", "6.3.2.0")]
      public
#endif
      partial class GalralioCoreServicesHttpApiIClientApi : global::Galralio.Core.Services.Http.Api.IClientApi
        {
            private readonly global::Refit.IRequestBuilder requestBuilder;
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public GalralioCoreServicesHttpApiIClientApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.ConstantsModels.DictConstantsModel[]> GetConstantsAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.ConstantsModels.DictConstantsModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetConstantsAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.ConstantsModels.ConstantModel[]> GetMarksAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.ConstantsModels.ConstantModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetMarksAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.ConstantsModels.ConstantModel[]> GetGenerationsAsync(int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { modelId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.ConstantsModels.ConstantModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetGenerationsAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.ConstantsModels.DictConstantsModel[]> global::Galralio.Core.Services.Http.Api.IClientApi.GetConstantsAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.ConstantsModels.DictConstantsModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetConstantsAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.ConstantsModels.ConstantModel[]> global::Galralio.Core.Services.Http.Api.IClientApi.GetMarksAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.ConstantsModels.ConstantModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetMarksAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.ConstantsModels.ConstantModel[]> global::Galralio.Core.Services.Http.Api.IClientApi.GetGenerationsAsync(int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { modelId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.ConstantsModels.ConstantModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetGenerationsAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
        }
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        /// <inheritdoc />
#if !REFIT_INTERNAL
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Refit", "6.3.2.0")]
      public
#endif
      partial class GalralioCoreServicesHttpApiICommonApi : global::Galralio.Core.Services.Http.Api.ICommonApi
        {
            private readonly global::Refit.IRequestBuilder requestBuilder;
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public GalralioCoreServicesHttpApiICommonApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Common.FilterDictionaryModelDto> GetFilterDictionaryAsync(global::Galralio.Core.Models.RestRequests.GetFilterDictionaryRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Common.FilterDictionaryModelDto>)requestBuilder.BuildRestResultFuncForMethod("GetFilterDictionaryAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.GetFilterDictionaryRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Common.RegionCatalog> GetRegionCatalogAsync(string hash, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { hash, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Common.RegionCatalog>)requestBuilder.BuildRestResultFuncForMethod("GetRegionCatalogAsync", new global::System.Type[] { typeof(string), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseModel[]> GetMarkModels(int markId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { markId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetMarkModels", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<int[]> GetModelYears(int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { modelId, ct };
                return (global::System.Threading.Tasks.Task<int[]>)requestBuilder.BuildRestResultFuncForMethod("GetModelYears", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<int[]> GetYears(int modelId, int markId, int? generationId, int? yearMin, int? yearMax, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { modelId, markId, generationId, yearMin, yearMax, ct };
                return (global::System.Threading.Tasks.Task<int[]>)requestBuilder.BuildRestResultFuncForMethod("GetYears", new global::System.Type[] { typeof(int), typeof(int), typeof(int?), typeof(int?), typeof(int?), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseModel[]> GetModelModifications(int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { modelId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetModelModifications", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseModel[]> GetYearGenerations(int year, int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { year, modelId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetYearGenerations", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<int[]> GetBodyTypes(int generationId, int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { generationId, modelId, ct };
                return (global::System.Threading.Tasks.Task<int[]>)requestBuilder.BuildRestResultFuncForMethod("GetBodyTypes", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<decimal[]> GetVolumes(int generationId, int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { generationId, modelId, ct };
                return (global::System.Threading.Tasks.Task<decimal[]>)requestBuilder.BuildRestResultFuncForMethod("GetVolumes", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<int[]> GetEngineTypes(int generationId, int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { generationId, modelId, ct };
                return (global::System.Threading.Tasks.Task<int[]>)requestBuilder.BuildRestResultFuncForMethod("GetEngineTypes", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<int[]> GetTransmissions(int generationId, int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { generationId, modelId, ct };
                return (global::System.Threading.Tasks.Task<int[]>)requestBuilder.BuildRestResultFuncForMethod("GetTransmissions", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>> GetAdvertUrlAsync(int id, global::Galralio.Core.Enums.AdvertUserActionSourceEnum source, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, source, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>>)requestBuilder.BuildRestResultFuncForMethod("GetAdvertUrlAsync", new global::System.Type[] { typeof(int), typeof(global::Galralio.Core.Enums.AdvertUserActionSourceEnum), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Galralio.Core.Models.RestResponses.Common.ComplectationItemModel>> GetComplectationItemsAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Galralio.Core.Models.RestResponses.Common.ComplectationItemModel>>)requestBuilder.BuildRestResultFuncForMethod("GetComplectationItemsAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FilterModels.DictionaryItemModel[]> GetLocations(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FilterModels.DictionaryItemModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetLocations", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<object> GetResources(string[] data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<object>)requestBuilder.BuildRestResultFuncForMethod("GetResources", new global::System.Type[] { typeof(string[]), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Common.FilterDictionaryModelDto> global::Galralio.Core.Services.Http.Api.ICommonApi.GetFilterDictionaryAsync(global::Galralio.Core.Models.RestRequests.GetFilterDictionaryRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Common.FilterDictionaryModelDto>)requestBuilder.BuildRestResultFuncForMethod("GetFilterDictionaryAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.GetFilterDictionaryRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Common.RegionCatalog> global::Galralio.Core.Services.Http.Api.ICommonApi.GetRegionCatalogAsync(string hash, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { hash, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Common.RegionCatalog>)requestBuilder.BuildRestResultFuncForMethod("GetRegionCatalogAsync", new global::System.Type[] { typeof(string), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseModel[]> global::Galralio.Core.Services.Http.Api.ICommonApi.GetMarkModels(int markId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { markId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetMarkModels", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<int[]> global::Galralio.Core.Services.Http.Api.ICommonApi.GetModelYears(int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { modelId, ct };
                return (global::System.Threading.Tasks.Task<int[]>)requestBuilder.BuildRestResultFuncForMethod("GetModelYears", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<int[]> global::Galralio.Core.Services.Http.Api.ICommonApi.GetYears(int modelId, int markId, int? generationId, int? yearMin, int? yearMax, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { modelId, markId, generationId, yearMin, yearMax, ct };
                return (global::System.Threading.Tasks.Task<int[]>)requestBuilder.BuildRestResultFuncForMethod("GetYears", new global::System.Type[] { typeof(int), typeof(int), typeof(int?), typeof(int?), typeof(int?), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseModel[]> global::Galralio.Core.Services.Http.Api.ICommonApi.GetModelModifications(int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { modelId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetModelModifications", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
        }
    }
}
#pragma warning restore
