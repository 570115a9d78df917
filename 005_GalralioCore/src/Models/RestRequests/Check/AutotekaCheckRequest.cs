/*
 * Immutable check requests. Every AutotekaCheckRequest constructor ends in the first one, which
 * stores the check type as an int and normalizes the feed id. Overloads that take an
 * AutotekaCheckType first map it to a ChecksType through CheckMapper. AvtocodCheckRequest simply
 * pairs a number with a force flag.
 */
using System.Text.Json.Serialization;
using Galralio.Core.Enums;
using Galralio.Core.Mappers;

namespace Galralio.Core.Models.RestRequests.Check
{
	public class AutotekaCheckRequest
	{
		public AutotekaCheckRequest(string number, int? feedId, ChecksType checkType, bool force = false)
		{
			Number = number;
            // A zero or negative feed id becomes null: 0 or -5 give null, and 12 stays 12. A null
            // stays null because the lifted comparison is false.
            FeedId = feedId <= 0 ? null : feedId;
			CheckType = (int)checkType;
			Force = force;
		}

		public AutotekaCheckRequest(string number, int? feedId, AutotekaCheckType checkType, bool force = false) : this(number, feedId, CheckMapper.Map(checkType), force) { }

		/// <summary>
		/// Feed-only requests leave Number null.
		/// </summary>
		public AutotekaCheckRequest(int? feedId, ChecksType checkType, bool force = false) : this(null, feedId, checkType, force) { }
		public AutotekaCheckRequest(string number, ChecksType checkType, bool force = false) : this(number, null, checkType, force) { }

		/// <summary>
		/// A call with exactly three arguments binds here rather than to the overload with an
		/// optional force, and force is left false.
		/// </summary>
		public AutotekaCheckRequest(string number, int? feedId, AutotekaCheckType checkType) : this(number, feedId, CheckMapper.Map(checkType))
		{

		}
		public string Number { get; }
		public int? FeedId { get; }
        public int CheckType { get; }
        public bool Force { get; }
	}

	public class AvtocodCheckRequest
	{
		public AvtocodCheckRequest(string number, bool force)
		{
			Number = number;
			Force = force;
		}

		public string Number { get; }
		public bool Force { get; }
	}
}
