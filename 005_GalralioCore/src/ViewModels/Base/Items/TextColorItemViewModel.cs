/*
 * Text item that also carries a color as a string; TextColor lacks the Reactive attribute, so
 * setting it raises no change notification.
 */
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Base.Items;

#nullable enable

public class TextColorItemViewModel : TextItemViewModel {
    public TextColorItemViewModel() { }

    public TextColorItemViewModel(string? text, string? textColor) {
        Text = text;
        TextColor = textColor;
    }

    public string? TextColor { get; set; }
}

#nullable disable
