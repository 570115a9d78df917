using System.Linq;
using System.Threading.Tasks;
using Galralio.Core.Extensions;

namespace Galralio.Core.ViewModels.Tariffs
{
	public partial class PostponedPublicationPageViewModel
	{
		/// <summary>
		/// Fills the page: the service description from the dynamic texts (key
		/// PrePublishDelayText), the warning about the coming change date, and whether buying is
		/// possible (a signed-in user).
		/// </summary>
		private async Task SetValues()
		{
			var user = _settingsService.UserInfo;
			IsPurchasesEnable = user != null;

			var changesDate = user?.DorviraPrePublishChangesDate;
			HasPrePublishChangeDateWarning = changesDate.HasValue;
			PrePublishChangeDateWarning = changesDate.HasValue
				? $"Условия услуги изменятся {changesDate.Value.FormatDateTimeToDayMonthYear(true)}"
				: null;

			var texts = await _mobileManager.GetDynamicTextsAsync(CancellationToken);
			var delayText = texts?.FirstOrDefault(text => text.Code == PrePublishDelayText || text.Name == PrePublishDelayText);
			AccessBeforePublication = delayText?.Name;
			HowServiceWorksDescription = delayText?.Value;
		}
	}
}
