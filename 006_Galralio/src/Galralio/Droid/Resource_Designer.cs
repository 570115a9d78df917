/*
 * Refreshes Android resource ID values once, on first use of Color.
 */
using Android.Runtime;

namespace Galralio.Droid
{
	
	
	public partial class Resource
	{
		
		public partial class Color
		{
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Private, so Color cannot be instantiated.
			/// </summary>
			private Color()
			{
			}
		}
	}
}
