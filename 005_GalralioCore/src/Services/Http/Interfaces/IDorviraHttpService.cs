namespace Galralio.Core.Services.Http.Interfaces
{
    /// <summary>
    /// HTTP service for the Dorvira requests (401 and 403 count as unauthorized).
    /// </summary>
    public interface IDorviraHttpService : IHttpService
    {
    }
}
