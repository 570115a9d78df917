namespace Galralio.Core.Services.Http.Interfaces
{
    /// <summary>
    /// HTTP service for the clickstream (analytics) requests.
    /// </summary>
    public interface IClickstreamHttpService : IHttpService
    {
    }
}
