/*
 * Plain data holder pairing an action's name with a destructive flag.
 */
namespace Galralio.Core.Models
{
	public class ActionItem
	{
		public string Name { get; set; }

		public bool IsDestructive { get; set; }
	}
}
