/*
 * Text item that pairs a title, handed to the base text item, with a value fixed at construction.
 */
using Galralio.Core.ViewModels.Base.Items;

namespace Galralio.Core.ViewModels.Auction.Items
{
    public class TitleValueItemViewModel : TextItemViewModel
    {
        public TitleValueItemViewModel(string title, string value)
            : base(title) => Value = value;

        public string Value { get; }
    }
}
