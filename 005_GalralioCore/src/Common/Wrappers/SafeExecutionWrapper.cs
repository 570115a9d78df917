using System;
using System.Threading.Tasks;
using Galralio.Core.Extensions;

namespace Galralio.Core.Common.Wrappers
{
    /// <summary>
    /// Обертка для выполнения методов с необходимой обработкой исключений.
    /// </summary>
    public class SafeExecutionWrapper
    {
        private readonly Func<Exception, Task> _defaultHandleFunc;

        /// <summary>
        /// Without a default handler, failures that have no per-call handler are silently
        /// swallowed.
        /// </summary>
        public SafeExecutionWrapper(Func<Exception, Task>? defaultHandleFunc = default)
        {
            _defaultHandleFunc = defaultHandleFunc ?? (_ => Task.CompletedTask);
        }

        /// <summary>
        /// Выполняет обертывание метода при помощи обработчика исключений
        /// </summary>
        /// <param name="executionAction">Метод, который необходимо обернуть</param>
        /// <param name="handlerAction">Метод обработки исключения</param>
        public void Wrap(Action executionAction, Action<Exception>? handlerAction = default)
        {
            // This runs outside the try, so anything it throws reaches the caller, not a handler.
            executionAction.ThrowIfNull();

            try
            {
                executionAction();
            }
            catch (Exception ex)
            {
                // A per-call handler replaces the default one. An exception thrown by the handler
                // itself propagates to the caller.
                if (handlerAction is null)
                    _defaultHandleFunc(ex);
                else handlerAction(ex);
            }
        }

        /// <summary>
        /// Выполняет обертывание метода при помощи обработчика исключений
        /// </summary>
        /// <param name="executionAction">Метод, который необходимо обернуть</param>
        /// <param name="handlerAction">Метод обработки исключения</param>
        public T? Wrap<T>(Func<T> executionAction, Action<Exception>? handlerAction = default)
        {
            executionAction.ThrowIfNull();

            try
            {
                return executionAction();
            }
            catch (Exception ex)
            {
                if (handlerAction is null)
                    _defaultHandleFunc(ex);
                else handlerAction(ex);

                // On failure this returns default(T), so for value types it cannot be told apart
                // from a real 0 or false result.
                return default;
            }
        }

        /// <summary>
        /// Выполняет обертывание метода при помощи обработчика исключений
        /// </summary>
        /// <param name="executionAction">Метод, который необходимо обернуть</param>
        /// <param name="handlerAction">Метод обработки исключения</param>
        public async Task WrapAsync(Func<Task> executionAction, Func<Exception, Task>? handlerAction = default)
        {
            executionAction.ThrowIfNull();

            try
            {
                await executionAction();
            }
            catch (Exception ex)
            {
                // A handler that returns a null Task also falls back to the default handler.
                // Cancellation exceptions are caught and handled like any other.
                await (handlerAction?.Invoke(ex) ?? _defaultHandleFunc(ex));
            }
        }

        /// <summary>
        /// Выполняет обертывание метода при помощи обработчика исключений
        /// </summary>
        /// <param name="executionAction">Метод, который необходимо обернуть</param>
        /// <param name="handlerAction">Метод обработки исключения</param>
        public async Task<T?> WrapAsync<T>(Func<Task<T>> executionAction, Func<Exception, Task>? handlerAction = default)
        {
            executionAction.ThrowIfNull();

            try
            {
                return await executionAction();
            }
            catch (Exception ex)
            {
                await (handlerAction?.Invoke(ex) ?? _defaultHandleFunc(ex));

                return default;
            }
        }
    }
}
