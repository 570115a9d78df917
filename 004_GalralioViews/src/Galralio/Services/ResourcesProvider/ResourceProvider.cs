/*
 * Returns an application resource's string form by key, or an empty string when there is no app,
 * the key is empty or missing, or the value is null.
 */
using Galralio.Core.Common;
using Xamarin.Forms;

namespace Galralio.Services.ResourcesProvider
{
	public class ResourceProvider : IResourceProvider
	{
		public string GetString(string resourceKey)
		{
			if (Application.Current != null && !string.IsNullOrEmpty(resourceKey) && Application.Current.Resources.TryGetValue(resourceKey, out var value))
			{
				return value?.ToString() ?? string.Empty;
			}

			return string.Empty;
		}
	}
}
