/*
 * Immutable pairing of a feed id with its check status, both set once in the constructor. The
 * status may be null, and the id fulfils the read-only identified-object interface.
 */
using System.Text.Json.Serialization;
using Galralio.Core.Enums;

namespace Galralio.Core.Models.Dto.Search
{
	public class AutotekaFeedUpdateDto : IReadOnlyIdentifiedObject<int>
	{
		public AutotekaFeedUpdateDto(int id, AutotekaCheckStatus? autotekaCheckState)
		{
			Id = id;
			AutotekaCheckState = autotekaCheckState;
		}

		public AutotekaCheckStatus? AutotekaCheckState { get; }
		public int Id { get; }
	}
}
