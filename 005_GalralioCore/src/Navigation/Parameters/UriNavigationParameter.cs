/*
 * Parses a URI once at construction into a path, an optional numeric id taken from the path, and
 * query values. It keeps these together with optional page type, advert and region ids.
 */
using System;
using System.Collections.Generic;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;

namespace Galralio.Core.Navigation.Parameters
{
    public sealed class UriNavigationParameter : INavigationParameter
    {
        public UriNavigationParameter(Uri uri, PagesTypeEnum? pageType = null,
            int? advertId = null, int? regionId = null)
        {
            // Project extensions split the URI into path and query, each returning a tuple.
            var (uriPath, idFromUriPath) = uri.GetPaths();
            var (queries, queriesStr) = uri.ParseQuery();

            Uri = uri;
            Queries = queries;
            // Missing pieces are normalised: a null query string or path becomes empty, and the
            // path is lower-cased invariantly, so a path of Cars/Search is stored as cars/search.
            // Queries is kept exactly as ParseQuery returned it.
            QueriesStr = queriesStr ?? string.Empty;
            UriPath = uriPath?.ToLowerInvariant() ?? string.Empty;
            IdFromUriPath = idFromUriPath;
            AdvertId = advertId;
            RegionId = regionId;
            PageType = pageType;
        }

        public Uri Uri { get; }
        public IDictionary<string, string[]> Queries { get; }
        public string QueriesStr { get; }
        public string UriPath { get; }
        public long? IdFromUriPath { get; }
        public int? AdvertId { get; }
        public int? RegionId { get; }
        public PagesTypeEnum? PageType { get; }
    }
}
