/*
 * Exposes a reactive flag that is true while the wrapped story has no ViewedTime. The flag is
 * computed at construction and again only when UpdateUnViewed is called, so callers must call it
 * after the model's ViewedTime changes.
 */
using System;
using ReactiveUI.Fody.Helpers;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.ViewModels.Base.Items;

namespace Galralio.Core.ViewModels.Home.Items
{
    public class StoryItemViewModel : BaseItemViewModel<InAppCommunicationModel>
    {
        [Reactive]
        public Boolean UnViewed { get; set; }

        public StoryItemViewModel(InAppCommunicationModel model) : base(model)
        {
            UpdateUnViewed();
        }

        public void UpdateUnViewed()
        {
            UnViewed = Model.ViewedTime == null;
        }
    }
}
