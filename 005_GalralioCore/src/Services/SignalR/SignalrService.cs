/*
 * Keeps one SignalR hub connection to the server's notify endpoint and routes its "updateProgress"
 * messages to the single registered progress listener. The constructor builds the connection with
 * TLS checks, an optional token cookie and automatic reconnect, then registers the handler, so the
 * handler is in place before StartAsync ever opens the connection. Each update is filtered by a
 * per-id record in a static dictionary and then by the listener's kind and id. Only updates that
 * pass every filter reach OnProgress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Net.WebSockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Services.Settings;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Events;
using ILogger = Serilog.ILogger;

namespace Galralio.Core.Services.SignalR
{
    public class SignalrService : ISignalrService
    {
        /// <summary>
        /// Static, so every instance of the service shares it. It holds the first update seen for
        /// each id, and that entry stays until a close update removes it.
        /// </summary>
        private static readonly Dictionary<string, ProgressInfoDto> PreviousProgress = new();
        private readonly HubConnection _hubConnection;
        private readonly ILogger _logger;

        public SignalrService(ISettingsService settings)
        {
            _logger = this.Logger();
            // The hub endpoint is the "notify" segment under BaseHost, joined with Path.Combine.
            var url = Path.Combine(settings.BaseHost, "notify");
            _hubConnection = new HubConnectionBuilder()
                .WithUrl(url, options =>
                {
                    // Both the WebSocket transport and the HTTP handler accept a server
                    // certificate only when there are no SSL policy errors.
                    options.WebSocketConfiguration = conf =>
                    {
                        conf.RemoteCertificateValidationCallback +=
                            (message, cert, chain, errors) => errors == SslPolicyErrors.None;
                    };
                    options.HttpMessageHandlerFactory = message =>
                    {
                        if (message is HttpClientHandler clientHandler)
                            // always verify the SSL certificate
                            clientHandler.ServerCertificateCustomValidationCallback +=
                                (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

                        return message;
                    };
                    options.Cookies = new CookieContainer();
                    // The access token, when present, is sent as a cookie under its stored name
                    // and is read once, at construction.
                    if (!string.IsNullOrEmpty(settings.AccessToken))
                        options.Cookies.SetCookies(new Uri(settings.BaseHost),
                            $"{(string.IsNullOrWhiteSpace(settings.AccessTokenName) ? Constants.CookiesName : settings.AccessTokenName)}={settings.AccessToken}");
                })
                .WithAutomaticReconnect()
                .ConfigureLogging(l =>
                {
                    // Hub client logs down to Trace level are routed into this service's Serilog
                    // logger.
                    l.SetMinimumLevel(LogLevel.Trace);
                    l.AddSerilog(_logger);
                })
                .Build();

            SetupListeners();
        }

        /// <summary>
        /// Null when the connection is not established.
        /// </summary>
        public string? ConnectionId => _hubConnection?.ConnectionId;

        /// <summary>
        /// Holds at most one listener. Updates whose kind differs from its Kind are dropped.
        /// </summary>
        public IProgressListener? ProgressListener { get; set; }

        public async Task StartAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                var state = _hubConnection.State;
                // The hub cannot be started again while connected or connecting, so those states
                // return early. Any other start failure, such as during a reconnect, is logged and
                // swallowed and does not reach the caller.
                if (state == HubConnectionState.Connected || state == HubConnectionState.Connecting) return;

                await _hubConnection.StartAsync(cancellationToken);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, nameof(StartAsync));
            }
        }

        public Task StopAsync(CancellationToken cancellationToken = default)
        {
            return _hubConnection.StopAsync(cancellationToken);
        }

        private void SetupListeners()
        {
            SetUpdateProgressListener();
        }

        protected void SetUpdateProgressListener()
        {
            _logger.Debug("SetUpdateProgressListener");

            // Example for id "a": the first update (Order 1) is stored and not forwarded. An
            // update with Order 2 is forwarded. An update with Order 0 is dropped because it is
            // lower than the stored Order 1. A close update removes the entry, so the next update
            // for "a" is treated as a first update again.
            _hubConnection.On<ProgressInfoDto>("updateProgress", info =>
            {
                try
                {
                    _logger.Debug("updateProgress {@info}", info);

                    // A null id is treated as the empty string, so all id-less updates share one
                    // entry.
                    var id = info.Id ?? string.Empty;
                    var progressInfo = PreviousProgress.ContainsKey(id) ? PreviousProgress[id] : null;

                    // скрыть прогерссбар
                    if (info.Close && progressInfo != null)
                    {
                        PreviousProgress.Remove(id);
                        return;
                    }
                    
                    // первично определили прогрессбар для этого сервиса

                    if (progressInfo == null)
                    {
                        // The first update for an id only registers it and is not forwarded. A
                        // close update with no existing entry also lands here, and the stored
                        // closed entry then blocks later updates for that id.
                        PreviousProgress.TryAdd(id, info);
                        return;
                    }

                    // отображение последовательное (order)
                    if (progressInfo.Order > info.Order || progressInfo.Close) return;

                    if (ProgressListener == null) return;
                    if (ProgressListener.Kind != info.Kind) return;

                    // The listener binds to the id of the first update that reaches this point.
                    if (string.IsNullOrEmpty(ProgressListener.Id))
                        ProgressListener.Id = id;

                    if (id != ProgressListener.Id)
                        // message for another service
                        return;

                    // The progress value stays nullable, and a null message is passed on as empty.
                    int? progress = info.Progress;
                    string message = info.Message ?? string.Empty;

                    ProgressListener.OnProgress(progress, message);
                }
                catch (Exception ex)
                {
                    // Errors are caught here so a bad update is logged and does not escape the
                    // handler.
                    _logger.Error(ex, nameof(SetUpdateProgressListener));
                }
            });
        }
    }
}
