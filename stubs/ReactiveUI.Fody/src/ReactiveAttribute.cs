// Stand-in for ReactiveUI.Fody (not served here): marks an auto-property whose setter the
// in-solution weaver makes raise change notification.
using System;

namespace ReactiveUI.Fody.Helpers
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ReactiveAttribute : Attribute
    {
    }
}
