/*
 * Text list items whose Text raises change notifications through ReactiveUI Fody. The generic
 * variant derives from BaseItemViewModel<TModel> instead of the non-generic text item, so it
 * declares Text again.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Base.Items;

#nullable enable

public class TextItemViewModel : BaseItemViewModel {
    public TextItemViewModel() { }

    public TextItemViewModel(string? text) {
        Text = text;
    }

    [Reactive]
    public string? Text { get; set; }
}

public class TextItemViewModel<TModel> : BaseItemViewModel<TModel> {
    public TextItemViewModel(TModel model) : base(model) { }

    [Reactive]
    public string? Text { get; set; }
}

#nullable disable
