/*
 * Header rows whose command toggles expansion when they have children and otherwise runs the
 * select command; while IsDisabled is true the command does nothing. A generic variant types the
 * model.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;

namespace Galralio.Core.ViewModels.Controls.ExpandedCollectionView;

public class HeaderExpandableSelectableItemVm : ExpandedCollectionViewGroupedSelectableItemVm
{
    public HeaderExpandableSelectableItemVm(string name, object? model = null, bool alwaysShowSelectedCount = false)
        : base(name, model, alwaysShowSelectedCount)
    {
        CollapseExpandCommand = new RelayCommand(CollapseExpandAsync);
    }

    public ICommand CollapseExpandCommand { get; }

    public override ExpandedCollectionViewSelectableItemType ItemType =>
        ExpandedCollectionViewSelectableItemType.HeaderExpandable;

    public bool IsDisabled { get; set; }

    private void CollapseExpandAsync()
    {
        if (IsDisabled)
        {
            return;
        }

        // A header with no children has nothing to expand, so a tap selects it through
        // SelectCommand instead; a null command is skipped.
        if (Items.Count > 0)
        {
            IsExpanded = !IsExpanded;
        }
        else
        {
            SelectCommand?.Execute(null);
        }
    }
}

public class HeaderExpandableSelectableItemVm<THeaderModel, TModel> : HeaderExpandableSelectableItemVm
{
    public HeaderExpandableSelectableItemVm(string name, THeaderModel? model, bool alwaysShowSelectedCount = false)
        : base(name, model, alwaysShowSelectedCount)
    {
    }
    public new THeaderModel Model => (THeaderModel) base.Model!;
}
