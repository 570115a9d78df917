/*
 * Same-type group that gives the two-type base an identity selector, so the source and validated
 * types match.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using System.Reactive.Linq;

namespace Galralio.Core.Common.Inputs.Validators.Base
{
    public class ValidationGroup<T> : ValidationGroup<T, T>
    {
        public ValidationGroup() : base(source => source) { }
    }
}
