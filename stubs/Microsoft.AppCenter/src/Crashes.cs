// Stand-in for Microsoft.AppCenter.Crashes: handled errors and the attachments a crash report
// carries; nothing leaves the process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Microsoft.AppCenter.Crashes
{
    public delegate IEnumerable<ErrorAttachmentLog> GetErrorAttachmentsCallback(ErrorReport report);

    public class ErrorReport
    {
        public ErrorReport(Exception exception)
        {
            Id = Guid.NewGuid().ToString();
            Exception = exception;
            AppErrorTime = DateTimeOffset.Now;
        }

        public string Id { get; }

        public Exception Exception { get; }

        public DateTimeOffset AppErrorTime { get; }
    }

    public class ErrorAttachmentLog
    {
        private ErrorAttachmentLog(byte[] data, string fileName, string contentType)
        {
            Data = data;
            FileName = fileName;
            ContentType = contentType;
        }

        public byte[] Data { get; }

        public string FileName { get; }

        public string ContentType { get; }

        public static ErrorAttachmentLog AttachmentWithText(string text, string fileName) =>
            new(Encoding.UTF8.GetBytes(text ?? string.Empty), fileName, "text/plain");
    }

    public static class Crashes
    {
        /// <summary>
        /// Only stored in this stub; App Center Crashes calls it to get the attachments of each
        /// crash report it sends.
        /// </summary>
        public static GetErrorAttachmentsCallback GetErrorAttachments { get; set; }

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null, params ErrorAttachmentLog[] attachments)
        {
            if (exception == null || !AppCenter.IsStarted(typeof(Crashes)))
                return;

            var props = properties == null ? string.Empty : " " + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            var count = attachments?.Length ?? 0;
            // Only logs the error, its properties and the count of attachments, unlike App Center
            // Crashes, which sends the handled error and its attachments to the App Center
            // service.
            AppCenter.Log(LogLevel.Error, $"Error {exception.GetType().Name}: {exception.Message}{props} ({count} attachments)");
        }
    }
}
