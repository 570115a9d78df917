/*
 * An abstract base for check pages that list advert result items. It keeps the dialogs service, a
 * fixed title and the info lines. Subclasses supply the free flag and the validated check, and
 * they may assign CheckCommand through its protected setter.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Checks.Advert;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Checks
{
    public abstract class BaseChecksPageVm :
        BaseItemsPageViewModel<AdvertResultItemViewModel>,
        IListInfoVm
    {
        protected readonly IDialogsService dialogsService;
        protected BaseChecksPageNavigationParameter parameter;

        public BaseChecksPageVm(IDialogsService dialogsService, string title, string info)
        {
            this.dialogsService = dialogsService;
            Title = title;
            // A null info string leaves Info null. Otherwise each semicolon-separated segment
            // becomes one entry, so "a;b" gives two lines.
            Info = info?.Split(';');
        }

        public string Title { get; }
        public ReactiveCommand<Unit, bool> CheckCommand { get; protected set; }

        public string[] Info { get; }

        public abstract bool IsFree { get; }

        protected abstract Task<bool> CheckWithValidateAsync();
    }
}
