/*
 * Opens files, maps between extensions, content types and type ids, and reports whether the file
 * picker needs a permission.
 */
namespace Galralio.Core.Services.Platform
{
    public interface IPlatformFileHelper
    {
        bool NeedPermissionForFilePicker { get; }

        bool OpenFile(string filePath, string title);
        
        string GetFileTypeId(string extension);

        string GetFileExtension(string contentType);
    }
}
