/*
 * Finds embedded resources in an assembly by file-name suffix and returns them as a raw stream, as
 * text or as deserialized JSON. Load resolves the name and opens the stream. LoadTextFile and
 * LoadJson wrap Load and turn a missing resource into an empty string or default instead of an
 * exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using static Galralio.Core.Common.Json;
using System.Threading.Tasks;

namespace Galralio.Core.Resources
{
    public class EmbeddedResourceProvider
    {
        public static Stream Load(string name, Type typeFromAssembly = null)
        {
            var assembly = (typeFromAssembly ?? typeof(EmbeddedResourceProvider)).GetTypeInfo().Assembly;
            var fullName = GetFullName(name, assembly.GetManifestResourceNames());

            if (!string.IsNullOrWhiteSpace(fullName))
                return assembly.GetManifestResourceStream(fullName);
            
            return null;
        }
        
        public static string LoadTextFile(string name, Type typeFromAssembly = null)
        {
            using var stream = Load(name, typeFromAssembly);

            if (stream == null) return string.Empty;
            
            using var sr = new StreamReader(stream);
            return sr.ReadToEnd();
        }

        public static async Task<T> LoadJson<T>(string name, Type typeFromAssembly = null)
        {
            await using var stream = Load(name, typeFromAssembly);

            try
            {
                return stream == null ? default : await JsonSerializer.DeserializeAsync<T>(stream, JsonSettings);
            }
            catch (Exception e)
            {
                // A read or parse error also yields default, so callers cannot tell malformed JSON
                // from a missing resource.
                return default;
            }
        }

        private static string GetFullName(string name, string[] resources) {
            if(resources == null) return null;

            // A name qualifies only if it contains ".Resources.", and the first suffix match wins,
            // so a short name such as "a.json" also matches "data.json".
            return resources.FirstOrDefault(n => n.Contains(".Resources.") && n.EndsWith(name));
        }
    }
}
