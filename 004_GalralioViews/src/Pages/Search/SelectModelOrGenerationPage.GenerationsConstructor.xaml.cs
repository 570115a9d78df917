/*
 * Sets up the page so the car generation control shows the bound generations as name and flag
 * pairs, and scrolls back to the top once updates settle.
 */
namespace Galralio.Views.Pages.Search;

using Control;
using Core.Navigation.Attributes;
using static FunctionalExtensions.SafeNavigation;

[PagePresentation(typeof(SelectModelOrGenerationPageViewModel))]
public partial class SelectModelOrGenerationPage : ToolbarContentPage<SelectModelOrGenerationPageViewModel>
{
    public SelectModelOrGenerationPage()
    {
        this.InitializeComponent();

        // Non-null generations become (DisplayName, true); a null entry becomes the default pair,
        // with a null name and false.
        var carGenControlBindingContextChanged = this.GetBindStream(PageBindingType.BindingContext,
                this.CarGenControl,
                x => x.Generations)
            .Select(items => items.Select(item => item != null ? (item.DisplayName, true) : default((string, bool))).ToArray())
            .Select(items => new BindableCollectionSetter<(string literal, bool isSelected)>(items))
            .SelectUnit();

        carGenControlBindingContextChanged.BindTo(this.CarGenControl,
            x => x.Generations,
            x => x.Options);

        // The direct cast requires the control's parent to be a NestedScrollView.
        carGenControlBindingContextChanged.DebounceUnitSafe()
            .Subscribe(_ => ((NestedScrollView) this.CarGenControl.Parent).ScrollToAsync(0, 0, animated: false));
    }
}
