/*
 * Platform hook with a single call that clears all cookies.
 */
namespace Galralio.Core.Services.Platform
{
    public interface ICookiesHelper
    {
        void ClearAll();
    }
}
