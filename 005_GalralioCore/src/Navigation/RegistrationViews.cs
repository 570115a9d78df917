/*
 * Discovers views by reflection and keeps three lookup tables: view model type to page type, view
 * model type to overlay type, and URI path to view model type. Register must run over an assembly
 * before lookups can succeed; it also registers each view and its view model in the IoC container.
 * Page and overlay lookups send a clickstream page-creation event, while URI lookups do not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.IoC.Base;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.Views.Base;

namespace Galralio.Core.Navigation
{
    public static class RegistrationViews
    {
        /// <summary>
        /// Filled only for view types that implement IBasePage.
        /// </summary>
        private static readonly Dictionary<Type, Type> DictionaryViewModelPages = new Dictionary<Type, Type>();

        /// <summary>
        /// Filled only for view types that implement ICoreBaseOverlay and not IBasePage.
        /// </summary>
        private static readonly Dictionary<Type, Type> DictionaryViewModelOverlays = new Dictionary<Type, Type>();

        /// <summary>
        /// Keys match case-insensitively with invariant culture, so "Search" and "search" are one
        /// key and registering both would throw.
        /// </summary>
        private static readonly Dictionary<string, Type> DictionaryUriRoutes =
            new Dictionary<string, Type>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Every call goes through the private Type overload and so sends a clickstream event, even
        /// on a miss.
        /// </summary>
        public static Type GetPageType(Type viewModelType) =>
            GetType(viewModelType, DictionaryViewModelPages);

        /// <summary>
        /// Returns an empty string instead of null when nothing is registered; the clickstream
        /// event is still sent through GetPageType.
        /// </summary>
        public static string GetPageName(Type viewModelType) =>
            GetPageType(viewModelType)?.Name ?? string.Empty;

        public static Type GetOverlayType(Type viewModelType) =>
            GetType(viewModelType, DictionaryViewModelOverlays);

        /// <summary>
        /// The key is a string, so the generic lookup is chosen instead of the Type overload, and
        /// no clickstream event is sent.
        /// </summary>
        public static Type GetVmType(string uriPath) =>
            GetType(uriPath, DictionaryUriRoutes);

        public static bool CanGetVmType(string uriPath) =>
            CanGetType(uriPath, DictionaryUriRoutes);
       
        /// <summary>
        /// Scans the caller's assembly for concrete classes whose namespace contains "Views" and
        /// that carry PagePresentationAttribute, registers each view and its view model in the
        /// container, then maps it as a page with its URI paths or as an overlay. Running this
        /// twice over the same assembly would throw on duplicate dictionary keys.
        /// </summary>
        public static void Register(Type callerType)
        {
            var assembly = callerType.Assembly;
            var types = from ti in assembly.DefinedTypes
                where ti != null && ti.IsClass && !ti.IsAbstract && (ti.Namespace?.Contains("Views") ?? false)
                select ti;

            foreach (var typeInfo in types)
            {
                var type = typeInfo.AsType();
                var pageAttribute = GetPresentationAttribute(type);
                // Classes without the attribute are skipped entirely: they get no container
                // registration and no mapping.
                if (pageAttribute == null) continue;

                var headViewModelType = pageAttribute.ViewModelType;
                var headViewType = typeInfo.AsType();

                // Registration comes before the interface check, so a view implementing neither
                // interface is still registered but gets no mapping.
                BaseCompositionRoot.Container.RegisterType(headViewModelType);
                BaseCompositionRoot.Container.RegisterType(headViewType);

                if (typeInfo.ImplementedInterfaces.Contains(typeof(IBasePage)))
                {
                    DictionaryViewModelPages.Add(headViewModelType, headViewType);
                    // For a null array the ?. gives null, and null > 0 is false, so both null and
                    // empty arrays skip route registration.
                    if (pageAttribute.UriPaths?.Length > 0)
                    {
                        foreach (var uriPath in pageAttribute.UriPaths)
                        {
                            // Routes point at the view model, not the view, and a path already
                            // used by another page throws on Add.
                            DictionaryUriRoutes.Add(uriPath, pageAttribute.ViewModelType);
                        }
                    }
                }
                else if (typeInfo.ImplementedInterfaces.Contains(typeof(ICoreBaseOverlay)))
                {
                    DictionaryViewModelOverlays.Add(headViewModelType, headViewType);
                }
            }
        }

        /// <summary>
        /// Sends the clickstream event with the page name, which is null when no mapping exists,
        /// before returning the found type or null.
        /// </summary>
        private static Type GetType(Type viewModelType, IReadOnlyDictionary<Type, Type> dict)
        {
            var type = GetType<Type>(viewModelType, dict);

            var pageName = type?
                .Name;

            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraCreatePageV1(pageName));

            return type;
        }

        /// <summary>
        /// Returns null for a null key or a missing key instead of throwing.
        /// </summary>
        private static Type GetType<TKey>(TKey viewModelType, IReadOnlyDictionary<TKey, Type> dict) =>
            viewModelType != null && dict.TryGetValue(viewModelType, out var type) ? type : null;

        private static bool CanGetType<TKey>(TKey viewModelType, IReadOnlyDictionary<TKey, Type> dict) =>
            viewModelType != null && dict.ContainsKey(viewModelType);

        /// <summary>
        /// The inherit flag is true, so attributes declared on base classes count; only the first
        /// match is used.
        /// </summary>
        private static PagePresentationAttribute GetPresentationAttribute(ICustomAttributeProvider pageType) =>
            (PagePresentationAttribute) pageType
                .GetCustomAttributes(typeof(PagePresentationAttribute), true)
                .FirstOrDefault();
    }
}
