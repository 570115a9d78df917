/*
 * Carries an optional time span to a navigation target, which is null when unset.
 */
using System;

namespace Galralio.Core.Navigation.Parameters
{
	public class SelectTimeBackdropPageNavigationParameter : INavigationParameter
	{
		public TimeSpan? Time { get; set; }
	}
}
