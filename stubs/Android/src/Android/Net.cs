// Stand-in for Android.Net of Mono.Android: URIs and the connectivity manager, as the app calls them.
using System;
using Android.Runtime;

namespace Android.Net
{
	[Register("android/net/Uri", DoNotGenerateAcw = true)]
	public sealed partial class Uri : Java.Lang.Object
	{
		readonly string text;

		Uri(string text) { this.text = text; }

		public static Uri Parse(string uriString) => new Uri(uriString);
		public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);

		/// <summary>
		/// Only absolute URIs parse; a relative one gives null parts, where Android still reads its
		/// path.
		/// </summary>
		System.Uri Parsed => System.Uri.TryCreate(text, UriKind.Absolute, out var u) ? u : null;
		public string Scheme => Parsed?.Scheme;
		public string Host => Parsed?.Host;
		public string Path => Parsed?.AbsolutePath;
		public string Query => Parsed?.Query.TrimStart('?');
		public string GetQueryParameter(string key)
		{
			foreach (var part in (Query ?? "").Split('&')) {
				var kv = part.Split(new[] { '=' }, 2);
				if (System.Uri.UnescapeDataString(kv[0]) == key)
					return kv.Length > 1 ? System.Uri.UnescapeDataString(kv[1]) : "";
			}
			return null;
		}

		public override string ToString() => text;
	}

	/// <summary>The device's network: connected by Wi-Fi.</summary>
	public sealed partial class ConnectivityManager : Java.Lang.Object
	{
		public Network ActiveNetwork { get; } = new Network();
		public NetworkCapabilities GetNetworkCapabilities(Network network) => network == null ? null : new NetworkCapabilities();
	}

	public sealed partial class Network : Java.Lang.Object { }

	public enum NetCapability { Internet = 12, Validated = 16 }
	public enum TransportType { Cellular = 0, Wifi = 1, Ethernet = 3 }

	public sealed partial class NetworkCapabilities : Java.Lang.Object
	{
		/// <summary>
		/// Every capability reads as present, where Android reports only the network's own.
		/// </summary>
		public bool HasCapability(NetCapability capability) => true;
		public bool HasTransport(TransportType transportType) => transportType == TransportType.Wifi;
	}
}
