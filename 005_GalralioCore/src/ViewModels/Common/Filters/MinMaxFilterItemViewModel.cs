/*
 * A range filter whose lower and upper selections are held as untyped objects. After an edit,
 * AfterEditingAsync waits briefly and rebuilds the display Value from the pair. It can also move a
 * lone minimum into the maximum and swaps a reversed pair. It then checks both ends against
 * MinValue/MaxValue to set the error messages that drive CheckIsValid. SetValues sets the pair
 * from code through AfterEditingCommand with change notifications suppressed, and the generic
 * subclass adds typed accessors over the same storage.
 */
using System;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common.Filters;

public class MinMaxFilterItemViewModel : BaseFilterItemViewModel
{
    /// <summary>
    /// True while SetValues runs the after-editing command, so SetValuesFromSelected does not raise
    /// NotifySomethingChanged; SetValues handles notification itself through needToNotify.
    /// </summary>
    private bool _isInternalCallAfterEditing;

    public MinMaxFilterItemViewModel(
        string title,
        string? placeholder = null,
        Func<Task> tap = null,
        IObservable<bool> canExecute = null,
        string fromPlaceholder = "от",
        string toPlaceholder = "до")
        : base(title, placeholder, tap, canExecute)
    {
        FromPlaceholder = fromPlaceholder;
        ToPlaceholder = toPlaceholder;
    }

    public FilterActionsViewModel FilterActionsViewModel { get; set; }

    [Reactive] public object SelectedMinValue { get; set; }

    [Reactive] public object SelectedMaxValue { get; set; }

    public object MinValue { get; set; }

    public object MaxValue { get; set; }

    [Reactive] public string FromErrorMessage { get; protected set; }

    [Reactive] public string ToErrorMessage { get; protected set; }

    public string FromErrorMessageTemplate { get; set; }

    public string ToErrorMessageTemplate { get; set; }

    public string FromPlaceholder { get; }

    public string ToPlaceholder { get; }

    /// <summary>
    /// When true, a minimum entered without a maximum is moved into the maximum slot after editing.
    /// </summary>
    public bool NeedSwapWhenMinIsNotNullAndMaxIsNull { get; set; }

    protected override bool CheckIsValid()
    {
        // The error setters below use a single space as a marker, which still counts as an error
        // here.
        return FromErrorMessage.IsNullOrEmpty() && ToErrorMessage.IsNullOrEmpty();
    }

    protected override async Task AfterEditingAsync()
    {
        // Messages are cleared first so that only the checks at the end of this edit decide which
        // errors show.
        ToErrorMessage = null;
        FromErrorMessage = null;
        CommonErrorMessage = null;

        var lastMinBoxValue = new BoxValue { Value = SelectedMinValue };
        var lastMaxBoxValue = new BoxValue { Value = SelectedMaxValue };

        // Snapshot taken before the 250 ms pause; the check below uses it to skip reordering if
        // the selections were replaced.
        var lastMinValue = SelectedMinValue;
        var lastMaxValue = SelectedMaxValue;
        await Task.Delay(250);

        try
        {
            void ReverseValues()
            {
                var oldMinValue = SelectedMinValue;
                var oldMaxValue = SelectedMaxValue;
                SelectedMaxValue = oldMinValue;
                SelectedMinValue = oldMaxValue;

                lastMinBoxValue.Value = SelectedMinValue;
                lastMaxBoxValue.Value = SelectedMaxValue;

                SetValuesFromSelected();
            }

            void SetValuesFromSelected()
            {
                var newValue = GetValue(SelectedMinValue, SelectedMaxValue);
                var oldValue = Value;

                Value = newValue;

                // Skipped during SetValues, which notifies only when asked.
                if (oldValue != newValue && !_isInternalCallAfterEditing)
                {
                    NotifySomethingChanged();
                }
            }

            SetValuesFromSelected();
            
            // E.g. min 50000 with no max becomes no min and max 50000, shown as "до 50000". The
            // check below then returns because the snapshot max was null.
            if (lastMinValue is not null && lastMaxValue is null && NeedSwapWhenMinIsNotNullAndMaxIsNull)
            {
                ReverseValues();
            }
            
            // These are object comparisons, so they are reference checks. Reordering happens only
            // when both ends were set and neither was replaced since the snapshot.
            if (lastMinValue is null
                || lastMaxValue is null
                || lastMinValue != SelectedMinValue
                || lastMaxValue != SelectedMaxValue)
            {
                return;
            }

            // If BoxValue ranks the minimum above the maximum, e.g. 100 and 50, the pair becomes
            // 50 and 100 and Value becomes "50 - 100".
            if (lastMinBoxValue > lastMaxBoxValue)
            {
                ReverseValues();
                SetValuesFromSelected();
            }
        }
        finally
        {
            ValidateAfterEditingChanged();
        }
    }

