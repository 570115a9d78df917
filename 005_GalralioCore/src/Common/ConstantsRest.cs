/*
 * Collects string constants for HTTP requests and embedded web pages: a user-agent value, an
 * attachment type, relative page paths and query keys, and the names and values of callbacks.
 * Paths in WebView have no leading slash and are built at compile time from a private prefix, so
 * they only form a full address once joined to a base URL.
 */
namespace Galralio.Core.Common
{
    public static class ConstantsRest
    {
        public const string DefaultRequestHeaderUserAgent = "GalralioXamarin";

        public const string AttachmentType = "attachment";
        
        public static class WebView
        {
            /// <summary>
            /// Base is private and only feeds the concatenations below; for example, Base +
            /// "Credit" folds to "Mobile/Credit" at compile time.
            /// </summary>
            private const string Base = "Mobile/";
            
            /// <summary>
            /// The part after # is a URL fragment, so the browser keeps it and does not send it in
            /// the HTTP request.
            /// </summary>
            public const string SupportChat = Base + "SupportChat#chatraChatExpanded";
            public const string Credit = Base + "Credit";
            public const string AboutChecks = Base + "AboutChecks";
            
            public const string OsQueryKey = "os";
            
            public const string InsetBottom = "insetBottom";
            
            /// <summary>
            /// ConnectTelegram skips the Base prefix and carries its own query string, so any
            /// further parameters must be joined with &amp; rather than ?.
            /// </summary>
            public const string ConnectTelegram = "Account/OpenTelegram?layout=false";
            
            public const string ExtendedWarranty = Base + "ExtendedWarranty";
            public const string ExtendedWarrntyInfo = Base + "ExtendedWarrantyInfo";
            public const string HelpCard = Base + "HelpCard";
            public const string HelpCardInfo = Base + "HelpCardInfo";
            public const string DelayedFeed = Base + "Landing/delayed-feed";
            public const string AutotekaInfo = Base + "Landing/autoteka";
            public const string AutotekaFeed = Base + "Landing/autoteka-feed";
            public const string SchoolInfo = Base + "Landing/school";
            /// <summary>
            /// SchoolInfoParam begins with ? and ends with =, so after SchoolInfo it gives
            /// Mobile/Landing/school?disableRequest= followed by whatever value is appended.
            /// </summary>
            public const string SchoolInfoParam = "?disableRequest=";
        }

        /// <summary>
        /// Each value here is PascalCase and equal to its member name, unlike the lower-case read
        /// in WebViewCallBackValues.
        /// </summary>
        public static class WebViewCallBackType
        {
            public const string Toast = "Toast";
            public const string Close = "Close";
            public const string SetTitle = "SetTitle";
            public const string AuthRequest = "AuthRequest";
            public const string Launcher = "Launcher";
            public const string Confidential = "Confidential";
            public const string SetNavbarColor = "SetNavbarColor";
            public const string SetBackgroundColor = "SetBackgroundColor";        
            public const string SetNavbarTextColor = "SetNavbarTextColor";
            public const string SetStatusBarStyle = "SetStatusBarStyle";
            public const string OpenPrePublishSettings = "OpenPrePublishSettings";
            public const string SendRequest = "SendRequest";
            public const string Phone = "Phone";
        }

        public static class WebViewCallBackValues
        {
            public const string Read = "read";
        }
    }
}
