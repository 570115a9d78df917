/*
 * Onboarding answers: each step carries its number, free-form data and a list of answer items, and
 * each item has an id, label, data, image and checked state.
 */
namespace Galralio.Core.Models.RestRequests.Onboarding
{
 public class OnboardingItemAnswer
 {
	public int? Id { get; set; }
	public string? Label { get; set; }
	public object? Data { get; set; }
	public string? Image { get; set; }
	public bool IsChecked { get; set; }
 }

 public class OnboardingStepAnswers
 {
	public int Step { get; set; }
	public object? Data { get; set; }
	public OnboardingItemAnswer[]? Answers { get; set; }
 }
}
