/*
 * Argument of the web view callback actions: a type string and its value.
 */
using System;

namespace Galralio.Core.Models
{
    public class WebViewCallbackData
    {
        public string Type { get; set; }
        public string Value { get; set; }
    }
}
