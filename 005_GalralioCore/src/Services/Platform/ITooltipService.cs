/*
 * Maps string tags to bounds callbacks, so a lookup can read a rectangle that the callback
 * supplies when asked.
 */
using System;
using System.Drawing;

namespace Galralio.Core.Services.Platform
{
	public interface ITooltipService
	{
		bool TryGetViewBoundsForTag(string tag, out RectangleF bounds);

		void RegisterTag(string tag, Func<RectangleF> boundsProvider);

		void UnregisterTag(string tag);
	}
}
