/*
 * Downloads a sale contract PDF, keeps its local path, and lets the page open it in a PDF viewer
 * or share a fixed text message. The constructor starts one download and passes its first outcome
 * to a TaskCompletionSource. OpenAsync waits for that download instead of starting a second one,
 * and calls DownloadFile again only if it reported failure. _filePath is the state these methods
 * share, and FileAvailable rechecks it against disk on each use.
 */
using Galralio.Core.Services.FileProvider;
using Galralio.Core.Services.Http.Interfaces;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using System;
using System.IO;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Mobile;

namespace Galralio.Core.ViewModels.Home
{
    public class ContractSamplePageViewModel : BasePageViewModel
    {
        #region Fields

        private readonly IPlatformFileHelper _fileHelper;
        private readonly IFileProvider _fileProvider;
        private readonly IHttpService _httpService;
        private readonly IMobileManager _mobileManager;

        private const string ShareTitle = "Договор купли-продажи Galralio";
        /// <summary>
        /// Completed by the first result of the startup download; TrySetResult keeps a second
        /// completion from throwing.
        /// </summary>
        private readonly TaskCompletionSource<bool> _downloadComplete = new();
        /// <summary>
        /// Local path of the downloaded PDF; null until DownloadFile succeeds.
        /// </summary>
        private string _filePath;

        #endregion

        #region Properties

        public IReactiveCommand OpenCommand { get; }
        public IReactiveCommand ShareCommand { get; }

        #endregion

        #region Constructor

        public ContractSamplePageViewModel(
            IPlatformFileHelper fileHelper,
            IMobileManager mobileManager,
            IHttpService httpService,
            IFileProvider fileProvider)
        {
            _fileHelper = fileHelper;
            _mobileManager = mobileManager;
            _httpService = httpService;
            _fileProvider = fileProvider;

            OpenCommand = this.CreateCommandFromTask(OpenAsync);
            ShareCommand = this.CreateCommandFromTask(ShareAsync);

            var downloadFileCommand = this.CreateCommandFromTask(DownloadFile);
            // Only the first outcome of this command reaches the completion source.
            downloadFileCommand
                .Take(1)
                .Subscribe(a => _downloadComplete.TrySetResult(a));
            
            // Started here so the download is already running before the user asks to open the
            // file.
            downloadFileCommand.InvokeCommand();
        }

        #endregion

        #region Methods

        private async Task OpenAsync()
        {
            var available = FileAvailable();
            if (!available)
            {
                // Waits for the startup download rather than racing it with a second request.
                available = await _downloadComplete.Task;
            }

            if (!available)
            {
                // The startup download reported failure, so one more attempt is made here.
                await DownloadFile();
            }

            if (!FileAvailable()) return;

           await NavigationManager.ShowPdf(_fileHelper, _filePath, ShareTitle);
        }

        private bool FileAvailable() => !string.IsNullOrWhiteSpace(_filePath) && File.Exists(_filePath);

        private async Task ShareAsync()
        {
            await HProvider.Shared.ShareRequestAsync("Договор купли-продажи (ДКП) б/у автомобиля теперь доступен в приложении Galralio \n" +
                                                     "https://contracts.example/application/contract-sample");
        }
        private async Task<bool> DownloadFile()
        {
            try
            {
                if (FileAvailable()) return true;

                var constants = await _mobileManager.GetConstants();
                // A missing constants object or empty contract address returns false, so OpenAsync
                // retries once and then shows nothing.
                if (string.IsNullOrWhiteSpace(constants?.ContractOfSale)) return false;

                // Keeps the part after the last path separator, e.g. a value ending in
                // /docs/sale.pdf yields sale.pdf, which is also the cache name.
                var filename = Path.GetFileName(constants.ContractOfSale);
                if (string.IsNullOrWhiteSpace(filename)) return false;

                var folderPath = _fileProvider.GetFilePath(filename, "temp");

                // A copy saved by an earlier run is reused without a new request.
                if (File.Exists(folderPath))
                {
                    _filePath = folderPath;
                    return true;
                }

                var stream = await _httpService.DownloadFileAsync(constants.ContractOfSale);
                var tempFilePath = await _fileProvider.SaveFileAsync(filename, stream, "temp");

                _filePath = tempFilePath;
                return true;
            }
            catch (System.Exception exception)
            {
                // A failure of the constants call, download or save is logged and reported as
                // false, like any other failed attempt.
                logger.Error(exception);
                return false;
            }
        }

        #endregion
    }
}
