/*
 * Reactive list entry for a past request. The raw request and its times are fixed at construction,
 * while the display text and the select command can change later.
 */
using System;
using System.Windows.Input;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.Models
{
	public class AutotekaRequestHistoryItem : ReactiveObject
	{
		public AutotekaRequestHistoryItem(string request, DateTime requestedAt, string requestedAtDescription)
		{
			Request = request;
			RequestedAt = requestedAt;
			RequestedAtDescription = requestedAtDescription;
			// FormattedRequest starts equal to Request. Because it is [Reactive], later edits
			// raise change notifications for bindings.
			FormattedRequest = Request;
		}
		public string Request { get; }

		[Reactive]
		public string FormattedRequest { get; set; }
		public DateTime RequestedAt { get; }
		public string RequestedAtDescription { get; }
		public ICommand SelectCommand { get; set; }
	}
}
