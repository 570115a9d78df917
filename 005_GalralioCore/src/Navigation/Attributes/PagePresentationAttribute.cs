/*
 * Attribute tying a page to a view model type and any number of URI paths. When no paths are
 * passed, UriPaths is an empty array.
 */
using System;

namespace Galralio.Core.Navigation.Attributes
{
    public class PagePresentationAttribute : Attribute
    {
        public PagePresentationAttribute(System.Type viewModelType, params string[] uriPaths)
        {
            ViewModelType = viewModelType;
            UriPaths = uriPaths;
        }

        public System.Type ViewModelType { get; }
        public string[] UriPaths { get; }
    }
}
