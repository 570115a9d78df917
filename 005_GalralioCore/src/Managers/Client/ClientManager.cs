/*
 * Fetches client reference data (constants, marks, and generations for a model id) from IClientApi
 * and maps each item with ClientMapper. Each method takes the same path: HttpService runs the API
 * call with a token it supplies, BaseManager's CheckResponse gates the response, and the caller
 * gets a tuple whose flag reports that check.
 */
using Galralio.Core.Enums;
using Galralio.Core.Mappers;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Http;
using Galralio.Core.Services.Http.Api;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Managers.Client
{
    public class ClientManager : BaseManager<IClientApi>, IClientManager
    {
        public ClientManager(IClientApi api)
            : base(api)
        { }

        public async Task<(bool IsSuccess, DictionaryConstantsModelDto[] Collection)> GetConstantsAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetConstantsAsync(ctPolly), cancellationToken);
            // On a failed check the collection is null, so callers should test IsSuccess before
            // using the array.
            if (!CheckResponse(response, true, null)) return (false, null);

            // Because of the null-conditional chain, a passing check with a null Result returns
            // (true, null) rather than an empty array.
            return (true, response?
                .Result?
                .Select(item => ClientMapper.Map(item))?
                .ToArray());
        }

        public async Task<(bool IsSuccess, ConstantModelDto[] Collection)> GetMarksAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetMarksAsync(ctPolly), cancellationToken);
            if (!CheckResponse(response, true, null)) return (false, null);

            return (true, response?
                .Result?
                .Select(item => ClientMapper.Map(item))?
                .ToArray());
        }

        public async Task<(bool IsSuccess, ConstantModelDto[] Collection)> GetGenerationsAsync(int modelId, CancellationToken cancellationToken = default)
        {
            // modelId is passed on unchanged; it is not validated here.
            var response = await HttpService.RequestAsync(ctPolly => Api.GetGenerationsAsync(modelId, ctPolly), cancellationToken);
            if (!CheckResponse(response, true, null)) return (false, null);

            return (true, response?
                .Result?
                .Select(item => ClientMapper.Map(item))?
                .ToArray());
        }
    }
}
