/*
 * LantaRo campaign control: start by event name, stop, and set a property dictionary.
 */
using System.Collections.Generic;

namespace Galralio.Core.Services.Platform
{
	public interface ILantaRoService
	{
		void StartCampaign(string eventName);

		void StopCampaign();

		void SetProperties(IDictionary<string, object> properties);
	}
}
