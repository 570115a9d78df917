/*
 * A filter item holds one encoded advert-type value: a type string from NewAdvertTypeDictionary,
 * optionally followed by a month number, with an "s" separator when the month is above 1. Setting
 * a value rebuilds the display text from the names in both dictionaries and can notify and
 * validate. The static split and join helpers are shared with the advert-type selection page.
 */
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Common.Filters;
using ReactiveUI.Fody.Helpers;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Market.Filter.Items;

public class MarketAdvertTypeFilterItemViewModel : BaseFilterItemViewModel
{
    #region Fields

    private string? _selectedValue;

    #endregion
    
    #region Constructors

    public MarketAdvertTypeFilterItemViewModel(
        Func<Task>? tap = null,
        IObservable<bool>? canExecute = null)
        : base("Учитывать объявления", "Не выбрано", tap, canExecute)
    {
        IsRequired = true;
    }

    public string? GetSelectedValue()
    {
        return _selectedValue;
    }

    /// <summary>
    /// The finally block runs UpdateText and the optional notify and validate steps after the
    /// assignment; when validation is skipped the item is marked valid outright, even for null.
    /// </summary>
    public void SetSelectedValue(
        string? value,
        bool needToNotify,
        bool needValidate)
    {
        try
        {
            _selectedValue = value;
        }
        finally
        {
            UpdateText();

            if (needToNotify)
            {
                NotifySomethingChanged();
            }
            if (needValidate)
            {
                ValidateIfNeeded();
            }
            else
            {
                IsValid = true;
            }
        }
    }
    
    /// <summary>
    /// Tries each dictionary value in order: removing it from the input leaves nothing (no month),
    /// a number, or "s" plus a number. For "Ts3" with type "T", "s3" fails to parse, and stripping
    /// "s" gives month 3. If no entry matches, the last entry's value is returned with a null
    /// month.
    /// </summary>
    public static (string type, int? month)? ProduceValueToSeparateValues(string? value)
    {
        if (value == null)
        {
            return null;
        }

        string type = "";
        int? month = null;

        foreach (var item in ConstantsDictionaries.NewAdvertTypeDictionary)
        {
            type = item.Value!.ToString()!;
            var monthString = value.Replace(type, "");

            if (monthString.Length == 0)
            {
                break;
            }

            if (int.TryParse(monthString, out int monthResult))
            {
                month = monthResult;
                break;
            }

            monthString = monthString.Replace("s", "");

            if (int.TryParse(monthString, out int monthResult1))
            {
                month = monthResult1;
                break;
            }
        }
        return (type, month);
    }
    
    /// <summary>
    /// Month 3 gives "Ts3", month 1 gives "T1", and null gives "T".
    /// </summary>
    public static string JoinTypeAndMonth(string type, int? month)
    {
        return month > 1 ? $"{type}s{month}" : month is not null ? $"{type}{month}" : type;
    }

    #endregion

    #region Private methods

    protected override void Clear()
    {
        SetSelectedValue(null, true, false);
    }

    protected override bool CheckIsValid()
    {
        return _selectedValue is not null;
    }

    private void UpdateText()
    {
        if (_selectedValue is null)
        {
            Value = null;
            return;
        }

        var data = ProduceValueToSeparateValues(_selectedValue);
        if (!data.HasValue)
        {
            return;
        }
        
        var typeName = ConstantsDictionaries.NewAdvertTypeDictionary.FirstOrDefault(item =>
            (string?)item.Value == data.Value.type)?.Name;
        var monthName = ConstantsDictionaries.NewAdvertTypeMonthDictionary.FirstOrDefault(item =>
            item.Id == data.Value.month)?.Name;
        // A null month name still joins, leaving the type name followed by a trailing space.
        Value = string.Join(" ", typeName, monthName);
    }

    #endregion
}
