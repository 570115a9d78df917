/*
 * Text item that holds a title, a value and two visibility flags, all fixed when it is
 * constructed. By default it is hidden, but IsEvaluateVisible is true.
 */
using Galralio.Core.ViewModels.Base.Items;

namespace Galralio.Core.ViewModels.Search.Items
{
    public class TitleVisibleValueItemViewModel : TextItemViewModel
    {
        public TitleVisibleValueItemViewModel(string title, string value, bool isVisible = false, bool isEvaluateVisible = true)
            : base(title)
        {
            Value = value;
            IsVisible = isVisible;
            IsEvaluateVisible = isEvaluateVisible;
        }

        public string Value { get; }

        public bool IsVisible { get; }

        public bool IsEvaluateVisible { get; }
    }
}
