/*
 * Builds the Serilog configuration, hooks process-wide exception sources into it, and packages log
 * files for sharing. Configure writes events at Information or above asynchronously to rolling
 * daily files under the cache directory. It also forwards Error and above to App Center, together
 * with any event that carries the App Center marker property. A shared hooks instance tracks the
 * file the sink currently has open, so crash reports can attach it. ShareZipLog logs diagnostic
 * details, zips the logs folder on a background thread and passes the archive to the platform
 * share request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Serilog.Filters;
using Serilog.Sinks.File;
using SByteDev.Serilog.Sinks.AppCenter;
using ReactiveUI;

namespace Galralio.Core.Common.Logger
{
	public static class LoggerConfig
	{
		/// <summary>
		/// Used below for the per-file size limit of 6 × 1048576 = 6291456 bytes.
		/// </summary>
		private const int Megabyte = 1048576;

		private const string LogTemplate = "[{Timestamp:HH:mm:ss.fff} mem:{MemoryUsage} {Level:u3}] {Tag} {Message:lj} " +
		                                   "<{ThreadId}><{ThreadName}>{NewLine}{Exception}{ContextInfo}";

		/// <summary>
		/// A single instance is passed to the file sink, so GetLastLogFileAttachment sees the path
		/// of the file the sink opened most recently.
		/// </summary>
		private static readonly LoggerFileLifecycleHooks LoggerFileHooks = new LoggerFileLifecycleHooks();

		public const string TagKey       = "Tag";
		public const string TagAppCenter = "AppCenterEvent";
		public const string TagDefault   = "Common Info:";
		public const string TagFatal     = "Unhandled Exception";

		public static LoggerConfiguration Configure()
		{
			// The file name is only an extension. The rolling sink inserts its period stamp before
			// it, giving one file per day, with at most 30 files kept.
			var logsFilePath = Path.Combine(HProvider.Shared.CacheDirectory, "logs", ".log");
			var config = new LoggerConfiguration()
			             .MinimumLevel.Information()
			             .Enrich.WithMemoryUsage().Enrich.WithThreadId().Enrich.WithThreadName()
			             .Enrich.WithProperty(TagKey, TagDefault)
			             .WriteTo.Async(sink => sink.File(logsFilePath,
			                                              LogEventLevel.Verbose,
			                                              LogTemplate,
			                                              retainedFileCountLimit: 30,
			                                              rollingInterval: RollingInterval.Day,
			                                              fileSizeLimitBytes: Megabyte * 6,
			                                              hooks: LoggerFileHooks))
			             .WriteTo.Logger(config => config
			                            .MinimumLevel.Error()
			                            .WriteTo.AppCenter());

			// Because the root minimum is Information, this Verbose sub-logger still receives only
			// Information and above, and it passes on only events marked by WithAppCenter.
			config.WriteTo.Logger(config => config.MinimumLevel.Verbose()
			                                      .Filter.ByIncludingOnly(Matching.WithProperty(TagAppCenter))
			                                      .WriteTo.AppCenter());

			// Reactive pipeline errors without a handler, unhandled AppDomain exceptions and
			// unobserved task exceptions all end up as Fatal entries.
			RxApp.DefaultExceptionHandler = new ObservableExceptionHandler();
			AppDomain.CurrentDomain.UnhandledException +=
				(sender, args) => UnhandledExceptionRaiser(sender, args.ExceptionObject as Exception);
			TaskScheduler.UnobservedTaskException +=
				(sender, args) => UnhandledExceptionRaiser(sender, args.Exception);

			return config;
		}

		public static IEnumerable<ErrorAttachmentLog> GetLastLogFileAttachment(ErrorReport report)
		{
			return LoggerFileHooks.GetLastLogFileAttachment();
		}

		public static async Task ShareZipLog()
		{
			try
			{
				Log.Logger.AppInformation();
				Log.Logger.AnalyticsInformation();
				Log.Logger.WithAppCenter().InformationEx("Sharing zipped log file");

				var wrapPath = await ZipLogFolder();
				Log.Logger.InformationEx("Zipped log file created: " + wrapPath);
				// ZipLogFolder returns null when zipping fails, which ends the share here.
				if (string.IsNullOrWhiteSpace(wrapPath))
					return;

				await HProvider.Shared.ShareRequestAsync("Отправите файл в техподдержку Galralio", wrapPath);
			}
			catch (Exception ex)
			{
				// Failures are logged and not rethrown, so callers of the share do not see them.
				Log.Logger.Error(ex);
			}
		}

		private static void UnhandledExceptionRaiser(object sender, Exception ex)
		{
			Log.Logger.Fatal(ex, sender);
		}

		private static async Task<string> ZipLogFolder()
		{
			string cacheDir      = HProvider.Shared.CacheDirectory;
			string logsDir       = Path.Combine(cacheDir, "logs");
			string logsZipsDir   = Path.Combine(cacheDir, "logsZip");
			
			string targetZipPath = Path.Combine(logsZipsDir, $"{DateTime.Now:dd-MM-yyyy_HHmmss}.logs.zip");

			return await Task.Run(() =>
			{
				try
				{
					if (Directory.Exists(logsZipsDir))
					{
						// Clearing the folder first means that after each share it holds a single
						// archive, the newest one.
						Directory.Delete(logsZipsDir, recursive: true);
					}

					Directory.CreateDirectory(logsZipsDir);
					ZipFile.CreateFromDirectory(logsDir, targetZipPath);
					return targetZipPath;
				}
				catch (Exception ex)
				{
					Log.Logger.Error(ex);
					return null;
				}
			});
		}
	}
}
