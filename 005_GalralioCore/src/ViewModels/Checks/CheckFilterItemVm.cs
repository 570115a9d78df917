/*
 * Filter entry for one check type. The constructor derives a display title and an icon name from
 * the type, and the click command toggles IsChecked. Types other than the four listed get null for
 * both title and image. IsVisible is only a settable reactive flag here, and nothing in this class
 * changes it.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;

namespace Galralio.Core.ViewModels.Checks
{
    public class CheckFilterItemVm : BaseViewModel
    {
        public CheckFilterItemVm(ChecksType checksType)
        {
            Title = checksType switch
            {
                ChecksType.Galralio => "Отчёты Galralio",
                ChecksType.Avtocod => "Отчёты Автокод",
                ChecksType.AutotekaLite => AutotekaResourceStrings.AutotekaLite2,
                ChecksType.Autoteka => AutotekaResourceStrings.AutotekaFull2,
                _ => null
            };

            // AutotekaLite and Autoteka map to the same icon, so only the title tells them apart.
            ImageSource = checksType switch
            {
                ChecksType.Galralio => "ic_checks_galralio_item",
                ChecksType.Avtocod => "ic_checks_avtocod_item",
                ChecksType.AutotekaLite => "ic_autoteka_full",
                ChecksType.Autoteka => "ic_autoteka_full",
                _ => null
            };
            ChecksType = checksType;

            ClickCommand = this.CreateCommandFromAction(() =>
            {
                // Every click flips the flag, so two clicks return it to where it started.
                IsChecked = !IsChecked;
            });
        }

        public string Title { get; }
       
        public string ImageSource { get; }
        
        public ChecksType ChecksType { get; }

        [Reactive]
        public bool IsChecked { get; set; }

        public ReactiveCommand<Unit, Unit> ClickCommand { get; }

        [Reactive]
        public bool IsVisible { get; set; }
    }
}
