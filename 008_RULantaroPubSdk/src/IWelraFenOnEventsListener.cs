/*
 * Declares the callbacks Java invokes on a campaign listener: ready, campaign start, field values,
 * finish, termination, and the case where no campaign fits an event name. Managed classes
 * implement it and are passed to ILantaRo.CampaignListener; each Register attribute ties a Java
 * callback name and JNI signature to a marshaling handler on IWelraFenOnEventsListenerInvoker.
 */
#pragma warning disable 1591

namespace RU.Lantaro.Pub.Sdk {
	[global::Android.Runtime.Register ("ru/lantaro/pub/sdk/WelraFenOnEventsListener", "", "RU.Lantaro.Pub.Sdk.IWelraFenOnEventsListenerInvoker")]
	public interface IWelraFenOnEventsListener : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Each connector string must match a handler method on the invoker and the assembly name
		/// TordaVan.Android, or the Java callback cannot be routed to managed code.
		/// </summary>
		[global::Android.Runtime.Register ("welraFenNoCampaignToStart", "(Ljava/lang/String;)V", "GetWelraFenNoCampaignToStart_Ljava_lang_String_Handler:RU.Lantaro.Pub.Sdk.IWelraFenOnEventsListenerInvoker, TordaVan.Android")]
		void WelraFenNoCampaignToStart (string eventName);

		/// <summary>
		/// The signature (ILjava/lang/String;Ljava/util/Map;)V carries an int, a string and a Java
		/// map; the map arrives as string keys to string arrays and may be null, so implementations
		/// must check it before reading.
		/// </summary>
		[global::Android.Runtime.Register ("welraFenOnFieldsEvent", "(ILjava/lang/String;Ljava/util/Map;)V", "GetWelraFenOnFieldsEvent_ILjava_lang_String_Ljava_util_Map_Handler:RU.Lantaro.Pub.Sdk.IWelraFenOnEventsListenerInvoker, TordaVan.Android")]
		void WelraFenOnFieldsEvent (int campaignId, string eventName, global::System.Collections.Generic.IDictionary<string, string[]>? fieldValues);

		[global::Android.Runtime.Register ("welraFenOnFinishCampaign", "(ILjava/lang/String;)V", "GetWelraFenOnFinishCampaign_ILjava_lang_String_Handler:RU.Lantaro.Pub.Sdk.IWelraFenOnEventsListenerInvoker, TordaVan.Android")]
		void WelraFenOnFinishCampaign (int campaignId, string eventName);

		[global::Android.Runtime.Register ("welraFenOnReady", "()V", "GetWelraFenOnReadyHandler:RU.Lantaro.Pub.Sdk.IWelraFenOnEventsListenerInvoker, TordaVan.Android")]
		void WelraFenOnReady ();

		[global::Android.Runtime.Register ("welraFenOnStartCampaign", "(ILjava/lang/String;)V", "GetWelraFenOnStartCampaign_ILjava_lang_String_Handler:RU.Lantaro.Pub.Sdk.IWelraFenOnEventsListenerInvoker, TordaVan.Android")]
		void WelraFenOnStartCampaign (int campaignId, string eventName);

		/// <summary>
		/// The trailing II in the signature carries terminatedPage and totalPages as two Java ints,
		/// in that order.
		/// </summary>
		[global::Android.Runtime.Register ("welraFenOnTerminateCampaign", "(ILjava/lang/String;II)V", "GetWelraFenOnTerminateCampaign_ILjava_lang_String_IIHandler:RU.Lantaro.Pub.Sdk.IWelraFenOnEventsListenerInvoker, TordaVan.Android")]
		void WelraFenOnTerminateCampaign (int campaignId, string eventName, int terminatedPage, int totalPages);

	}
}
