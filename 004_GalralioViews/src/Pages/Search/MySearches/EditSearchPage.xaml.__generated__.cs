/*
 * Exposes EditSearchPageViewModel members as static accessor functions on the page, one per value
 * or command. Most getters return a pair: the member's value with true when the view model is
 * present, or default when it is null. For a null view model, that default is null or false with
 * false, so the second item separates "no source" from a genuine false or null. The two setters
 * write only to a non-null view model. The context getters hand back the view model itself, so
 * those consumers work on the same instance as the page.
 */
namespace Galralio.Views.Pages.Search.MySearches {
    using global::Galralio.Core.Navigation.Attributes;
    using global::Galralio.Views.Base;
    using global::Xamarin.Forms;
    using System.Windows.Input;
    using System.Reactive;
    using global::ReactiveUI;
    using Galralio.Core.ViewModels.Search.MySearches;
    
    
    [global::Galralio.Core.Navigation.Attributes.PagePresentationAttribute(typeof(global::Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel), new string[0])]
    public partial class EditSearchPage : global::Galralio.Views.Base.ToolbarContentPage<Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel> {
        
        /// <summary>
        /// Unlike the tuple getters, this has no null check, so a null view model throws
        /// NullReferenceException. The value is returned as object, boxed if it is a value type.
        /// </summary>
        private static object GetDaysOnSale(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a) {
            return a.DaysOnSale;
        }
        
        /// <summary>
        /// With a view model this yields (command, true). Without one it yields (null, false), so a
        /// caller can tell a missing source from a null command.
        /// </summary>
        private static (global::System.Windows.Input.ICommand, bool) GetShowAutotekaFilterCommand(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a) {
            Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel _trackPropertyRoot = a;
            if (_trackPropertyRoot != null)
                return (_trackPropertyRoot.ShowAutotekaFilterCommand, true);
            return default;
        }
        
        /// <summary>
        /// Returns the view model rather than one of its members, so no null check is needed; a
        /// null argument simply comes back as null.
        /// </summary>
        private static object GetAutotekaViewContext(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a) {
            return a;
        }
        
        /// <summary>
        /// A null view model gives (false, false). Only the second item shows that the flag was
        /// never read, since a real unavailable state also has false first.
        /// </summary>
        private static (bool, bool) GetIsAutotekaFilterAvailable(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a) {
            Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel _trackPropertyRoot = a;
            if (_trackPropertyRoot != null)
                return (_trackPropertyRoot.IsAutotekaFilterAvailable, true);
            return default;
        }
        
        /// <summary>
        /// default here is (null, false), distinct from a present view model whose description is
        /// null, which gives (null, true).
        /// </summary>
        private static (string, bool) GetAutotekaFiltersDescription(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a) {
            Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel _trackPropertyRoot = a;
            if (_trackPropertyRoot != null)
                return (_trackPropertyRoot.AutotekaFiltersDescription, true);
            return default;
        }
        
        private static object GetAutotekaSwitchContext(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a) {
            return a;
        }
        
        /// <summary>
        /// Same null handling as the other command getters: (null, false) when there is no view
        /// model.
        /// </summary>
        private static (System.Windows.Input.ICommand, bool) GetChangeIsAdsOnlyWithAutotekaCommand(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a) {
            Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel _trackPropertyRoot = a;
            if (_trackPropertyRoot != null)
                return (_trackPropertyRoot.ChangeIsAdsOnlyWithAutotekaCommand, true);
            return default;
        }
        
        /// <summary>
        /// Read side of the pair with SetIsAutotekaFilterEnabled below; both tolerate a null view
        /// model.
        /// </summary>
        private static (bool, bool) GetIsAutotekaFilterEnabled(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a) {
            Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel _trackPropertyRoot = a;
            if (_trackPropertyRoot != null)
                return (_trackPropertyRoot.IsAutotekaFilterEnabled, true);
            return default;
        }
        
        /// <summary>
        /// A null view model makes this write a silent no-op rather than an exception, so the value
        /// b is dropped.
        /// </summary>
        private static void SetIsAutotekaFilterEnabled(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a, bool b) {
            Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel _trackPropertyRoot = a;
            if (_trackPropertyRoot != null)
                _trackPropertyRoot.IsAutotekaFilterEnabled = b;
        }
        
        private static object GetOnlyAdsWithAutotekaContext(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a) {
            return a;
        }
        
        /// <summary>
        /// Returns (IsOnlyAdsWithAutoteka, true), or (false, false) when the view model is null.
        /// </summary>
        private static (bool, bool) GetIsOnlyAdsWithAutoteka(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a) {
            Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel _trackPropertyRoot = a;
            if (_trackPropertyRoot != null)
                return (_trackPropertyRoot.IsOnlyAdsWithAutoteka, true);
            return default;
        }
        
        /// <summary>
        /// Same no-op on null as the other setter; otherwise assigns straight to the property.
        /// </summary>
        private static void SetIsOnlyAdsWithAutoteka(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a, bool b) {
            Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel _trackPropertyRoot = a;
            if (_trackPropertyRoot != null)
                _trackPropertyRoot.IsOnlyAdsWithAutoteka = b;
        }
        
        private static object GetDeleteFilterContext(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a) {
            return a;
        }
        
        /// <summary>
        /// Yields (DeleteFilterCommand, true), or (null, false) without a view model.
        /// </summary>
        private static (System.Windows.Input.ICommand, bool) GetDeleteFilterCommand(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a) {
            Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel _trackPropertyRoot = a;
            if (_trackPropertyRoot != null)
                return (_trackPropertyRoot.DeleteFilterCommand, true);
            return default;
        }
        
        /// <summary>
        /// Typed as ReactiveCommand&lt;Unit, Unit&gt; rather than ICommand like the other command
        /// getters, so callers keep access to its reactive members; a null view model gives (null,
        /// false).
        /// </summary>
        private static (ReactiveUI.ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit>, bool) GetSaveFilterCommand(Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel a) {
            Galralio.Core.ViewModels.Search.MySearches.EditSearchPageViewModel _trackPropertyRoot = a;
            if (_trackPropertyRoot != null)
                return (_trackPropertyRoot.SaveFilterCommand, true);
            return default;
        }
    }
}
