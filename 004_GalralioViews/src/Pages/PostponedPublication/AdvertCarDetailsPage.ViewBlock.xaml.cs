/*
 * Defines a private helper type for AdvertCarDetailsPage that passes a page element and a name to
 * its BaseDto base and adds a settable viewed flag.
 */
using Galralio.Core.Models.Dto;
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.PostponedPublication
{
    public partial class AdvertCarDetailsPage : TransparentToolbarContentPage<AdvertCarDetailsPageViewModel>
    {

        /// <summary>
        /// Pairs a page element with a display name through BaseDto.
        /// </summary>
        private class ViewBlock : BaseDto<VisualElement>
        {
            /// <summary>
            /// Both arguments go straight to the base constructor, with no checks here.
            /// </summary>
            public ViewBlock(VisualElement id, string name)
                : base(id, name)
            {
            }

            /// <summary>
            /// Starts false, and nothing in this type changes it.
            /// </summary>
            public bool IsViewed { get; set; }
        }
    }
}
