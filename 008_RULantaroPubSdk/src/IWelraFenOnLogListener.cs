/*
 * Declares the single Java callback for log messages, attached through ILantaRo.LogListener; its
 * connector routes welraFenOnLog(String) to a handler on IWelraFenOnLogListenerInvoker.
 */
#pragma warning disable 1591

namespace RU.Lantaro.Pub.Sdk {
	[global::Android.Runtime.Register ("ru/lantaro/pub/sdk/WelraFenOnLogListener", "", "RU.Lantaro.Pub.Sdk.IWelraFenOnLogListenerInvoker")]
	public interface IWelraFenOnLogListener : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("welraFenOnLog", "(Ljava/lang/String;)V", "GetWelraFenOnLog_Ljava_lang_String_Handler:RU.Lantaro.Pub.Sdk.IWelraFenOnLogListenerInvoker, TordaVan.Android")]
		void WelraFenOnLog (string message);

	}
}
