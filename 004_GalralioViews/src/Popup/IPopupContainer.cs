using System.Collections.Generic;
using System.Threading.Tasks;
using Galralio.Views.Popup.Pages;
using Xamarin.Forms;

namespace Galralio.Views.Popup
{
    /// <summary>
    /// A place that stacks popup pages over its content (PopupContainerView, PopupContainerPage);
    /// found by Tag.
    /// </summary>
    public interface IPopupContainer
    {
        string Tag { get; }

        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushPopupPageAsync(PopupPage page, bool animate = true);

        Task InsertPopupPageBeforeAsync(PopupPage page, PopupPage before, bool animate = true);

        Task RemovePopupPageAsync(PopupPage page, bool animate = true);

        Task PopPopupPageAsync(bool animate = true);

        Task PopAllPopupPagesAsync(bool animate = true);
    }

    /// <summary>
    /// What a popup's animation may know of the container it runs in.
    /// </summary>
    public interface IPopupContainerInfo
    {
        Size ContainerSize { get; }
    }

    /// <summary>
    /// How a popup page comes in and goes out of its container.
    /// </summary>
    public interface IPopupAnimation
    {
        Task PrepareAppearingAsync(PopupPage page, IPopupContainerInfo info);

        Task AnimateAppearingAsync(PopupPage page, IPopupContainerInfo info);

        Task AnimateDisappearingAsync(PopupPage page, IPopupContainerInfo info);

        Task FinalizeDisappearingAsync(PopupPage page, IPopupContainerInfo info);
    }

    /// <summary>
    /// An element that owns popup containers (such as the tabbed page) and hands one out by tag.
    /// </summary>
    public interface IPopupContainerProvider
    {
        IPopupContainer GetPopupContainer(string tag = null);
    }
}
