/*
 * Logging helpers: dumps of build and device identity, a log line when a CompositeDisposable is
 * disposed, and side-effect logging of observable elements.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Galralio.Core.Extensions;
using Galralio.Core.Services.Settings;
using Ioc = Galralio.Core.IoC.Base.BaseCompositionRoot;
using Serilog;

namespace Galralio.Core.Common.Logger
{
	public static class LoggerEx
	{
		/// <summary>
		/// Resolved from the container on the first AnalyticsInformation call, so the container
		/// must be built by then.
		/// </summary>
		private static Lazy<ISettingsService> _settingsService =
			new Lazy<ISettingsService>(Ioc.Container.Resolve<ISettingsService>);

		public static void AppInformation(this ILogger logger)
		{
			logger.InformationEx(Environment.NewLine + HProvider.Shared.GetBuildInfo().ToText());
		}

		public static void AnalyticsInformation(this ILogger logger)
		{
			logger.InformationEx(Environment.NewLine +
			                     "DeviceId: " + _settingsService.Value.DeviceId + Environment.NewLine +
			                     "InstallationId: " + _settingsService.Value.InstallationId);
		}

		public static void DisposeInformation(this CompositeDisposable disposable, ILogger logger,
		                                      string disposableName)
		{
			// Logs at Debug when the composite is disposed, because disposing the composite also
			// disposes this entry.
			disposable.Add(Disposable.Create(() => logger.Debug("CompositeDisposable: {DisposableName} - disposing",
			                                                    disposableName)));
		}

		public static IObservable<T> LogDebug<T>(this IObservable<T> observable, ILogger logger,
		                                         Func<T, string> messageFactory)
		{
			// The message factory runs for each element, and a null logger falls back to the
			// global Log.Logger.
			return observable.Do(x => (logger ?? Log.Logger).Debug(messageFactory(x)));
		}

		public static IObservable<T> LogInformation<T>(this IObservable<T> observable, ILogger logger,
		                                               Func<T, string> messageFactory)
		{
			return observable.Do(x => (logger ?? Log.Logger).InformationEx(messageFactory(x)));
		}
	}
}
