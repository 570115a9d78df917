/*
 * Gives C# code a view of the Java type ru/lantaro/pub/sdk/LantaRo: read its app id, properties,
 * settings and theme, attach event and log listeners, and start or stop campaigns. Each Register
 * attribute pairs a Java method name and JNI signature with a connector naming a handler getter on
 * ILantaRoInvoker in assembly TordaVan.Android, which the runtime uses to route calls across JNI.
 * Warning 1591 is switched off because the public members carry almost no XML docs.
 */
#pragma warning disable 1591

namespace RU.Lantaro.Pub.Sdk {
	/// <summary>
	/// The third argument names the invoker type used to wrap Java objects that come back typed as
	/// this interface.
	/// </summary>
	[global::Android.Runtime.Register ("ru/lantaro/pub/sdk/LantaRo", "", "RU.Lantaro.Pub.Sdk.ILantaRoInvoker")]
	public interface ILantaRo : global::Android.Runtime.IJavaObject {

		string AppId {
			[global::Android.Runtime.Register ("getAppId", "()Ljava/lang/String;", "GetGetAppIdHandler:RU.Lantaro.Pub.Sdk.ILantaRoInvoker, TordaVan.Android")] get;
		}

		/// <summary>
		/// The setter passes a managed listener to Java through setCampaignListener, and the getter
		/// returns whatever Java currently holds, as an IWelraFenOnEventsListener.
		/// </summary>
		IWelraFenOnEventsListener CampaignListener {
			[global::Android.Runtime.Register ("getCampaignListener", "()Lru/lantaro/pub/sdk/WelraFenOnEventsListener;", "GetGetCampaignListenerHandler:RU.Lantaro.Pub.Sdk.ILantaRoInvoker, TordaVan.Android")] get;
			[global::Android.Runtime.Register ("setCampaignListener", "(Lru/lantaro/pub/sdk/WelraFenOnEventsListener;)V", "GetSetCampaignListener_Lru_lantaro_pub_sdk_WelraFenOnEventsListener_Handler:RU.Lantaro.Pub.Sdk.ILantaRoInvoker, TordaVan.Android")] set;
		}

		IWelraFenOnLogListener LogListener {
			[global::Android.Runtime.Register ("getLogListener", "()Lru/lantaro/pub/sdk/WelraFenOnLogListener;", "GetGetLogListenerHandler:RU.Lantaro.Pub.Sdk.ILantaRoInvoker, TordaVan.Android")] get;
			[global::Android.Runtime.Register ("setLogListener", "(Lru/lantaro/pub/sdk/WelraFenOnLogListener;)V", "GetSetLogListener_Lru_lantaro_pub_sdk_WelraFenOnLogListener_Handler:RU.Lantaro.Pub.Sdk.ILantaRoInvoker, TordaVan.Android")] set;
		}

		/// <summary>
		/// Bound from getProperties, whose ()Ljava/util/Map; signature returns a Java map; the
		/// binding presents it as string keys to string values and declares no setter.
		/// </summary>
		global::System.Collections.Generic.IDictionary<string, string> Properties {
			[global::Android.Runtime.Register ("getProperties", "()Ljava/util/Map;", "GetGetPropertiesHandler:RU.Lantaro.Pub.Sdk.ILantaRoInvoker, TordaVan.Android")] get;
		}

		WelraFenSettings Settings {
			[global::Android.Runtime.Register ("getSettings", "()Lru/lantaro/pub/sdk/WelraFenSettings;", "GetGetSettingsHandler:RU.Lantaro.Pub.Sdk.ILantaRoInvoker, TordaVan.Android")] get;
		}

		WelraFenTheme Theme {
			[global::Android.Runtime.Register ("getTheme", "()Lru/lantaro/pub/sdk/WelraFenTheme;", "GetGetThemeHandler:RU.Lantaro.Pub.Sdk.ILantaRoInvoker, TordaVan.Android")] get;
			[global::Android.Runtime.Register ("setTheme", "(Lru/lantaro/pub/sdk/WelraFenTheme;)V", "GetSetTheme_Lru_lantaro_pub_sdk_WelraFenTheme_Handler:RU.Lantaro.Pub.Sdk.ILantaRoInvoker, TordaVan.Android")] set;
		}

		/// <summary>
		/// eventName selects which survey the Java side tries to start; when none matches,
		/// WelraFenNoCampaignToStart is raised with that name.
		/// </summary>
		[global::Android.Runtime.Register ("startCampaign", "(Ljava/lang/String;)V", "GetStartCampaign_Ljava_lang_String_Handler:RU.Lantaro.Pub.Sdk.ILantaRoInvoker, TordaVan.Android")]
		void StartCampaign (string eventName);

		/// <summary>
		/// The ()V signature means stopCampaign takes no arguments and returns nothing, so it
		/// carries no campaign id or event name.
		/// </summary>
		[global::Android.Runtime.Register ("stopCampaign", "()V", "GetStopCampaignHandler:RU.Lantaro.Pub.Sdk.ILantaRoInvoker, TordaVan.Android")]
		void StopCampaign ();

	}
}
