/*
 * Overlay with a single URL input. Its add command returns the entered text as the result and
 * hides the overlay. Hiding without a result sends a "close" event.
 */
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Base;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Extensions;
using Galralio.Core.Managers;
using Galralio.Core.Managers.Search;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Garage.AddMyCar
{
    public class FromLinkPageViewModel : BaseOverlayVm<Unit, AddMyCarFromLinkPageViewModelResult>
    {
        public FromLinkPageViewModel()
        {
            AddCommand = this.CreateCommandFromTask(AddAsync);
            Url = new InputEntity<string> { Validator = new UrlValidator() };
        }

        public ICommand AddCommand { get; }

        public IInputEntity<string> Url { get; }

        public override void UpdateData(Unit parameter)
        {
        }

        private Task AddAsync()
        {
            var result = new AddMyCarFromLinkPageViewModelResult
            {
                Link = Url.Value ?? string.Empty
            };

            SetResult(result);

            // The result is set just above, so the "add_item" event is sent.
            if (Result != null)
                ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddCarActionV0("add_item", "link"));

            // HideAsync runs after SetResult, so its Result check skips the "close" event.
            return HideAsync();
        }

        public override Task HideAsync()
        {
            if (Result == null)
                ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddCarActionV0("close", "link"));

            return base.HideAsync();
        }
    }
}
