// Stand-in for the marketplace backend's /Image controller (the app's IImageApi): galleries of
// uploaded images kept in memory with their bytes (created, uploaded to, listed, downloaded as an
// attachment, removed); the garage's file galleries (FileBinaryApi) are kept the same way.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.StaticFiles;

namespace Server
{
    /// <summary>
    /// An uploaded image or file: its gallery, the code it is fetched by, its name and bytes.
    /// </summary>
    public class StoredBinary
    {
        public int Id { get; set; }
        public int GalleryId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string ContentType { get; set; }
        public string Extension { get; set; }
        public byte[] Bytes { get; set; }
        public int? Tag { get; set; }
    }

    public partial class Store
    {
        private readonly Dictionary<int, int> _galleryOwners = new Dictionary<int, int>();
        private readonly List<StoredBinary> _binaries = new List<StoredBinary>();
        private int _lastGalleryId;
        private int _lastBinaryId;

        /// <summary>A new empty gallery of the user's; its id.</summary>
        public int NewGallery(User user)
        {
            lock (_gate)
            {
                _galleryOwners[++_lastGalleryId] = user.Id;
                return _lastGalleryId;
            }
        }

        public bool OwnsGallery(User user, int galleryId)
        {
            lock (_gate)
            {
                return _galleryOwners.TryGetValue(galleryId, out var owner) && owner == user.Id;
            }
        }

        /// <summary>Keeps the first file of the request's form in the gallery; null when none came.</summary>
        public async Task<StoredBinary> AddBinaryAsync(int galleryId, HttpRequest request, int? tag = null)
        {
            var file = request.HasFormContentType ? (await request.ReadFormAsync()).Files.FirstOrDefault() : null;
            if (file == null)
            {
                return null;
            }

            using var bytes = new MemoryStream();
            await file.CopyToAsync(bytes);
            lock (_gate)
            {
                var item = new StoredBinary
                {
                    Id = ++_lastBinaryId,
                    GalleryId = galleryId,
                    Code = Guid.NewGuid().ToString("N"),
                    Name = file.FileName,
                    // A name sent without its extension gets the one of its content type.
                    Extension = Path.HasExtension(file.FileName)
                        ? Path.GetExtension(file.FileName)
                        : new FileExtensionContentTypeProvider().Mappings.FirstOrDefault(m => m.Value == file.ContentType).Key,
                    ContentType = string.IsNullOrEmpty(file.ContentType) ? "application/octet-stream" : file.ContentType,
                    Bytes = bytes.ToArray(),
                    Tag = tag
                };
                _binaries.Add(item);
                return item;
            }
        }

        public List<StoredBinary> Album(User user, int galleryId)
        {
            lock (_gate)
            {
                return OwnsGallery(user, galleryId) ? _binaries.Where(b => b.GalleryId == galleryId).ToList() : new List<StoredBinary>();
            }
        }

        /// <summary>The user's image or file of that code or id.</summary>
        public StoredBinary FindBinary(User user, Func<StoredBinary, bool> which)
        {
            lock (_gate)
            {
                return _binaries.FirstOrDefault(b => which(b) && OwnsGallery(user, b.GalleryId));
            }
        }

        public void RemoveBinary(StoredBinary item)
        {
            lock (_gate)
            {
                _binaries.Remove(item);
            }
        }

        /// <summary>
        /// The bytes as an attachment under the name (with the file's own extension when a rename
        /// left it out), the way the app saves a download.
        /// </summary>
        public static IResult Attachment(StoredBinary item) =>
            item == null
                ? Results.NotFound()
                : Results.File(item.Bytes, item.ContentType,
                    Path.HasExtension(item.Name) ? item.Name : item.Name + item.Extension);
    }
}

namespace Server.Api
{
    public static class ImageApi
    {
        public static void Map(IEndpointRouteBuilder app)
        {
            var g = app.MapGroup("/Image").RequireAuthorization();

            g.MapPost("/CreateGallery", (Store store, HttpContext context) =>
                WithUser(store, context, user => Results.Json(store.NewGallery(user))));
            g.MapPost("/Upload/{galleryId}", async (int galleryId, int? tag, Store store, HttpContext context) =>
            {
                var user = store.CurrentUser(context);
                if (user == null || !store.OwnsGallery(user, galleryId))
                {
                    return Replies.Refused("Галерея не найдена");
                }

                var image = await store.AddBinaryAsync(galleryId, context.Request, tag);
                if (image == null)
                {
                    return Replies.Refused("Файл не получен");
                }

                store.Console.WriteLine($"[image] user {user.Id} uploaded {image.Name} to gallery {galleryId}");
                return Results.Json(new[] { Model(image, context) });
            });
            g.MapGet("/Album/{galleryId}", (int galleryId, Store store, HttpContext context) =>
                WithUser(store, context, user => Results.Json(store.Album(user, galleryId).Select(image => Model(image, context)))));
            g.MapGet("/{code}", (string code, Store store, HttpContext context) =>
                WithUser(store, context, user => Store.Attachment(store.FindBinary(user, b => b.Code == code))));
            g.MapDelete("/{code}", (string code, Store store, HttpContext context) =>
                WithUser(store, context, user =>
                {
                    var image = store.FindBinary(user, b => b.Code == code);
                    if (image == null)
                    {
                        return Results.NotFound();
                    }

                    store.RemoveBinary(image);
                    store.Console.WriteLine($"[image] user {user.Id} removed {image.Name} from gallery {image.GalleryId}");
                    return Results.Ok();
                }));
        }

        private static IResult WithUser(Store store, HttpContext context, Func<User, IResult> action)
        {
            var user = store.CurrentUser(context);
            return user == null ? Results.Unauthorized() : action(user);
        }

        /// <summary>The image in the shape of the app's ImageBinaryModel, fetched from this server.</summary>
        private static object Model(StoredBinary image, HttpContext context)
        {
            var url = $"{context.Request.Scheme}://{context.Request.Host}/Image/{image.Code}";
            return new { id = image.Id, name = image.Name, url, thumbnail = url, tag = image.Tag, code = image.Code };
        }
    }
}
