/*
 * Computes how tall the filled part of a vertical progress bar should be, from the bar height, the
 * number of steps and the current step.
 */
using System.Drawing;
using Galralio.Core.Common;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Controls
{
	public class ProgressVerticalItemViewModel : BaseViewModel
	{
		public ProgressVerticalItemViewModel(
			double itemsCount,
			double progress,
			int height = 34,
			Color? backgroundColor = null,
			Color? progressViewedColor = null)
		{
			// With zero items, only Progress is set. The colours and Height keep their defaults,
			// and division by zero is avoided.
			if (itemsCount == 0)
			{
				Progress = 0.0;
				return;
			}

			BackgroundColor = backgroundColor ?? CoreColors.BgBaseSuccess;
			ProgressViewedColor = progressViewedColor ?? CoreColors.TextSuccess;
			Height = height; 
			// Example: height 34, itemsCount 4, progress 2 gives 34 / 4 * 2 = 17, half the bar.
			Progress = height / itemsCount * progress;
		}

		public Color BackgroundColor { get; set; }
		public Color ProgressViewedColor { get; set; }
		public int Height { get; set; }
		public double Progress { get; set; }
	}
}
