/*
 * Base for managers that call a remote API. The constructor resolves an HTTP service and a dialog
 * service from the shared container. CheckResponse turns a response into a success flag, logging
 * failures and either alerting the user or passing the error to a callback. Two generic layers add
 * a typed API client and, optionally, a more specific HTTP service type that replaces the default
 * one.
 */
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Http.Interfaces;
using Serilog;
using System;

namespace Galralio.Core.Managers
{
    public class BaseManager
    {
        public BaseManager()
        {
            logger = this.Logger();
            HttpService = BaseCompositionRoot.Container.Resolve<IHttpService>();
            DialogsService = BaseCompositionRoot.Container.Resolve<IDialogsService>();
        }

        protected IDialogsService DialogsService { get; }

        protected IHttpService HttpService { get; set; }


        protected readonly ILogger logger;

        /// <summary>
        /// Returns true only for a non-null successful response; any failure is logged and, with no
        /// error code, stops there. If errorAction is given, it receives the code and the error
        /// text (empty when null), and needUserNotify is ignored. Otherwise an alert shows only
        /// when notification is on, the text is not blank and the code is not 401 and at most 500:
        /// 404 alerts, 401 and 503 do not.
        /// </summary>
        protected bool CheckResponse<T>(
            HttpResponse<T> response,
            bool needUserNotify = true,
            Action<int, string> errorAction = null)
        {
            if (response is { IsSuccess: true })
                 return true;

            logger.Error($"{response?.ErrorCode} {response?.Error}");

            if (response?.ErrorCode is null)
                return false;

            if (errorAction is null)
            {
                if (needUserNotify)
                {
                    var errorCode = (int)response.ErrorCode.Value;
                    if (errorCode != 401 && errorCode <= 500)
                    {
                        if (!string.IsNullOrWhiteSpace(response.Error))
                            DialogsService.AlertAsync(response.Error, "Внимание!", "Ок").FireAndForget();
                    }
                }
            }
            else
                errorAction((int)response.ErrorCode.Value, response.Error ?? string.Empty);
            return false;
        }
    }

    public class BaseManager<TApiService> : BaseManager
    {
        public BaseManager(TApiService apiService) => Api = apiService;

        protected TApiService Api { get; }
    }

    public class BaseManager<TApiService, THttpService> : BaseManager<TApiService>
        where THttpService : IHttpService
    {
        /// <summary>
        /// Runs after the base constructor has stored the default IHttpService and replaces it with
        /// an instance resolved for THttpService. The new HttpService getter casts the stored value
        /// back to that type.
        /// </summary>
        public BaseManager(TApiService apiService) : base(apiService) =>
            HttpService = (THttpService)BaseCompositionRoot.Container.Resolve(typeof(THttpService));

        protected new THttpService HttpService
        {
            get => (THttpService)base.HttpService;
            set => base.HttpService = value;
        }
    }
}
