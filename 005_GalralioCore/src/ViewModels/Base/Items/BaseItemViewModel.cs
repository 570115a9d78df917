/*
 * Base for list item view models: the finalizer calls Dispose, and the generic form keeps its
 * model unchanged.
 */
namespace Galralio.Core.ViewModels.Base.Items;

#nullable enable

public class BaseItemViewModel : BaseViewModel {
    ~BaseItemViewModel() => this.Dispose();
}

public class BaseItemViewModel<TModel> : BaseItemViewModel {
    public BaseItemViewModel(TModel model) {
        this.Model = model;
    }

    public TModel Model { get; }
}

#nullable disable
