// Stand-in for the Android platform's dependencies that Xamarin.Forms itself asks for: the
// system resources (the Device.Styles text styles) and the deserializer that keeps
// Application.Properties, stored in the app's files folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

[assembly: Xamarin.Forms.Dependency(typeof(Xamarin.Forms.Platform.Android.ResourcesProvider))]
[assembly: Xamarin.Forms.Dependency(typeof(Xamarin.Forms.Platform.Android.Deserializer))]

namespace Xamarin.Forms.Platform.Android
{
	[Preserve(AllMembers = true)]
	public sealed class ResourcesProvider : ISystemResourcesProvider
	{
		ResourceDictionary dictionary;

		public IResourceDictionary GetSystemResources()
		{
			if (dictionary != null)
				return dictionary;
			// Sizes here are fixed numbers; the real Android provider builds these styles from the
			// theme's text appearance attributes.
			dictionary = new ResourceDictionary {
				[Device.Styles.TitleStyleKey] = Style(24),
				[Device.Styles.SubtitleStyleKey] = Style(16),
				[Device.Styles.BodyStyleKey] = Style(14),
				[Device.Styles.CaptionStyleKey] = Style(12),
				[Device.Styles.ListItemTextStyleKey] = Style(16),
				[Device.Styles.ListItemDetailTextStyleKey] = Style(14),
			};
			return dictionary;
		}

		static Style Style(double size) => new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } };
	}

	[Preserve(AllMembers = true)]
	public sealed class Deserializer : IDeserializer
	{
		const string PropertyStoreFile = "PropertyStore.forms";

		static string StorePath
		{
			get {
				// The store lives in a data/files folder under the app's base directory; the real
				// deserializer keeps it in the app's isolated storage.
				var dir = Path.Combine(AppContext.BaseDirectory, "data", "files");
				Directory.CreateDirectory(dir);
				return Path.Combine(dir, PropertyStoreFile);
			}
		}

		public Task<IDictionary<string, object>> DeserializePropertiesAsync() => Task.Run(() => {
			if (!File.Exists(StorePath))
				return (IDictionary<string, object>)null;
			try {
				using var stream = File.OpenRead(StorePath);
				if (stream.Length == 0)
					return null;
				var serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
				return (IDictionary<string, object>)serializer.ReadObject(stream);
			} catch (Exception e) when (e is SerializationException || e is IOException) {
				Console.Error.WriteLine("W/Xamarin.Forms: Could not deserialize properties: " + e.Message);
				return null;
			}
		});

		public Task SerializePropertiesAsync(IDictionary<string, object> properties) => Task.Run(() => {
			var temp = StorePath + ".tmp";
			using (var stream = File.Create(temp)) {
				var serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
				serializer.WriteObject(stream, new Dictionary<string, object>(properties));
			}
			File.Copy(temp, StorePath, true);
			File.Delete(temp);
		});
	}
}
