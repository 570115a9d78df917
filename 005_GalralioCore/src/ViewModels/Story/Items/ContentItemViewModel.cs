/*
 * Turns a popup content DTO into display data: the icon enum becomes an image resource name, with
 * None and any unlisted value giving an empty name, and the text is copied.
 */
using Galralio.Core.Common;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.ViewModels.Base.Items;

namespace Galralio.Core.ViewModels.Story.Items
{
    public class ContentItemViewModel : BaseItemViewModel<PopupContentDto>
    {
        public ContentItemViewModel(PopupContentDto model) : base(model)
        {
            ImageSource = model.Icon switch
            {
                PopupIcons.Fire => "ic_fire",
                PopupIcons.Checked => "ic_check",
                PopupIcons.Autoteka => "ic_autoteka_full",
                PopupIcons.None => string.Empty,
                _ => string.Empty
            };
            Text = model.Text;

            // Only the Checked icon gets a tint; other icons keep the default Color value.
            if (model.Icon == PopupIcons.Checked)
            {
                ImageColor = CoreColors.TextColor3;
            }
        }

        public string ImageSource { get; }

        public System.Drawing.Color ImageColor { get; }

        public string Text { get; }
    }
}
