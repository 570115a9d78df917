using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common
{
    /// <summary>
    /// Shows a downloaded PDF file inside the app; sharing sends the file itself under the title
    /// it was opened with.
    /// </summary>
    public class PdfViewPageVm : BasePageViewModel<PdfViewPageNavigationParameter>
    {
        private string _title;

        public PdfViewPageVm()
        {
            ShareCommand = this.CreateCommandFromTask(ShareAsync);
        }

        public ICommand ShareCommand { get; }

        [Reactive]
        public string FilePath { get; private set; }

        public override void Prepare(PdfViewPageNavigationParameter parameter)
        {
            _title = parameter.Title;
            FilePath = parameter.Data;
        }

        private Task ShareAsync()
        {
            if (string.IsNullOrEmpty(FilePath))
            {
                return Task.CompletedTask;
            }

            return HProvider.Shared.ShareFileRequestAsync(_title, FilePath);
        }
    }
}
