/*
 * Web view page argument for an agreement that fixes the base options and lets the callback be
 * replaced later.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models;
using System;

namespace Galralio.Core.Navigation.Parameters
{
	public class UserAgreementPageViewModelNavigationParameter : WebViewPageViewModelNavigationParameter
	{
		/// <summary>
		/// Passes an absolute URL with no cookies, no OS query, no default cookies, no target
		/// actions, no extra windows and a centred title. The callback starts null.
		/// </summary>
		public UserAgreementPageViewModelNavigationParameter(string title, string url, AgreementType agreementType) : base(title, url, false, false, false, null, null, false, true)
		{
			AgreementType = agreementType;
		}

        public AgreementType AgreementType { get; }

        /// <summary>
        /// Uses the base's protected setter, so the new callback replaces any earlier one.
        /// </summary>
        public void UpdateCallbackAction(Action<WebViewCallbackData> callback)
        {
            CallbackAction = callback;
        }
    }
}