    /// <summary>
    /// Because this is async void, callers cannot await it. Exceptions from the command are logged
    /// here rather than rethrown.
    /// </summary>
    public async void SetValues(
        object minValue,
        object maxValue,
        bool needToNotify = false,
        bool needValidate = false)
    {
        try
        {
            SelectedMinValue = minValue;
            SelectedMaxValue = maxValue;

            _isInternalCallAfterEditing = true;
            await AfterEditingCommand.Execute();

            if (needToNotify)
            {
                NotifySomethingChanged();
            }
            
            _isInternalCallAfterEditing = false;
        }
        catch (Exception e)
        {
            logger.Error(e);
        }
        finally
        {
            if (needValidate)
            {
                ValidateIfNeeded();
            }
            else
            {
                // Without needValidate the filter is marked valid regardless of the error messages
                // just computed.
                IsValid = true;
            }
        }
    }

    protected override void Clear()
    {
        // Clearing notifies listeners, unlike the default for other calls that set values from
        // code.
        SetValues(
            null,
            null,
            true);
    }

    protected virtual void ValidateAfterEditingChanged()
    {
        var lastMinBoxValue = new BoxValue { Value = SelectedMinValue };
        var lastMaxBoxValue = new BoxValue { Value = SelectedMaxValue };

        var minBoxValue = new BoxValue { Value = MinValue };
        var maxBoxValue = new BoxValue { Value = MaxValue };

        // When both ends are outside [MinValue, MaxValue], the common template, if any, is shown
        // once, with space markers flagging both fields. Otherwise each side gets its own
        // template.
        if (lastMinBoxValue < minBoxValue || lastMinBoxValue > maxBoxValue)
        {
            if (lastMaxBoxValue < minBoxValue || lastMaxBoxValue > maxBoxValue)
            {
                if (CommonErrorMessageTemplate.IsNotNullOrEmpty())
                {
                    ToErrorMessage = " ";
                    FromErrorMessage = " ";
                    CommonErrorMessage = CommonErrorMessageTemplate;

                    return;
                }

                if (FromErrorMessageTemplate.IsNotNullOrEmpty())
                {
                    FromErrorMessage = FromErrorMessageTemplate;
                }

                if (ToErrorMessageTemplate.IsNotNullOrEmpty())
                {
                    ToErrorMessage = ToErrorMessageTemplate;
                }

                return;
            }
        }

        // From here at most one side is out of range. A minimum below MinValue flags the from
        // field.
        if (lastMinBoxValue < minBoxValue)
        {
            if (CommonErrorMessageTemplate.IsNotNullOrEmpty())
            {
                FromErrorMessage = " ";
                CommonErrorMessage = CommonErrorMessageTemplate;
            }
            else if (FromErrorMessageTemplate.IsNotNullOrEmpty())
            {
                FromErrorMessage = FromErrorMessageTemplate;
            }
        }

        // A maximum above MaxValue flags the to field, using the common template when there is
        // one.
        if (lastMaxBoxValue > maxBoxValue)
        {
            if (CommonErrorMessageTemplate.IsNotNullOrEmpty())
            {
                ToErrorMessage = " ";
                CommonErrorMessage = CommonErrorMessageTemplate;

                return;
            }

            if (ToErrorMessageTemplate.IsNotNullOrEmpty())
            {
                ToErrorMessage = ToErrorMessageTemplate;
            }
        }
    }

    internal static string GetValue(object minVal, object maxVal)
    {
        // The same reference, including both null, gives a single value, so two nulls return null.
        // With only one end set, the text is prefixed with the from/to word, e.g. min 10 alone
        // gives "от 10".
        if (minVal == maxVal)
        {
            return minVal?.ToString();
        }
    
        if (minVal is not null && maxVal is not null)
        {
            return $"{minVal} - {maxVal}";
        }

        if (minVal is not null)
        {
            return $"от {minVal}";
        }

        if (maxVal is not null)
        {
            return $"до {maxVal}";
        }

        return null;
    }
}

public class MinMaxFilterItemViewModel<TData> : MinMaxFilterItemViewModel
{
    public MinMaxFilterItemViewModel(
        string title,
        string? placeholder = null,
        Func<Task> tap = null,
        IObservable<bool> canExecute = null,
        string fromPlaceholder = "от",
        string toPlaceholder = "до")
        : base(title, placeholder, tap, canExecute, fromPlaceholder, toPlaceholder)
    {
    }

    public new TData SelectedMinValue
    {
        // Null, or a value of another type, yields default(TData).
        get => base.SelectedMinValue is TData result ? result : default;
        set => base.SelectedMinValue = value;
    }

    public new TData SelectedMaxValue
    {
        // This is a direct cast, so a stored value of another type throws InvalidCastException
        // instead of yielding default.
        get => (TData)base.SelectedMaxValue;
        set => base.SelectedMaxValue = value;
    }

    public new void SetValues(
        TData minValue,
        TData maxValue,
        bool needToNotify = false,
        bool needValidate = false)
    {
        base.SetValues(minValue, maxValue, needToNotify, needValidate);
    }
}
