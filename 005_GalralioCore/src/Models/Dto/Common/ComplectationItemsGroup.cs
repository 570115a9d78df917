using System.Collections.Generic;

namespace Galralio.Core.Models.Dto.Common
{
    /// <summary>
    /// A complectation group.
    /// </summary>
    public class ComplectationItemsGroup : BaseDto
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Id.</param>
        /// <param name="name">Name.</param>
        public ComplectationItemsGroup(int id, string name) : base(id, name)
        {
            // Items is get-only, so the list is always non-null and can only be filled in place,
            // never replaced.
            Items = new List<ComplectationItem>();
        }

        /// <summary>
        /// List of complectation items.
        /// </summary>
        public List<ComplectationItem> Items { get; }
    }
}
