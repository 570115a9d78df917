/*
 * Menu row view model for a settings list. It stores a menu item kind and a callback, and derives
 * a fixed Russian title from the kind. SelectCommand hands the kind back to the callback, so the
 * owner decides what selecting the row does.
 */
using System;
using System.Reactive;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Base.Items;

namespace Galralio.Core.ViewModels.Settings.Items;

public class CommonMenuItemViewModel : BaseItemViewModel
{
    /// <summary>
    /// selectAction may be null; selecting then does nothing.
    /// </summary>
    public CommonMenuItemViewModel(Action<CommonMenuItemEnum> selectAction, CommonMenuItemEnum menuItem)
    {
        _selectAction = selectAction;
        _menuItemType = menuItem;
        SelectCommand = this.CreateCommandFromAction(OnSelect);
        // Runs last because ProduceTitleAndIcon reads _menuItemType, which must already be
        // assigned.
        Title = ProduceTitleAndIcon();
    }

    /// <summary>
    /// Set once at construction and raises no change notification.
    /// </summary>
    public string Title { get; }

    public ReactiveUI.ReactiveCommand<Unit, Unit> SelectCommand { get; }

    private readonly CommonMenuItemEnum _menuItemType;

    private readonly Action<CommonMenuItemEnum> _selectAction;

    private void OnSelect()
    {
        _selectAction?.Invoke(_menuItemType);
    }

    private string ProduceTitleAndIcon()
    {
        // Kinds without a case get an empty title.
        var title = _menuItemType switch
        {
            CommonMenuItemEnum.PersonalInfo => "Личные данные",
            CommonMenuItemEnum.CurrentTariff => "Мой тариф",
            CommonMenuItemEnum.PersonalBalance => "Баланс",
            CommonMenuItemEnum.Notifications => "Настройки уведомлений",
            CommonMenuItemEnum.TelegramBot => "Телеграм-бот",
            CommonMenuItemEnum.Support => "Чат поддержки",
            CommonMenuItemEnum.AboutApp => "О приложении",
            CommonMenuItemEnum.MyCards => "Мои карты",
            CommonMenuItemEnum.DecorationSettings => "Оформление",
            
            _ => string.Empty
        };

        return title;
    }
}
