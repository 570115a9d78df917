/*
 * Immutable pair of an old and a new value of type T, set once in the constructor.
 */
namespace Galralio.Core.Common.Inputs.Base
{
    public class InputEntityValueChangedEventArgs<T>
    {
        public InputEntityValueChangedEventArgs(T oldValue, T newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
        public T OldValue { get; }
        public T NewValue { get; }
    }
}
