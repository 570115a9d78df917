/*
 * Group header rows that start expanded and carry a command, which is the base SelectCommand
 * unless a custom command is passed in. A generic variant returns the model typed as the group
 * model.
 */
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Controls.ExpandedCollectionView;

public class GroupHeaderExpandableSelectableItemVm : ExpandedCollectionViewGroupedSelectableItemVm
{
    public GroupHeaderExpandableSelectableItemVm(string name, object? model = null,
        ICommand? customCommand = null) : base(name, model)
    {
        // No expansion callback can be attached before the constructor runs, so this setting
        // reaches no listener.
        IsExpanded = true;
        Command = customCommand ?? SelectCommand;
    }

    public override ExpandedCollectionViewSelectableItemType ItemType =>
        ExpandedCollectionViewSelectableItemType.GroupHeaderExpandable;

    public bool CanSelect { get; }

    public ICommand Command { get; }
}

public class GroupHeaderExpandableSelectableItemVm<TGroupModel, THeaderModel, TModel> :
    GroupHeaderExpandableSelectableItemVm
{
    public GroupHeaderExpandableSelectableItemVm(string name, TGroupModel? model, ICommand? customCommand = null) : base(name, model, customCommand)
    {
    }
    public new TGroupModel Model => (TGroupModel) base.Model!;
}
