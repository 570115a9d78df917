// Stand-in for Com.Adjust.Sdk.Adjust, the Adjust SDK's entry point: keeps the session callback
// parameters and the tracked events in memory, and, once OnCreate has started it, gives the device
// an attribution id when its first session starts (the app coming to the foreground), as the SDK
// does after its first session. Nothing is sent anywhere.
using System;
using System.Collections.Generic;

namespace Com.Adjust.Sdk
{
	public static class Adjust
	{
		static readonly object gate = new object();
		static readonly Dictionary<string, string> sessionCallbackParameters = new Dictionary<string, string>();
		static readonly List<AdjustEvent> trackedEvents = new List<AdjustEvent>();
		static AdjustConfig config;
		static string adid;
		static bool inForeground;

		public static string Adid
		{
			get { lock (gate) return adid; }
		}

		public static bool IsInForeground
		{
			get { lock (gate) return inForeground; }
		}

		public static IReadOnlyList<AdjustEvent> TrackedEvents
		{
			get { lock (gate) return trackedEvents.ToArray(); }
		}

		public static IReadOnlyDictionary<string, string> SessionCallbackParameters
		{
			get { lock (gate) return new Dictionary<string, string>(sessionCallbackParameters); }
		}

		public static void TrackEvent(AdjustEvent adjustEvent)
		{
			if (adjustEvent == null || string.IsNullOrEmpty(adjustEvent.EventToken))
				return;
			lock (gate)
				trackedEvents.Add(adjustEvent);
		}

		public static void AddSessionCallbackParameter(string key, string value)
		{
			if (string.IsNullOrEmpty(key) || value == null)
				return;
			lock (gate)
				sessionCallbackParameters[key] = value;
		}

		/// <summary>Starts the SDK with the app's settings; sessions count from then on.</summary>
		public static void OnCreate(AdjustConfig adjustConfig)
		{
			lock (gate)
				config ??= adjustConfig;
		}

		public static void OnResume()
		{
			lock (gate) {
				inForeground = true;
				if (config != null)
					adid ??= Guid.NewGuid().ToString("N");
			}
		}

		public static void OnPause()
		{
			lock (gate)
				inForeground = false;
		}
	}
}
