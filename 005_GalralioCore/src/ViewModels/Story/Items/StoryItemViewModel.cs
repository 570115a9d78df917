/*
 * Wraps one story image for display: it copies the design template, builds coloured description
 * lines and exposes commands that call back into the owning group for back, next and info.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Story.Items
{
    public class StoryItemViewModel : BaseItemViewModel<StoryImageModel>
    {
        public StoryDesignPattern Template { get; }
        
        /// <summary>
        /// Fraction of this slide's display time shown, from 0 to 1; the group view model writes it
        /// as its timer runs and when the user navigates.
        /// </summary>
        [Reactive] public double Progress { get; set; }
        public string ProgressViewedColor { get; set; }

        public TextColorItemViewModel[] Description { get; }

        public ICommand PreviousStoryCommand { get; }
        public ICommand NextStoryCommand { get; }
        public ICommand ShowStoryInfoCommand { get; }

        public StoryItemViewModel(
            StoryImageModel model,
            Func<Task> previousStoryAction,
            Func<Task> nextStoryFunc,
            Func<Task> showStoryInfoFunc) : base(model)
        {
            Template = model.StoryDesignPattern;
            // Null when the model has no description; otherwise every line uses the model's single
            // DescriptionColor.
            Description = model.Description?.Select(item => new TextColorItemViewModel(item, model.DescriptionColor)).ToArray();
            // A blank or whitespace color falls back to white.
            ProgressViewedColor = string.IsNullOrWhiteSpace(model.ProgressViewedColor) ? "#FFFFFF" : model.ProgressViewedColor;
            PreviousStoryCommand = this.CreateCommandFromTask(previousStoryAction);
            NextStoryCommand = this.CreateCommandFromTask(nextStoryFunc);
            ShowStoryInfoCommand = this.CreateCommandFromTask(showStoryInfoFunc);
        }
    }
}
