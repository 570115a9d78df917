#pragma warning disable
namespace Refit.Implementation {
    using System;
    using System.Net.Http;
    static partial class GeneratedGalralio_Core {
        
        partial class GalralioCoreServicesHttpApiICommonApi : global::Galralio.Core.Services.Http.Api.ICommonApi
        {
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseModel[]> global::Galralio.Core.Services.Http.Api.ICommonApi.GetYearGenerations(int year, int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { year, modelId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetYearGenerations", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<int[]> global::Galralio.Core.Services.Http.Api.ICommonApi.GetBodyTypes(int generationId, int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { generationId, modelId, ct };
                return (global::System.Threading.Tasks.Task<int[]>)requestBuilder.BuildRestResultFuncForMethod("GetBodyTypes", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<decimal[]> global::Galralio.Core.Services.Http.Api.ICommonApi.GetVolumes(int generationId, int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { generationId, modelId, ct };
                return (global::System.Threading.Tasks.Task<decimal[]>)requestBuilder.BuildRestResultFuncForMethod("GetVolumes", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<int[]> global::Galralio.Core.Services.Http.Api.ICommonApi.GetEngineTypes(int generationId, int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { generationId, modelId, ct };
                return (global::System.Threading.Tasks.Task<int[]>)requestBuilder.BuildRestResultFuncForMethod("GetEngineTypes", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<int[]> global::Galralio.Core.Services.Http.Api.ICommonApi.GetTransmissions(int generationId, int modelId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { generationId, modelId, ct };
                return (global::System.Threading.Tasks.Task<int[]>)requestBuilder.BuildRestResultFuncForMethod("GetTransmissions", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>> global::Galralio.Core.Services.Http.Api.ICommonApi.GetAdvertUrlAsync(int id, global::Galralio.Core.Enums.AdvertUserActionSourceEnum source, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, source, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>>)requestBuilder.BuildRestResultFuncForMethod("GetAdvertUrlAsync", new global::System.Type[] { typeof(int), typeof(global::Galralio.Core.Enums.AdvertUserActionSourceEnum), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Galralio.Core.Models.RestResponses.Common.ComplectationItemModel>> global::Galralio.Core.Services.Http.Api.ICommonApi.GetComplectationItemsAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Galralio.Core.Models.RestResponses.Common.ComplectationItemModel>>)requestBuilder.BuildRestResultFuncForMethod("GetComplectationItemsAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FilterModels.DictionaryItemModel[]> global::Galralio.Core.Services.Http.Api.ICommonApi.GetLocations(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FilterModels.DictionaryItemModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetLocations", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<object> global::Galralio.Core.Services.Http.Api.ICommonApi.GetResources(string[] data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<object>)requestBuilder.BuildRestResultFuncForMethod("GetResources", new global::System.Type[] { typeof(string[]), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Reflection.ObfuscationAttribute(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class GalralioCoreServicesHttpApiIFavoriteApi : global::Galralio.Core.Services.Http.Api.IFavoriteApi
        {
            private readonly IRequestBuilder requestBuilder;
            public HttpClient Client { get; }
            public GalralioCoreServicesHttpApiIFavoriteApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Favorite.AdvertFavoriteModel>> AddFavorite(global::Galralio.Core.Models.RestRequests.Favorite.AddFavoriteRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Favorite.AdvertFavoriteModel>>)requestBuilder.BuildRestResultFuncForMethod("AddFavorite", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Favorite.AddFavoriteRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task<object> DeleteFavorite(global::Galralio.Core.Models.RestRequests.Favorite.DeleteFavoriteRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<object>)requestBuilder.BuildRestResultFuncForMethod("DeleteFavorite", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Favorite.DeleteFavoriteRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task DeleteFavorites(global::Galralio.Core.Models.RestRequests.Favorite.DeleteFavoritesRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("DeleteFavorites", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Favorite.DeleteFavoritesRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Favorite.GetFavoritesResponse> GetFavorites(global::Galralio.Core.Models.RestRequests.Favorite.GetFavoritesRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Favorite.GetFavoritesResponse>)requestBuilder.BuildRestResultFuncForMethod("GetFavorites", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Favorite.GetFavoritesRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task<object> SetFavoriteStatus(global::Galralio.Core.Models.RestRequests.Favorite.SetFavoriteStatusRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<object>)requestBuilder.BuildRestResultFuncForMethod("SetFavoriteStatus", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Favorite.SetFavoriteStatusRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task<object> FavoriteStatusHandle(global::Galralio.Core.Models.Dto.Favorite.FavoriteEditDto data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<object>)requestBuilder.BuildRestResultFuncForMethod("FavoriteStatusHandle", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.Favorite.FavoriteEditDto), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> SetFavoriteNote(global::Galralio.Core.Models.RestRequests.Favorite.SetFavoriteCommentRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("SetFavoriteNote", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Favorite.SetFavoriteCommentRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FilterModels.DictionaryItemModel[]> GetFavoriteStatuses(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FilterModels.DictionaryItemModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetFavoriteStatuses", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Favorite.AdvertFavoriteModel>> global::Galralio.Core.Services.Http.Api.IFavoriteApi.AddFavorite(global::Galralio.Core.Models.RestRequests.Favorite.AddFavoriteRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Favorite.AdvertFavoriteModel>>)requestBuilder.BuildRestResultFuncForMethod("AddFavorite", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Favorite.AddFavoriteRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<object> global::Galralio.Core.Services.Http.Api.IFavoriteApi.DeleteFavorite(global::Galralio.Core.Models.RestRequests.Favorite.DeleteFavoriteRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<object>)requestBuilder.BuildRestResultFuncForMethod("DeleteFavorite", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Favorite.DeleteFavoriteRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IFavoriteApi.DeleteFavorites(global::Galralio.Core.Models.RestRequests.Favorite.DeleteFavoritesRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("DeleteFavorites", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Favorite.DeleteFavoritesRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Favorite.GetFavoritesResponse> global::Galralio.Core.Services.Http.Api.IFavoriteApi.GetFavorites(global::Galralio.Core.Models.RestRequests.Favorite.GetFavoritesRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Favorite.GetFavoritesResponse>)requestBuilder.BuildRestResultFuncForMethod("GetFavorites", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Favorite.GetFavoritesRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<object> global::Galralio.Core.Services.Http.Api.IFavoriteApi.SetFavoriteStatus(global::Galralio.Core.Models.RestRequests.Favorite.SetFavoriteStatusRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<object>)requestBuilder.BuildRestResultFuncForMethod("SetFavoriteStatus", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Favorite.SetFavoriteStatusRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<object> global::Galralio.Core.Services.Http.Api.IFavoriteApi.FavoriteStatusHandle(global::Galralio.Core.Models.Dto.Favorite.FavoriteEditDto data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<object>)requestBuilder.BuildRestResultFuncForMethod("FavoriteStatusHandle", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.Favorite.FavoriteEditDto), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IFavoriteApi.SetFavoriteNote(global::Galralio.Core.Models.RestRequests.Favorite.SetFavoriteCommentRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("SetFavoriteNote", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Favorite.SetFavoriteCommentRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FilterModels.DictionaryItemModel[]> global::Galralio.Core.Services.Http.Api.IFavoriteApi.GetFavoriteStatuses(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FilterModels.DictionaryItemModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetFavoriteStatuses", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Reflection.ObfuscationAttribute(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class GalralioCoreServicesHttpApiIFileBinaryApi : global::Galralio.Core.Services.Http.Api.IFileBinaryApi
        {
            private readonly IRequestBuilder requestBuilder;
            public HttpClient Client { get; }
            public GalralioCoreServicesHttpApiIFileBinaryApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FileBinary.FileDto[]> AlbumAsync(int galleryId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { galleryId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FileBinary.FileDto[]>)requestBuilder.BuildRestResultFuncForMethod("AlbumAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task RemoveEvaluateFileAsync(int linkId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { linkId, ct };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("RemoveEvaluateFileAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task<global::System.Net.Http.HttpContent> DownloadAsync(int id, string fileName, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, fileName, ct };
                return (global::System.Threading.Tasks.Task<global::System.Net.Http.HttpContent>)requestBuilder.BuildRestResultFuncForMethod("DownloadAsync", new global::System.Type[] { typeof(int), typeof(string), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task<global::System.Net.Http.HttpContent> DownloadAsync(string id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task<global::System.Net.Http.HttpContent>)requestBuilder.BuildRestResultFuncForMethod("DownloadAsync", new global::System.Type[] { typeof(string), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task RenameAsync(global::Galralio.Core.Models.RestResponses.FileBinary.FileBinaryModel model, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { model, ct };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("RenameAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestResponses.FileBinary.FileBinaryModel), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FileBinary.FileDto[]> global::Galralio.Core.Services.Http.Api.IFileBinaryApi.AlbumAsync(int galleryId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { galleryId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FileBinary.FileDto[]>)requestBuilder.BuildRestResultFuncForMethod("AlbumAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IFileBinaryApi.RemoveEvaluateFileAsync(int linkId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { linkId, ct };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("RemoveEvaluateFileAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<global::System.Net.Http.HttpContent> global::Galralio.Core.Services.Http.Api.IFileBinaryApi.DownloadAsync(int id, string fileName, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, fileName, ct };
                return (global::System.Threading.Tasks.Task<global::System.Net.Http.HttpContent>)requestBuilder.BuildRestResultFuncForMethod("DownloadAsync", new global::System.Type[] { typeof(int), typeof(string), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task<global::System.Net.Http.HttpContent> global::Galralio.Core.Services.Http.Api.IFileBinaryApi.DownloadAsync(string id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task<global::System.Net.Http.HttpContent>)requestBuilder.BuildRestResultFuncForMethod("DownloadAsync", new global::System.Type[] { typeof(string), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IFileBinaryApi.RenameAsync(global::Galralio.Core.Models.RestResponses.FileBinary.FileBinaryModel model, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { model, ct };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("RenameAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestResponses.FileBinary.FileBinaryModel), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Reflection.ObfuscationAttribute(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        partial class GalralioCoreServicesHttpApiIFilterApi : global::Galralio.Core.Services.Http.Api.IFilterApi
        {
            private readonly IRequestBuilder requestBuilder;
            public HttpClient Client { get; }
            public GalralioCoreServicesHttpApiIFilterApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> ConfigureFiltersNotificationsAsync(global::Galralio.Core.Models.Dto.Search.ConfigureFiltersNotificationsDto data, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { data, cancellationToken };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("ConfigureFiltersNotificationsAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.Search.ConfigureFiltersNotificationsDto), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.FilterModelDto[]> GetFiltersAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.FilterModelDto[]>)requestBuilder.BuildRestResultFuncForMethod("GetFiltersAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.FilterDetailsModelDto> GetFilterDetailsAsync(global::Galralio.Core.Models.Dto.Search.FilterModelDto filterModel, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { filterModel, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.FilterDetailsModelDto>)requestBuilder.BuildRestResultFuncForMethod("GetFilterDetailsAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.Search.FilterModelDto), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>> DeleteFiltersAsync(int[] data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>>)requestBuilder.BuildRestResultFuncForMethod("DeleteFiltersAsync", new global::System.Type[] { typeof(int[]), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task UpdateRegionsForFiltersAsync(global::Galralio.Core.Models.Dto.Filter.UpdateRegionForFiltersDto model, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { model, cancellationToken };
                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("UpdateRegionsForFiltersAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.Filter.UpdateRegionForFiltersDto), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>> GenerateFilterNameAsync(global::Galralio.Core.Models.Dto.Search.FilterModelDto filterModel, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { filterModel, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>>)requestBuilder.BuildRestResultFuncForMethod("GenerateFilterNameAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.Search.FilterModelDto), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
            
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.FilterModelDto> ResetFilterBrandsAsync(global::Galralio.Core.Models.Dto.Search.FilterModelDto filterModel, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { filterModel, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.FilterModelDto>)requestBuilder.BuildRestResultFuncForMethod("ResetFilterBrandsAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.Search.FilterModelDto), typeof(global::System.Threading.CancellationToken) })(Client, arguments);
            }
        }
    }
}
#pragma warning restore
