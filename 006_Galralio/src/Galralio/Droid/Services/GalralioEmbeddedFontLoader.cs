using System;
using System.IO;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galralio.Droid.Services
{
    public class GalralioEmbeddedFontLoader : IEmbeddedFontLoader
    {
        /// <summary>
        /// Fonts are copied once to the app data folder and reused while the file length matches
        /// the embedded stream.
        /// </summary>
        public (bool success, string filePath) LoadFont(EmbeddedFont font)
        {
            string cacheDir = FileSystem.AppDataDirectory;
            var path = Path.Combine(cacheDir, font.FontName);

            // Если файл уже существует, то не создаем заново
            var directFontFile = new FileInfo(path);
            if (directFontFile.Exists && directFontFile.Length == font.ResourceStream.Length)
            {
                return (true, path);
            }

            try
            {
                using var fileStream = File.Create(path);
                font.ResourceStream.CopyTo(fileStream);

                return (true, path);
            }
            catch (Exception)
            {
                // Делаем откат чтобы файл появился снова или не был битым при следующем запуске
                File.Delete(path);
            }

            return (false, null);
        }
    }
}
