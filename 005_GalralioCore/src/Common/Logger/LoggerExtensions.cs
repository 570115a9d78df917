/*
 * Extension methods that log with the caller's file name, member and line attached, and that tag
 * loggers through context properties. The tag is the Tag property that Configure sets by default
 * and the output template prints. WithAppCenter adds the marker that the App Center sub-logger
 * filters on, and Fatal entries carry the unhandled-exception tag.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Serilog;
using Serilog.Context;

namespace Galralio.Core.Common.Logger
{
	public static class LoggerExtensions
	{
		/// <summary>
		/// Placeholders are bound by position to the arguments passed in Fatal and Error below, so
		/// their order must match.
		/// </summary>
		private const string FatalExceptionTemplate =
			"Error logged in {FileName}->{MemberName}:{LineNumber} \n\r Subject: {Subject} \n\r {Exception} \n\r {StackTrace}";

		private const string ExceptionTemplate =
			"Error logged in {FileName}->{MemberName}:{LineNumber} \n\r {StackTrace}";

		private const string UnknownMember = "Unknown MemberName";

		public static void Error(this ILogger logger, Exception exception,
		                         [CallerMemberName] string memberName = null,
		                         [CallerFilePath] string fileName = null,
		                         [CallerLineNumber] int lineNumber = 0)
		{
			// Caller attributes fill these values at compile time, and the null check covers
			// callers that pass null explicitly.
			if (memberName == null)
				memberName = UnknownMember;

			fileName = GetFileName(fileName);
			logger.Error(exception, ExceptionTemplate, fileName, memberName, lineNumber, exception?.StackTrace);
		}

		public static void Fatal(this ILogger logger, Exception exception,
		                         object subject = null,
		                         [CallerMemberName] string memberName = null,
		                         [CallerFilePath] string fileName = null,
		                         [CallerLineNumber] int lineNumber = 0)
		{
			if (memberName == null)
				memberName = UnknownMember;

			fileName = GetFileName(fileName);
			logger.WithTag(LoggerConfig.TagFatal)
			      .Fatal(exception, FatalExceptionTemplate, fileName, memberName, lineNumber, subject, exception, exception?.StackTrace);
		}

		public static void InformationEx(this ILogger logger, string message = null,
		                                 bool writeStackTrace = false,
		                                 [CallerMemberName] string memberName = null,
		                                 [CallerFilePath] string fileName = null,
		                                 [CallerLineNumber] int lineNumber = 0)
		{
			if (memberName == null)
				memberName = UnknownMember;

			fileName = GetFileName(fileName);
			string stack = null;
			if (writeStackTrace)
			{
				// Skip(1) drops the frame of this method. The remaining frames become Type.Method
				// lines joined by newlines.
				stack = new StackTrace().GetFrames()
				                        .Skip(1)
				                        .Select(o =>
				                        {
					                        var method = o.GetMethod();
					                        return method.ReflectedType.Name + "." + method.Name;
				                        })
				                        .Aggregate((o1, o2) => o1 + Environment.NewLine + o2);

				// The nested call passes writeStackTrace as false, so it logs the trace once and
				// does not recurse further.
				logger.InformationEx(stack);
			}

			// The doubled braces leave literal Serilog placeholders in the interpolated string, so
			// the message and caller details are bound as properties.
			logger.Information($"{{Message}} Invoked {{FileName}}->{{MemberName}}:{{LineNumber}} Stack: {{Stack}}",
			                   message, fileName, memberName, lineNumber, stack);
		}

		public static ILogger Logger(this object obj, string mess = null)
		{
			// The tag is the type's name, taken from obj itself when it is a Type, or the default
			// tag when obj is null. mess is appended and a colon added, so an
			// ObservableExceptionHandler instance with no mess gives
			// "ObservableExceptionHandler:".
			return Serilog.Log.Logger.WithTag(((obj as Type ?? obj?.GetType())?.Name ?? LoggerConfig.TagDefault) + mess + ":");
		}

		public static ILogger WithTag(this ILogger logger, string tag)
		{
			return logger.ForContext(LoggerConfig.TagKey, tag);
		}

		public static ILogger WithTag(this ILogger logger, object tag)
		{
			// A null tag falls back to the default tag, and any other object is formatted to its
			// text.
			return logger.WithTag($"{tag ?? LoggerConfig.TagDefault}");
		}

		public static ILogger WithAppCenter(this ILogger logger)
		{
			return logger.ForContext(LoggerConfig.TagAppCenter, true);
		}

		private static string GetFileName(string filePath)
		{
			// Keeps only the last path segment, so log entries show a bare file name.
			return string.IsNullOrWhiteSpace(filePath) ? "Unknown FilePath" : Path.GetFileName(filePath);
		}
	}
}
