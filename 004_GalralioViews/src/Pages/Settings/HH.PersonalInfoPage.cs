/*
 * Settings page bound to PersonalInfoPageViewModel by the presentation attribute, built on a
 * toolbar page base.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Settings;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Settings
{
	[PagePresentation(typeof(PersonalInfoPageViewModel), new string[] { })]
	public partial class PersonalInfoPage : ToolbarContentPage<PersonalInfoPageViewModel>
	{
		public PersonalInfoPage() : base(false)
		{
			// Builds the controls declared in this class's generated partial.
			InitializeComponent();
		}
	}
}
