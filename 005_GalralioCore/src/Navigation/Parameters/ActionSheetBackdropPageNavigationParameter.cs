/*
 * Carries a title and a sequence of action items as the navigation parameter for an action sheet
 * page.
 */
using System.Collections.Generic;
using Galralio.Core.Models;

namespace Galralio.Core.Navigation.Parameters;

public class ActionSheetBackdropPageNavigationParameter : INavigationParameter
{
    public string Title { get; set; }
    public IEnumerable<ActionItem> Actions { get; set; }
}
