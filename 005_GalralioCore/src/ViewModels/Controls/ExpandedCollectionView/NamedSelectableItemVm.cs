/*
 * Base for named rows: it keeps a display name and an optional model object fixed at construction,
 * while selection comes from SimpleSelectableItemVm. The generic variant returns the model cast to
 * TModel.
 */
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Controls.ExpandedCollectionView;

public abstract class NamedSelectableItemVm<TModel> : NamedSelectableItemVm
{
    public NamedSelectableItemVm(string name, TModel? model) : base(name, model)
    {
    }
    public new TModel Model => (TModel) base.Model!;
}

public abstract class NamedSelectableItemVm : SimpleSelectableItemVm
{
    public NamedSelectableItemVm(string name, object? model = null)
    {
        DisplayName = name;
        Model = model;
    }

    public string DisplayName { get; }

    public object? Model { get; }
}
