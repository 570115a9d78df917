/*
 * Holds the display data for one tile on the services page, and wraps the tile's open action so
 * that a tap can log a clickstream event first. The command built in the constructor calls Open.
 * Open sends the event only when a target page name is set, then returns the task from the
 * caller's action.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Services;

public class ServicePageItemVm : BaseViewModel
{
    private readonly string _clickStreamTargetPage;
    private readonly Func<Task> _openAction;

    public ServicePageItemVm(
        string name, string smallImage, string image, Color background,
        Func<Task> openAction, string clickStreamTargetPage,
        bool isNew = false, bool isImage = false, Color? background2 = null)
    {
        _openAction = openAction;
        _clickStreamTargetPage = clickStreamTargetPage;
        Name = name;
        SmallImage = smallImage;
        Image = image;
        Background = background;
        // OpenCommand runs Open, so a tap goes through the same logging path as a direct call to
        // Open.
        OpenCommand = this.CreateCommandFromTask(Open);
        IsNew = isNew;
        IsImage = isImage;
        Background2 = background2;
    }

    public string Name { get; }
    public string SmallImage { get; }
    public string Image { get; }
    public Color Background { get; }
    public Color? Background2 { get; }
    public bool IsNew { get; }
    public bool IsImage { get; }
    public ICommand OpenCommand { get; }

    public Task Open()
    {
        var target = _clickStreamTargetPage;
        // A null or empty target skips the event. The logout tile passes string.Empty, so it opens
        // without being tracked.
        if (!string.IsNullOrEmpty(target))
        {
            ClickstreamProvider.Instance.Send(new LorvitraServicesItemV2(target));
        }

        // The returned task is the caller's own action, so the command completes when that action
        // completes.
        return _openAction.Invoke();
    }
}
