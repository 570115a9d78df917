/*
 * Records which file the Serilog file sink opened most recently and reads that file back as a
 * crash-report attachment.
 */
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;
using Microsoft.AppCenter.Crashes;
using Serilog.Sinks.File;

namespace Galralio.Core.Common.Logger
{
	public class LoggerFileLifecycleHooks : FileLifecycleHooks
	{
		public string LastLogPath { get; set; }

		public override Stream OnFileOpened(string path, Stream underlyingStream, Encoding encoding)
		{
			// Called on each open, including every roll to a new file, so the path tracks the
			// current file. The base hook returns the stream unchanged.
			if (path != LastLogPath)
				LastLogPath = path;

			return base.OnFileOpened(path, underlyingStream, encoding);
		}

		public IEnumerable<ErrorAttachmentLog> GetLastLogFileAttachment()
		{
			try
			{
				// A missing path or file, or any read error, gives an empty attachment list
				// instead of an exception.
				string path = LastLogPath;
				if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
					return Array.Empty<ErrorAttachmentLog>();

				var content     = File.ReadAllText(path) ?? string.Empty;
				var attachments = ErrorAttachmentLog.AttachmentWithText(content, $"{DateTime.Now:dd-MM-yyyy_HHmmss}.log");
				return new[] { attachments };
			}
			catch
			{
				return Array.Empty<ErrorAttachmentLog>();
			}
		}
	}
}
