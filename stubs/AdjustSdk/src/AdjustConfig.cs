// Stand-in for Com.Adjust.Sdk.AdjustConfig: the settings that start the Adjust SDK (the app's
// context, its app token and the environment it reports to).
using Android.Content;

namespace Com.Adjust.Sdk
{
	public class AdjustConfig
	{
		public const string EnvironmentProduction = "production";

		public AdjustConfig(Context context, string appToken, string environment)
		{
			Context = context;
			AppToken = appToken;
			Environment = environment;
		}

		public Context Context { get; }
		public string AppToken { get; }
		public string Environment { get; }
	}
}
