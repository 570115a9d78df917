/*
 * Platform hook with one call that asks for an app review.
 */
namespace Galralio.Core.Services.Platform
{
	public interface IAppReviewService
	{
		void RequestReview();
	}
}
