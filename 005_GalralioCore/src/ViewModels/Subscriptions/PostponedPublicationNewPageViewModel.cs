/*
 * Shows a postponed publication. Prepare wraps the navigation parameter in a
 * PostponedItemViewModel, and the view binds to it through a reactive property.
 */
using Galralio.Core.Managers.HttpClient;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Subscriptions.Items;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Subscriptions;

public class PostponedPublicationNewPageViewModel : BasePageViewModel<PostponedPublicationNewPageNavigationParameter>
{
    public PostponedPublicationNewPageViewModel()
    {
    }

    #region Properties

    /// <summary>
    /// Null until Prepare runs. Because it is reactive, the view picks up the new item once Prepare
    /// assigns it.
    /// </summary>
    [Reactive]
    public PostponedItemViewModel Postponed { get; private set; }

    #endregion

    #region Methods

    public override void Prepare(PostponedPublicationNewPageNavigationParameter parameter)
    {
        Postponed = new(parameter);
    }

    #endregion
}
