/*
 * Exception carrying an in-app purchase error code. Its message is built from the code, the given
 * text or a default, and the inner exception's message.
 */
using System;

namespace Galralio.Core.Services.Platform.InAppPurchase
{
    public class InAppPurchaseException : Exception
    {
        public InAppPurchaseException(InAppPurchaseError error, Exception inner, string message = default)
            : base(GetMessage(error, message, inner), inner)
        {
            PurchaseError = error;
        }
        
        public InAppPurchaseException(InAppPurchaseError error, string message)
            : base(GetMessage(error, message))
        {
            PurchaseError = error;
        }

        public InAppPurchaseError PurchaseError { get; }

        private static string GetMessage(InAppPurchaseError error, string message, Exception inner = null)
        {
            // Example: error X with no message and no inner exception gives "X: Unable to process
            // purchase." followed by a newline, with an empty inner-message part.
            return $"{error}: {message ?? "Unable to process purchase."} {Environment.NewLine} {inner?.Message}";
        }
    }
}
