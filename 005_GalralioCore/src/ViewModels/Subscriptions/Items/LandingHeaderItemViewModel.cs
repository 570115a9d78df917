/*
 * Wraps a header model for a tariff landing, turning the supplied purchase delegate into a
 * command. It creates a progress child only when the model carries progress, and picks the button
 * label from the model's button type.
 */
using System.Windows.Input;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base.Items;

namespace Galralio.Core.ViewModels.Subscriptions.Items;

public class LandingHeaderItemViewModel : BaseItemViewModel<HeaderInfoModel>
{
    public LandingHeaderItemViewModel(HeaderInfoModel model, Func<Task> buyTariffFunc) : base(model)
    {
        BuyTariffCommand = this.CreateCommandFromTask(buyTariffFunc);

        if (model.Progress != null)
        {
            ProgressItem = new ProgressItem2ViewModel(model.Progress);
        }

        // Nullable, but the constructor only ever sets it to true or false, matching whether
        // ProgressItem was created.
        IsProgressVisible = model.Progress != null;

        // Any button type other than the two listed gets an empty label.
        ButtonText = model.ButtonType switch
        {
            ButtonTypeEnum.ExtendTariff => "Продлить тариф",
            ButtonTypeEnum.BuyTariff => "Купить тариф",
            _ => string.Empty
        };
    }
    
    #region Commands
    
    public ICommand BuyTariffCommand { get; }
    
    #endregion
    
    public ProgressItem2ViewModel ProgressItem { get; set; }
    
    public bool? IsProgressVisible { get; set; }
    
    public string ButtonText { get; set; }
}
