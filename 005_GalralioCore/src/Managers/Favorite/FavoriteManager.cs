/*
 * Turns caller arguments into request objects for the favorites API and sends each one through the
 * inherited HttpService with the caller's cancellation token. Every method passes the response to
 * the inherited CheckResponse before using it. Reads map the server models through FavoriteMapper
 * or SearchMapper before returning them. Writes return only the verdict of that check. A failed
 * call comes back as null, false or an empty array, depending on the method's return type.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Mappers;
using Galralio.Core.Models.Dto.Favorite;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestRequests.Favorite;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Services.Http.Api;

namespace Galralio.Core.Managers.Favorite;

public class FavoriteManager : BaseManager<IFavoriteApi>, IFavoriteManager
{
    public FavoriteManager(IFavoriteApi api)
    :
        base(api)
    {
    }

    /// <summary>
    /// Returns null when CheckResponse fails. Otherwise it builds a new response that copies
    /// Success, Created and Message from the server reply. Data is mapped through FavoriteMapper,
    /// or left null when the server sent none.
    /// </summary>
    public async Task<BaseResponse<AdvertFavoriteModelDto>?> AddToFavoriteAsync(long id, CancellationToken ct = default)
    {
        var data = new AddFavoriteRequest()
        {
            AdvertId = id
        };

        var response =
            await HttpService.RequestAsync(
                ctPolly => Api.AddFavorite(data, ctPolly),
                ct);

        if (!CheckResponse(response))
            return null;

        var r = response?.Result;
        
        return new()
        {
            Success = r.Success,
            Created = r.Created,
            Message = r.Message,
            Data = r.Data is not null
                       ? FavoriteMapper.Map(r.Data)
                       : null
        };
    }

    /// <summary>
    /// Both ids go into one DeleteFavoriteRequest. Although the return type is nullable, this
    /// method only ever returns true or false, taken from CheckResponse.
    /// </summary>
    public async Task<bool?> RemoveFromFavoriteAsync(int favoriteId, int advertId, CancellationToken ct = default)
    {
        var data = new DeleteFavoriteRequest(favoriteId, advertId);

        var response =
            await HttpService.RequestAsync(
                ctPolly => Api.DeleteFavorite(data, ctPolly),
                ct);

        if (!CheckResponse(response))
            return false;
        
        return true;
    }

    /// <summary>
    /// Skip and take are passed unchanged in the request, and the optional filter is converted to
    /// its request form before sending. The method returns null when the check fails or the
    /// response has no result.
    /// </summary>
    public async Task<GetFavoritesModel?> GetFavoritesAsync(long skip,
                                                            int take,
                                                            FavoriteFilterDto? filter,
                                                            CancellationToken ct = default)
    {
        var data = new GetFavoritesRequest
        {
            Skip = skip,
            Take = take,
            Filter = FavoriteMapper.Map(filter)
        };

        var response =
            await HttpService.RequestAsync(
                ctPolly => Api.GetFavorites(data, ctPolly),
                ct);

        if (!CheckResponse(response))
            return null;
        
        return response?.Result is { } result
                   ? FavoriteMapper.Map(result)
                   : null;
    }

    /// <summary>
    /// A null status is sent as null in the request. The result is only CheckResponse's verdict.
    /// </summary>
    public async Task<bool?> SetFavoriteStatusAsync(long id, int? status, CancellationToken ct = default)
    {
        var data = new SetFavoriteStatusRequest()
        {
            AdvertId = id,
            Status = status
        };

        var response =
            await HttpService.RequestAsync(
                ctPolly => Api.SetFavoriteStatus(data, ctPolly),
                ct);

        return CheckResponse(response);
    }

    /// <summary>
    /// Sends the caller's FavoriteEditDto as it is, with no request object and no mapping.
    /// </summary>
    public async Task<bool?> FavoriteStatusHandleAsync(FavoriteEditDto favorite, CancellationToken ct = default)
    {
        var response =
            await HttpService.RequestAsync(
                ctPolly => Api.FavoriteStatusHandle(favorite, ctPolly),
                ct);
        
        return CheckResponse(response);
    }

    public async Task<bool?> SetFavoriteNoteAsync(int id, string note, CancellationToken ct = default)
    {
        var data = new SetFavoriteCommentRequest()
        {
            AdvertId = id,
            Comment = note
        };

        var response =
            await HttpService.RequestAsync(
                ctPolly => Api.SetFavoriteNote(data, ctPolly),
                ct);

        return CheckResponse(response);
    }

    /// <summary>
    /// Reuses GetFavoritesRequest with only Filter set and wraps it in the bulk-delete request.
    /// Skip and Take are never assigned here.
    /// </summary>
    public async Task<bool> DeleteFavoritesAsync(FavoriteFilterDto? filter, CancellationToken ct = default)
    {
        var data = new GetFavoritesRequest()
        {
            Filter = FavoriteMapper.Map(filter)
        };

        var response =
            await HttpService.RequestAsync(
                ctPolly => Api.DeleteFavorites(new(data), ctPolly),
                ct);

        return CheckResponse(response);
    }

    /// <summary>
    /// Only cars that carry a Favorite are included. Each one becomes a DeleteFavoriteRequest that
    /// pairs the favorite's id with the car's own id. For example, three cars of which one has no
    /// Favorite yield two entries. If no car qualifies, an empty array is still sent.
    /// </summary>
    public async Task<bool> DeleteFavoritesAsync(CarModelDto[] data, CancellationToken ct = default)
    {
        var req = data.Where(a => a.Favorite is not null)
                      .Select(a => new DeleteFavoriteRequest(a.Favorite.Id, a.Id))
                      .ToArray();
        
        var response =
            await HttpService.RequestAsync(
                ctPolly => Api.DeleteFavorites(new(req), ctPolly),
                ct);

        return CheckResponse(response);
    }

    public async Task<DictionaryItemModelDto[]> GetFavoriteStatusesAsync(CancellationToken ct = default)
    {
        var response =
            await HttpService.RequestAsync(
                ctPolly => Api.GetFavoriteStatuses(ctPolly),
                ct);

        // A failed check, or a result that IsNullOrEmpty accepts, yields an empty array rather
        // than null. Otherwise each item is mapped through SearchMapper.
        if (!CheckResponse(response) || response.Result.IsNullOrEmpty())
            return Array.Empty<DictionaryItemModelDto>();
        
        return response.Result
                       .Select(a => SearchMapper.Map(a))
                       .ToArray();
    }
}
