using System;
using System.IO;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Models.Http;

namespace Galralio.Core.Services.Http.Interfaces
{
    /// <summary>
    /// Wraps API calls with timeout and retry handling. The generic overload needs a class result;
    /// the other overload reports success as Unit.
    /// </summary>
    public interface IHttpService
    {
        /// <summary>
        /// Callers may pass a null timeout; this is the service's own value for comparison.
        /// </summary>
        TimeSpan DefaultTimeout { get; }
        
        /// <summary>
        /// Вызывайте в конкретном сервисе, чтобы бодро прочитать данные в ответе
        /// </summary>
        Task<HttpResponse<TData>> RequestAsync<TData>(Func<CancellationToken, Task<TData>> operation, CancellationToken ct = default, TimeSpan? timeout = default, RetryPolicyTypes retryPolicy = RetryPolicyTypes.DefaultRetry)
            where TData : class;

        /// <summary>
        /// Вызывайте в конкретном сервисе, чтобы не тонуть в рутине при повторяющихся запросах
        /// </summary>
        Task<HttpResponse<Unit>> RequestAsync(Func<CancellationToken, Task> operation, CancellationToken ct = default, TimeSpan? timeout = default, RetryPolicyTypes retryPolicy = RetryPolicyTypes.DefaultRetry);
        
        /// <summary>
        /// The returned stream belongs to the caller, who must dispose it.
        /// </summary>
        Task<Stream> DownloadFileAsync(string url, CancellationToken ct = default);
    }
}
