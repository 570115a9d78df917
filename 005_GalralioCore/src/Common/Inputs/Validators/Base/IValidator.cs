namespace Galralio.Core.Common.Inputs.Validators.Base;

/// <summary>
/// Checks one value. Invalidated tells owners that earlier results may be stale and should be
/// rerun.
/// </summary>
public interface IValidator<T>
{
    /// <summary>
    /// Событие при изменениии состояния валидатора
    /// </summary>
    event EventHandler Invalidated;

    /// <summary>
    /// Проверить состояние
    /// </summary>
    /// <param name="value"></param>
    /// <returns>Результат проверки</returns>
    ValidationResult Validate(T value);
}
