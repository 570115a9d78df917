/*
 * Gives callers one entry point that maps a response to null on success, or to a built
 * RestException for a non-success status, using the settings fixed at construction.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Refit;

namespace Galralio.Core.Common.Rest
{
    public class RestExceptionFactory
    {
        private readonly RefitSettings _refitSettings;
        private readonly TypeHttpClient _typeHttpClient;

        public RestExceptionFactory(RefitSettings refitSettings, TypeHttpClient typeHttpClient)
        {
            _refitSettings = refitSettings;
            _typeHttpClient = typeHttpClient;
        }

        /// <summary>
        /// Success codes (200–299) skip reading the body entirely and complete at once with null.
        /// </summary>
        public Task<Exception> CreateAsync(HttpResponseMessage responseMessage)
        {
            return responseMessage.IsSuccessStatusCode
                ? Task.FromResult<Exception>(null)
                : RestException.CreateAsync(responseMessage, _refitSettings, _typeHttpClient);
        }
    }
}
