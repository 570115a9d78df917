/*
 * Registry that maps string tags to callbacks returning a view's bounds, so callers can look up
 * where a tagged view is.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Galralio.Core.Services.Platform
{
    public class TooltipService : ITooltipService
    {
        private readonly Dictionary<string, Func<RectangleF>> _tagBoundsProviders = new();

        public bool TryGetViewBoundsForTag(string tag, out RectangleF bounds)
        {
            if (_tagBoundsProviders.TryGetValue(tag, out var provider))
            {
                // The provider runs on every lookup, so the bounds reflect the view at that
                // moment.
                bounds = provider.Invoke();
                return true;
            }
            else
            {
                bounds = default;
                return false;
            }
        }
        
        public void RegisterTag(string tag, Func<RectangleF> boundsProvider)
        {
            // Registering a tag again replaces its earlier provider.
            _tagBoundsProviders[tag] = boundsProvider;
        }

        public void UnregisterTag(string tag)
        {
            // Removing a tag that is not registered does nothing.
            _tagBoundsProviders.Remove(tag);
        }
    }
}
