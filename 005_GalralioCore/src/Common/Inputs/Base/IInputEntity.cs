using Galralio.Core.Common.Inputs.Validators.Base;

namespace Galralio.Core.Common.Inputs.Base;

/// <summary>
/// Contract for an input whose state is one of Valid, Invalid or Unknown. The three IsValidation
/// flags mirror ValidationResult, so exactly one of them is meant to be true. ValidationChanged
/// signals each state change, whether it comes from Validate, ResetValidation or SetValidation.
/// </summary>
public interface IInputEntity
{
    /// <summary>
    /// Значение прошло все проверки
    /// </summary>
    bool IsValidationValid { get; }

    /// <summary>
    /// Хотя бы одна проверка не пройдена
    /// </summary>
    bool IsValidationInvalid { get; }

    /// <summary>
    /// Проверка не была запущена
    /// </summary>
    bool IsValidationUnknown { get; }

    /// <summary>
    /// Состояние валидации
    /// </summary>
    ValidationResult ValidationResult { get; }

    /// <summary>
    /// Когда запускать проверку
    /// </summary>
    ValidationTrigger ValidationTrigger { get; set; }

    /// <summary>
    /// Когда изменять состояние
    /// </summary>
    ValidationResetTrigger ValidationResetTrigger { get; set; }

    /// <summary>
    /// Событие при изменении состояния валидации
    /// </summary>
    event EventHandler ValidationChanged;

    /// <summary>
    /// Отправить сигнал о фокусе
    /// </summary>
    /// <param name="focused"></param>
    void SendFocused(bool focused);

    /// <summary>
    /// Запросить валидацию
    /// </summary>
    void RequestValidation();

    /// <summary>
    /// Сбросить состояние до Unknown
    /// </summary>
    void ResetValidation();

    /// <summary>
    /// Установить состояние валидации вручную
    /// </summary>
    /// <param name="validation"></param>
    void SetValidation(ValidationResult validation);

    /// <summary>
    /// Запустить валидацию сейчас
    /// </summary>
    /// <returns>Новое состояние валидации</returns>
    ValidationResult Validate();
}

/// <summary>
/// Typed variant that adds the value. ValueChanged is separate from ValidationChanged, so editing
/// the value need not change the validation state.
/// </summary>
public interface IInputEntity<T> : IInputEntity
{
    /// <summary>
    /// Значение элемента
    /// </summary>
    T Value { get; set; }

    /// <summary>
    /// Событие при изменении значения
    /// </summary>
    event EventHandler<InputEntityValueChangedEventArgs<T>> ValueChanged;
}
