// Stand-in for the partner SDK's Java classes ru.lantaro.pub.sdk.LantaRo (with its Companion)
// on the phone stand-in's Java VM: the SDK object that part 008 binds. It holds the app id,
// listeners and user properties; with no campaign server here, no campaign is ever found to
// start, and the listeners are told so.
using System.Collections;
using Java.Interop;

namespace RU.Lantaro.Pub.Sdk.Jar
{
	[JavaClass("ru/lantaro/pub/sdk/LantaRo")]
	public abstract class LantaRo
	{
		[JavaMember("Instance", "Lru/lantaro/pub/sdk/LantaRo$Companion;")]
		public static readonly Companion Instance = new Companion();

		[JavaClass("ru/lantaro/pub/sdk/LantaRo$Companion")]
		public sealed class Companion
		{
			readonly Sdk sdk = new Sdk();

			[JavaMember("getSdk", "()Lru/lantaro/pub/sdk/LantaRo;")]
			public LantaRo GetSdk() => sdk;

			[JavaMember("setup", "(Landroid/app/Application;Ljava/lang/String;Lru/lantaro/pub/sdk/WelraFenSettings;Lru/lantaro/pub/sdk/WelraFenOnEventsListener;Lru/lantaro/pub/sdk/WelraFenOnLogListener;)V")]
			public void Setup(object application, string appId, object settings, object campaignListener, object logListener)
			{
				sdk.AppId = appId;
				sdk.Settings = settings;
				sdk.CampaignListener = campaignListener;
				sdk.LogListener = logListener;
				sdk.Log("setup " + appId);
				if (campaignListener != null)
					JavaVm.Call(campaignListener, "welraFenOnReady", "()V");
			}
		}

		[JavaMember("getAppId", "()Ljava/lang/String;")]
		public string GetAppId() => AppId;

		internal string AppId;

		[JavaMember("getProperties", "()Ljava/util/Map;")]
		public Hashtable GetProperties() => Properties;

		internal readonly Hashtable Properties = new Hashtable();
		internal object Settings;
		internal object CampaignListener;
		internal object LogListener;

		[JavaMember("startCampaign", "(Ljava/lang/String;)V")]
		public void StartCampaign(string eventName)
		{
			Log("startCampaign " + eventName);
			if (CampaignListener != null)
				JavaVm.Call(CampaignListener, "welraFenNoCampaignToStart", "(Ljava/lang/String;)V", eventName);
		}

		[JavaMember("stopCampaign", "()V")]
		public void StopCampaign() => Log("stopCampaign");

		internal void Log(string message)
		{
			if (LogListener != null)
				JavaVm.Call(LogListener, "welraFenOnLog", "(Ljava/lang/String;)V", message);
		}

		sealed class Sdk : LantaRo
		{
		}
	}
}
