// Stand-in for the marketplace backend's /FileBinary controller (the app's IFileBinaryApi): the
// files of a gallery (a garage car's documents) listed, downloaded as an attachment by code or by
// id and name, and renamed; the files themselves are kept with the images (ImageApi).
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class FileBinaryApi
    {
        public class RenameBody { public int? Id { get; set; } public string FileName { get; set; } }

        public static void Map(IEndpointRouteBuilder app)
        {
            var g = app.MapGroup("/FileBinary").RequireAuthorization();

            g.MapGet("/Album/{galleryId}", (int galleryId, Store store, HttpContext context) =>
                WithUser(store, context, user => Results.Json(store.Album(user, galleryId).Select(FileDto))));
            g.MapGet("/Download", (int id, string fileName, Store store, HttpContext context) =>
                WithUser(store, context, user => Store.Attachment(store.FindBinary(user, b => b.Id == id && b.Name == fileName))));
            g.MapGet("/{id}", (string id, Store store, HttpContext context) =>
                WithUser(store, context, user =>
                {
                    var file = store.FindBinary(user, b => b.Code == id);
                    store.Console.WriteLine($"[file] user {user.Id} downloads \"{file?.Name}\"");
                    return Store.Attachment(file);
                }));
            g.MapPost("/Rename", (RenameBody body, Store store, HttpContext context) =>
                WithUser(store, context, user =>
                {
                    var file = store.FindBinary(user, b => b.Id == body.Id);
                    if (file == null)
                    {
                        return Results.NotFound();
                    }

                    if (string.IsNullOrWhiteSpace(body.FileName))
                    {
                        return Replies.Refused("Укажите название");
                    }

                    store.Console.WriteLine($"[file] user {user.Id} renamed \"{file.Name}\" to \"{body.FileName}\"");
                    file.Name = body.FileName.Trim();
                    return Results.Ok();
                }));
        }

        private static IResult WithUser(Store store, HttpContext context, Func<User, IResult> action)
        {
            var user = store.CurrentUser(context);
            return user == null ? Results.Unauthorized() : action(user);
        }

        /// <summary>The file in the shape of the app's FileDto.</summary>
        public static object FileDto(StoredBinary file) =>
            new { id = file.Id, galleryId = file.GalleryId, name = file.Name, code = file.Code, previewUrl = (string)null };
    }
}
