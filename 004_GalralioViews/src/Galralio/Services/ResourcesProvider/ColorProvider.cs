/*
 * Maps an application resource key to a System.Drawing color through its hex text, returning black
 * when there is no app, the key is empty or the key is missing.
 */
using Galralio.Core.Common;
using Xamarin.Forms;
using Color = System.Drawing.Color;

namespace Galralio.Services.ResourcesProvider
{
	public class ColorProvider : IColorProvider
	{
		public Color GetColor(string colorKey)
		{
			if (Application.Current != null && !string.IsNullOrEmpty(colorKey) && Application.Current.Resources.TryGetValue(colorKey, out var color))
			{
				return CoreColors.FromHex(((Xamarin.Forms.Color)color).ToHex());
			}

			return Color.Black;
		}
	}
}
