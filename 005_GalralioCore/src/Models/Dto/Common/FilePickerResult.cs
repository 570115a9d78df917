using System;
using System.IO;
using System.Threading.Tasks;

namespace Galralio.Core.Models.Dto.Common
{
    /// <summary>
    /// The result of the file picker.
    /// </summary>
    public class FilePickerResult : IDisposable
    {
        private readonly IDisposable _disposableObject;
        private readonly Func<Task<Stream>> _openReadAsyncFuc;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">File name.</param>
        /// <param name="extension">File extention.</param>
        /// <param name="contentType">File content type.</param>
        /// <param name="disposable">Disposable object.</param>
        /// <param name="openReadAsyncFuc">A function to open a stream of reading.</param>
        public FilePickerResult(string name, string extension, string contentType, Func<Task<Stream>> openReadAsyncFuc, IDisposable disposable = null)
        {
            Name = name;
            // The function is not null-checked, so OpenReadAsync throws if none was given. Each
            // call opens a new stream, which the caller owns.
            _openReadAsyncFuc = openReadAsyncFuc;
            // The leading dot is added here, so the extension must be passed without one, or it
            // ends up doubled as "..txt". Blank input gives an empty string.
            Extension = !string.IsNullOrWhiteSpace(extension) ? "." + extension : string.Empty;
            ContentType = contentType;

            _disposableObject = disposable;
        }

        /// <summary>
        /// File name.
        /// In contrast to the fully qualified name that contains a directory structure in its name,
        /// the file name shows only the file itself and its extension. Name is the last part of
        /// the fully qualified name and it determines whether the file has a primary file name, and/or an extension.
        /// </summary>
        public string Name { get; }
        
        /// <summary>
        /// File extension.
        /// The extension is the part of the file name which is following the final point and the following characters
        /// (ex: ".txt"). It includes the dot, unless name is of length 0.
        /// </summary>
        public string Extension { get; }
        
        /// <summary>
        /// File content type.
        /// </summary>
        public string ContentType { get; }

        /// <inheritdoc />
        public void Dispose()
        {
            // Disposal is optional; with no disposable passed this does nothing, and repeated
            // calls simply forward to the wrapped object.
            _disposableObject?.Dispose();
        }

        /// <summary>
        /// Opens a stream of data to read.
        /// </summary>
        public Task<Stream> OpenReadAsync() => _openReadAsyncFuc.Invoke();
    }
}
