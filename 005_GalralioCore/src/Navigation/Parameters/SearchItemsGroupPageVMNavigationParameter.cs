/*
 * Wraps car model DTOs as Data with a title and, through the longer constructor, showroom,
 * phone-action and command options.
 */
using System.Windows.Input;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.ViewModels.Search.Items;

namespace Galralio.Core.Navigation.Parameters
{
    public class SearchItemsGroupPageVmNavigationParameter : NavigationParameter<CarModelDto[]>
    {
        /// <summary>
        /// The short form leaves IsShowroom null, HideAdvertsOfPhoneAction false and
        /// ShowActionsCommand null, so readers must allow for a missing command.
        /// </summary>
        public SearchItemsGroupPageVmNavigationParameter(
            CarModelDto[] data,
            string title) : base(data)
        {
            Title = title;
        }

        public SearchItemsGroupPageVmNavigationParameter(
            CarModelDto[] data,
            string title,
            bool? isShowroom,
            bool hideAdvertsOfPhoneAction,
            ICommand showActionsCommand) : base(data)
        {
            Title = title;
            IsShowroom = isShowroom;
            HideAdvertsOfPhoneAction = hideAdvertsOfPhoneAction;
            ShowActionsCommand = showActionsCommand;
        }

        public string Title { get; }
        
        public bool? IsShowroom { get; }
        
        public bool HideAdvertsOfPhoneAction { get; }
        
        public ICommand ShowActionsCommand { get; }
    }
}
