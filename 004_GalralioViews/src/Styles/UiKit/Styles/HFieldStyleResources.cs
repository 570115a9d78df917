/*
 * Resource dictionary whose entries come from its XAML markup, which the constructor loads.
 */
using Xamarin.Forms;
using Galralio.Core.Common.Inputs;
using Galralio.Views.Controls.UiKit.Inputs.Fields;
using Galralio.Views.Controls.UiKit.Inputs.Fields.Base;
using Galralio.Views.Controls.Texts;

#pragma warning disable RCS1163, IDE0060
namespace Galralio.Views.Styles.UiKit.Styles {
	public partial class HFieldStyleResources : ResourceDictionary {
		public HFieldStyleResources() {
            // Fills the dictionary from markup; without this call it holds no entries.
            InitializeComponent();
		}
	}
}
