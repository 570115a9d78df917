/*
 * Manual car-entry form backed by CarParametersViewModel. Its add command requires a mark, builds
 * a GarageCarCreateFromCustomDto from the chosen parameters, sets it as the result and closes the
 * page. Closing without a result sends a "close" event.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Client;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Garage.AddMyCar
{
    public class FromOwnCarPageViewModel : BasePageViewModel<INavigationParameter, AddMyCarFromOwnCarPageViewModelResult>
    {
        public FromOwnCarPageViewModel(
            IDictionaryManager dictionaryManager,
            ICommonManager commonManager,
            IClientManager clientManager)
        {
            CarParameters = new CarParametersViewModel(dictionaryManager, commonManager, clientManager);

            AddCommand = this.CreateCommandFromTask(AddAsync);
        }

        public CarParametersViewModel CarParameters { get; }

        public ICommand AddCommand { get; }

        public override void Prepare(INavigationParameter parameter)
        {
        }

        protected override Task CloseAsync()
        {
            if (Result == null)
                ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddCarActionV0("close", "custom"));
            return base.CloseAsync();
        }

        private Task AddAsync()
        {
            int? markId = CarParameters.Mark?.Id;
            
            // Without a mark, an error text is put on CarParameters and the page stays open with
            // no result.
            if(markId == null)
            {
                CarParameters.ErrorMark = $"Выберите {"марку"}";
                return Task.CompletedTask;
            }

            // Only MarkId is required. Model id, year, transmission id and engine volume stay null
            // when they are not chosen, and the engine volume is cast to double?.
            var result = new AddMyCarFromOwnCarPageViewModelResult
            {
                Parameters = new GarageCarCreateFromCustomDto
                {
                    MarkId = markId.Value,
                    ModelId = CarParameters.Model?.Id,
                    Year = CarParameters.YearOfIssue,
                    Transmission = CarParameters.TransmissionType?.Id,
                    Volume = (double?)CarParameters.EngineVolume
                }
            };
            
            SetResult(result);
            
            
            if(Result != null)
                ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddCarActionV0("add_item", "custom"));
            
            // CloseAsync runs after SetResult, so its Result check sees the result and sends no
            // "close" event.
            return CloseAsync();
        }
    }
}
