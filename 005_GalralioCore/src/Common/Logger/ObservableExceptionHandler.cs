/*
 * Serves as the reactive global exception handler: each exception received is logged as Fatal, and
 * a stream error is logged as Error.
 */
using System;
using Serilog;

namespace Galralio.Core.Common.Logger
{
	public class ObservableExceptionHandler : IObserver<Exception>
	{
		private readonly ILogger _logger;

		public ObservableExceptionHandler()
		{
			_logger = this.Logger();
		}

		public void OnNext(Exception fatalException) => _logger.Fatal(fatalException);

		public void OnError(Exception error) => _logger.Error(error);

		public void OnCompleted()
		{
		}
	}
}
