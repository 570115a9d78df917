/*
 * Auto-selects the only tariff group on this page: while the page is active, whenever the
 * container's new-groups collection holds exactly one item, that item becomes the selected group.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using ReactiveUI;

namespace Galralio.Views.Pages.Tariffs;

public partial class PaymentAccessLandingPage : TransparentToolbarContentPage<PaymentAccessLandingPageViewModel>
{
    private void SelectSingleTariffGroupWhenActivated()
    {
        // The subscription is rebuilt on each activation and disposed on deactivation, so repeated
        // visits don't stack handlers.
        this.WhenActivated(disposables =>
        {
            // Fires on every count change, but only a count of one passes; growing from 0 to 1
            // selects that item, while 2 or more leaves the selection untouched.
            this.WhenAnyValue(v => v.ViewModel!.TariffContainerVm!.NewTariffsGroupItemVMs.Count)
                .Where(v => v == 1)
                .Select(_ => ViewModel!.TariffContainerVm.NewTariffsGroupItemVMs.FirstOrDefault())
                .Where(item => item != null)
                .Subscribe(item => ViewModel!.TariffContainerVm.SelectedTariffsGroupItemVM = item)
                .DisposeWith(disposables);
        });
    }
}
