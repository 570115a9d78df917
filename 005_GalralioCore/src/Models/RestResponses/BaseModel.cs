/*
 * Adds a Name to an identified object. The non-generic form fixes the key type to int.
 */
using Galralio.Core.Models.RestResponses.Tariffs;

namespace Galralio.Core.Models.RestResponses
{
	public class BaseModel<TKey> : IdentifiedObject<TKey>, IBaseItem<TKey>, IReadOnlyIdentifiedObject<TKey>, INamedObject
	{
		public string Name { get; set; }
	}

	public class BaseModel : BaseModel<int> { }
}
