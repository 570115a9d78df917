/*
 * Set of optional filter criteria. Every property is nullable, so each criterion has a third, null
 * state besides true/false or a number.
 */
namespace Galralio.Core.Models
{
	public class AutotekaFilter
	{
		public bool? AutotekaIsRealMileage { get; set; }
		public bool? AutotekaIsStealing { get; set; }
		public bool? AutotekaIsRestrictions { get; set; }
		/// <summary>
		/// The only integer criterion. Like the flags, it can be left null.
		/// </summary>
		public int? AutotekaMaxOwnersCount { get; set; }
		public bool? AutotekaHasCrashes { get; set; }
		public bool? AutotekaIsPledged { get; set; }
		public bool? AutotekaWasInTaxi { get; set; }
		public bool? AutotekaWasInCarSharing { get; set; }
		public bool? AutotekaIsOriginalPts { get; set; }
		public bool? OnlyAutoteka { get; set; }
		public bool? AutotekaHasInfo { get; set; }
		public bool? AutotekaNoCrashes { get; set; }
		public bool? AutotekaMinorCrashes { get; set; }
		public bool? AutotekaMajorCrashes { get; set; }
		public bool? AutotekaIsImport { get; set; }
	}
}
