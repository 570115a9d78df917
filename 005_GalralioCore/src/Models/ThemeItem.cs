/*
 * Pairs a display name and image with an app theme value.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models
{
	public class ThemeItem
	{
		public string Name { get; set; }
		public string Image { get; set; }
		public HOSAppTheme Theme { get; set; }
	}
}
