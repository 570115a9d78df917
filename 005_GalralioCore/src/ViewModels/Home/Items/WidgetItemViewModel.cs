/*
 * Wraps a WidgetModel in a list item with a reactive IsActive flag. The constructor does not set
 * the flag from the model, so it starts false.
 */
using System;
using Galralio.Core.Models.RestResponses.Widgets;
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Home.Items
{
    public class WidgetItemViewModel : BaseItemViewModel<WidgetModel>
    {
        [Reactive]
        public Boolean IsActive { get; set; }

        public WidgetItemViewModel(WidgetModel model) : base(model)
        {
        }
    }
}
