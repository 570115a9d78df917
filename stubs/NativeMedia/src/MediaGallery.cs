// Stand-in for NativeMedia's MediaGallery: this machine has neither a photo gallery nor a camera,
// so a gallery pick chooses the one photo the stand-in offers (a 1x1 GIF made here) and a capture
// is reported as unsupported.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace NativeMedia
{
    public enum MediaFileType
    {
        Image,
        Video
    }

    public interface IMediaFile : IDisposable
    {
        string NameWithoutExtension { get; }

        string Extension { get; }

        string ContentType { get; }

        MediaFileType? Type { get; }

        Task<Stream> OpenReadAsync();
    }

    public interface IMediaPickResult
    {
        IEnumerable<IMediaFile> Files { get; }
    }

    public class MediaPickRequest
    {
        public MediaPickRequest(int selectionLimit = 1, params MediaFileType[] types)
        {
            SelectionLimit = selectionLimit > 0 ? selectionLimit : 1;
            Types = types;
        }

        public int SelectionLimit { get; }

        public MediaFileType[] Types { get; }

        public string Title { get; set; }
    }

    public static class MediaGallery
    {
        /// <summary>
        /// Always false in this stub; NativeMedia reports whether the device can take a photo.
        /// </summary>
        public static bool CheckCapturePhotoSupport() => false;

        public static Task<IMediaPickResult> PickAsync(MediaPickRequest request, CancellationToken token = default)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            token.ThrowIfCancellationRequested();
            // Shows no picker and ignores the limit, types and title: every call gives the one
            // sample photo, unlike NativeMedia, which opens the system gallery.
            return Task.FromResult<IMediaPickResult>(new PickResult());
        }

        public static Task<IMediaFile> CapturePhotoAsync(CancellationToken token = default)
        {
            token.ThrowIfCancellationRequested();
            return Task.FromResult<IMediaFile>(null);
        }

        sealed class PickResult : IMediaPickResult
        {
            public IEnumerable<IMediaFile> Files { get; } = new IMediaFile[] { new SamplePhoto() };
        }

        sealed class SamplePhoto : IMediaFile
        {
            static int count;

            public string NameWithoutExtension { get; } = "IMG_" + Interlocked.Increment(ref count);

            public string Extension => "gif";

            public string ContentType => "image/gif";

            public MediaFileType? Type => MediaFileType.Image;

            public Task<Stream> OpenReadAsync() =>
                Task.FromResult<Stream>(new MemoryStream(Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==")));

            public void Dispose()
            {
            }
        }
    }
}
