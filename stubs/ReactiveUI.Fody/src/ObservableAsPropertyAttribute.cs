// Stand-in for ReactiveUI.Fody (not served here): marks a read-only property (or its getter)
// that the in-solution weaver makes read its ObservableAsPropertyHelper.
using System;

namespace ReactiveUI.Fody.Helpers
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class ObservableAsPropertyAttribute : Attribute
    {
    }
}
