// Stand-in for Xamarin.Essentials.FilePicker and its file types: this machine has no file
// chooser, so a pick chooses the one document the stand-in offers (a one-page PDF it writes to the
// cache folder); FileResult reads a real file.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FilePickerFileType
    {
        readonly IDictionary<DevicePlatform, IEnumerable<string>> fileTypes;

        public FilePickerFileType(IDictionary<DevicePlatform, IEnumerable<string>> fileTypes)
        {
            this.fileTypes = fileTypes;
        }

        public IEnumerable<string> Value =>
            fileTypes != null && fileTypes.TryGetValue(DeviceInfo.Platform, out var types) ? types : new string[0];
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }

        public FilePickerFileType FileTypes { get; set; }
    }

    public class FileBase
    {
        public FileBase(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; set; }

        public string ContentType { get; set; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }

    public static class FilePicker
    {
        const string SampleDocument = "%PDF-1.4\n1 0 obj <</Type /Catalog /Pages 2 0 R>> endobj\n2 0 obj <</Type /Pages /Kids [3 0 R] /Count 1>> endobj\n3 0 obj <</Type /Page /Parent 2 0 R /MediaBox [0 0 595 842]>> endobj\ntrailer <</Root 1 0 R>>\n%%EOF\n";

        /// <summary>
        /// Ignores the options and always writes and returns the same one-page PDF, where
        /// Xamarin.Essentials shows the system picker and gives null when the user cancels.
        /// </summary>
        public static Task<FileResult> PickAsync(PickOptions options = null)
        {
            var path = Path.Combine(FileSystem.CacheDirectory, "Договор купли-продажи.pdf");
            File.WriteAllText(path, SampleDocument);
            return Task.FromResult(new FileResult(path) { ContentType = "application/pdf" });
        }
    }
}
