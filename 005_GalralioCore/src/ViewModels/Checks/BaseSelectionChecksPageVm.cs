/*
 * Abstract overlay view model whose one command, given a ChecksType, sends that type's clickstream
 * event if it has one, hides the overlay, and then either raises the demo access event or opens
 * the car checks page for the type. The event is sent before hiding, and hiding finishes before
 * either branch runs.
 */
using Dorvira.Clickstream.Client;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using System;
using System.Reactive;

namespace Galralio.Core.ViewModels.Checks
{
    public abstract class BaseSelectionChecksPageVm : BaseOverlayVm<Unit, Unit>
    {
        public BaseSelectionChecksPageVm()
        {
            ShowChecksCommand = this.CreateCommandFromTask<ChecksType>(async type =>
            {
                var clickstreamEvent = GetClickstreamEvent(type);
                if (clickstreamEvent != null)
                {
                    ClickstreamProvider.Instance.Send(clickstreamEvent);
                }
                // The overlay is hidden before the branch, so it closes even when demo mode sends
                // the user to the demo access event instead of a page.
                await HideAsync();
                // In demo mode only Autoteka still navigates. For example, Phone in demo calls
                // SendDemoAccessEvent, while Autoteka in demo opens its checks page.
                if (IsDemo && type != ChecksType.Autoteka)
                {
                    await SendDemoAccessEvent();
                }
                else
                {
                    await NavigationManager.ShowCarChecksPageAsync(type);
                }
            });
        }

        public ReactiveCommand<ChecksType, Unit> ShowChecksCommand { get; }

        /// <summary>
        /// Returns null for types with no event (for example Galralio or Avtocod), and the caller
        /// then skips sending.
        /// </summary>
        private static IClickstreamEvent? GetClickstreamEvent(ChecksType type)
        {
            return type switch
            {
                ChecksType.Phone => new LorvitraServicesAdBaseItemV2("phone_check"),
                ChecksType.Link => new LorvitraServicesAdBaseItemV2("link_check"),
                ChecksType.Autoteka => new LorvitraServicesCarCheckItemV2("autoteka_check"),
                _ => null
            };
        }
    }
}
