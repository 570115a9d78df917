/*
 * Secure string store. The container argument defaults to "secure", the same text as the Container
 * constant, and Set returns a bool.
 */
namespace Galralio.Core.Services.Platform
{
    public interface ISecureStorageService
    {
        protected const string Container = "secure";

	    bool Set(string key, string value, string container = "secure");

        string Get(string key, string defaultValue, string container = "secure");
    }
}
