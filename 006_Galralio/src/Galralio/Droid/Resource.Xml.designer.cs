#pragma warning disable 1591

namespace Galralio.Droid {
	
	
	/// <summary>
	/// Class containing all references to application resources compiled in the assembly
	/// </summary>
	public partial class Resource {
		
		public partial class Styleable {
			private Styleable() {
			}
		}
		
		public class Xml {
			public const int backup_rules = 2132017152;
			
			public const int backup_rules_v31 = 2132017153;
			
			public const int file_provider_file_paths = 2132017154;
			
			public const int file_provider_paths = 2132017155;
			
			public const int image_share_filepaths = 2132017156;
			
			public const int xamarin_essentials_fileprovider_file_paths = 2132017157;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
