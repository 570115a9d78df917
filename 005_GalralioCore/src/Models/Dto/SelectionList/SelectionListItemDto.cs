/*
 * Represents one selectable list row that can be created empty or from a ConstantModelDto. The
 * constructor only stores the model and copies neither Id nor Name from it. Only IsChecked raises
 * change notifications, through the Reactive attribute that ReactiveUI.Fody weaves in.
 */
using System.Drawing;
using Galralio.Core.Common;
using Galralio.Core.Models.Dto.Client;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.Models.Dto.SelectionList
{
    public class SelectionListItemDto : ReactiveObject
    {
        public SelectionListItemDto()
        {
        }

        public SelectionListItemDto(ConstantModelDto model)
        {
            Model = model;
        }

        public Color DelimeterColor { get; set; } = CoreColors.DelimiterColor;

        public ConstantModelDto? Model { get; set; }

        public int Id { get; set; }

        public string? Name { get; set; }

        public string? Payload { get; set; }

		[Reactive]
        public bool IsChecked { get; set; }

        /// <summary>
        /// This Color is a string and is separate from the System.Drawing color held in
        /// DelimeterColor.
        /// </summary>
        public string? Color { get; set; }
    }
}
