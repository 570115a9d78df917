/*
 * Loads the favorites page's visual tree from XAML and provides many static accessors that read or
 * write values along property paths starting at a FavoritePageViewModel. Each reader returns a
 * ValueTuple whose second item is true only when every object on the path was non-null, so a
 * caller can tell a real false, null or default value from a path that could not be reached. Each
 * writer assigns only when the whole path resolves and otherwise returns quietly without throwing.
 * The plain object-returning helpers hand back the view model itself or its CarAdverts or Filter
 * child, and those helpers do no null checks. The paths cover CarAdverts flags and commands,
 * Filter.HasSelectedStatuses, the message fields, the recommendation members, and IsDemo and
 * AuthorizeCommand read through BaseViewModel.
 */
using Galralio.Core.ViewModels.Favorite;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Favorite
{
    public partial class FavoritePage : ToolbarContentPage<FavoritePageViewModel>
    {

        /// <summary>
        /// Builds the page from its XAML and then fills the LottieView member. The order matters:
        /// the name lookup searches the name scope that loading creates, so running it first would
        /// find nothing to return.
        /// </summary>
        private void __InitComponentRuntime()
        {
            // The type is passed as typeof(FavoritePage) instead of GetType(), so an instance of a
            // derived page still loads the XAML tied to this class.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::Galralio.Views.Pages.Favorite.FavoritePage));
            // Finds the element registered under the name "LottieView" in this page's name scope,
            // typed as LottieView, and stores it. The field is reassigned on every call to this
            // method.
            LottieView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Galralio.Plugin.Lottie.LottieView>(this, "LottieView");
        }

        /// <summary>
        /// Reads IsDemo from the view model. For example, a non-null view model with IsDemo true
        /// gives (true, true), IsDemo false gives (false, true), and a null argument gives (false,
        /// false). The second item, not the first, says whether the value was actually read.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jie(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            // c and a refer to the same object; the test is made on a and the member access on c.
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            // Casting to object makes this a reference comparison, so any == operator the view
            // model type might overload is not involved.
            if (((object)a != null)) {
                // The cast makes IsDemo bind to the member visible on BaseViewModel, even if
                // FavoritePageViewModel declares its own member with that name.
                return new global::System.ValueTuple<bool, bool>(((global::Galralio.Core.ViewModels.Base.BaseViewModel)c).IsDemo, true);
            }
            // A default ValueTuple<bool, bool> is (false, false); its false second item marks the
            // path as unresolved.
            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Writes b into IsDemo through BaseViewModel. If a is null, nothing is stored and no
        /// exception is raised, so the value is simply dropped.
        /// </summary>
        static void jif(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, bool b)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                ((global::Galralio.Core.ViewModels.Base.BaseViewModel)c).IsDemo = b;
                return;
            }
        }

        /// <summary>
        /// Returns the view model typed as object with no null check, so a null argument comes
        /// straight back as null.
        /// </summary>
        static object jig(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads the two-link path CarAdverts.IsEditing. A non-null view model with null CarAdverts
        /// gives (false, false), while IsEditing true gives (true, true) and IsEditing false gives
        /// (false, true).
        /// </summary>
        static global::System.ValueTuple<bool, bool> jih(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            // c is typed object so the same variable can hold first the view model and then its
            // CarAdverts; each step casts it back to the type that link needs.
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                // This second check guards the inner link. Without it, a view model that has no
                // CarAdverts would throw a NullReferenceException when IsEditing is read.
                if ((c != null)) {
                    return new global::System.ValueTuple<bool, bool>(((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsEditing, true);
                }
            }

            // Reached when either the view model or its CarAdverts is null.
            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Assigns CarAdverts.IsEditing only when both links are non-null. If either is null, the
        /// new value is discarded without any error.
        /// </summary>
        static void jii(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, bool b)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    ((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsEditing = b;
                    return;
                }
            }

        }

        /// <summary>
        /// Same as jig: returns the view model unchanged as object.
        /// </summary>
        static object jij(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads CarAdverts without guarding a. A null view model throws a NullReferenceException
        /// here, unlike the tuple readers, while a null CarAdverts is simply returned as null.
        /// </summary>
        static object jik(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a.CarAdverts;
        }

        /// <summary>
        /// Reads CarAdverts.IsEmpty with the same two null checks as jih. For example, it gives
        /// (true, true) for an empty list model and (false, false) when CarAdverts is missing.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jil(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    return new global::System.ValueTuple<bool, bool>(((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsEmpty, true);
                }
            }

            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Assigns CarAdverts.IsEmpty when both links exist and otherwise leaves every object
        /// untouched.
        /// </summary>
        static void jim(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, bool b)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    ((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsEmpty = b;
                    return;
                }
            }

        }

        /// <summary>
        /// Returns the view model as object with no null check.
        /// </summary>
        static object jin(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Dereferences a directly, so it throws for a null view model and returns null for a
        /// missing CarAdverts.
        /// </summary>
        static object jio(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a.CarAdverts;
        }

        /// <summary>
        /// Reads CarAdverts.EditingCommand. A resolved path whose command is still null gives
        /// (null, true), which differs from the unresolved (null, false) that a caller gets when a
        /// link is missing.
        /// </summary>
        static global::System.ValueTuple<global::ReactiveUI.ReactiveCommand<global::System.Reactive.Unit, global::System.Reactive.Unit>, bool> jip(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    return new global::System.ValueTuple<global::ReactiveUI.ReactiveCommand<global::System.Reactive.Unit, global::System.Reactive.Unit>, bool>(((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).EditingCommand, true);
                }
            }

            return new global::System.ValueTuple<global::ReactiveUI.ReactiveCommand<global::System.Reactive.Unit, global::System.Reactive.Unit>, bool>();
        }

        /// <summary>
        /// Same path and results as jih: CarAdverts.IsEditing paired with a resolved flag.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jiq(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    return new global::System.ValueTuple<bool, bool>(((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsEditing, true);
                }
            }

            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Same behavior as jii: sets CarAdverts.IsEditing only when both links are present.
        /// </summary>
        static void jir(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, bool b)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    ((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsEditing = b;
                    return;
                }
            }

        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jis(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Returns CarAdverts without a null guard on the view model.
        /// </summary>
        static object jit(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a.CarAdverts;
        }

        /// <summary>
        /// Another reader of CarAdverts.IsEditing with results identical to jih.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jiu(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    return new global::System.ValueTuple<bool, bool>(((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsEditing, true);
                }
            }

            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Another writer of CarAdverts.IsEditing; it is a no-op when either link is null.
        /// </summary>
        static void jiv(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, bool b)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    ((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsEditing = b;
                    return;
                }
            }

        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jiw(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Returns CarAdverts; a null view model throws here.
        /// </summary>
        static object jix(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a.CarAdverts;
        }

        /// <summary>
        /// Reads CarAdverts.SelectAllCommand. It gives (command, true) when both links exist, even
        /// if the command is null, and (null, false) otherwise.
        /// </summary>
        static global::System.ValueTuple<global::ReactiveUI.ReactiveCommand<global::System.Reactive.Unit, global::System.Reactive.Unit>, bool> jiy(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    return new global::System.ValueTuple<global::ReactiveUI.ReactiveCommand<global::System.Reactive.Unit, global::System.Reactive.Unit>, bool>(((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).SelectAllCommand, true);
                }
            }

            return new global::System.ValueTuple<global::ReactiveUI.ReactiveCommand<global::System.Reactive.Unit, global::System.Reactive.Unit>, bool>();
        }

        /// <summary>
        /// A single-link read of ShowEmptyView on the view model, so only a null argument makes the
        /// flag false.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jiz(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<bool, bool>(c.ShowEmptyView, true);
            }
            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Writes ShowEmptyView directly on the view model when it is non-null.
        /// </summary>
        static void jja(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, bool b)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                c.ShowEmptyView = b;
                return;
            }
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jjb(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads CarAdverts.IsEditing in the same way as jih.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jjc(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    return new global::System.ValueTuple<bool, bool>(((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsEditing, true);
                }
            }

            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Writes CarAdverts.IsEditing in the same way as jii.
        /// </summary>
        static void jjd(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, bool b)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    ((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsEditing = b;
                    return;
                }
            }

        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jje(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Returns CarAdverts and throws when the view model is null.
        /// </summary>
        static object jjf(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a.CarAdverts;
        }

        /// <summary>
        /// Reads CarAdverts.IsAnyItemChecked with the usual two null checks. For example, a model
        /// with one checked item reading true gives (true, true).
        /// </summary>
        static global::System.ValueTuple<bool, bool> jjg(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    return new global::System.ValueTuple<bool, bool>(((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsAnyItemChecked, true);
                }
            }

            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jjh(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Returns CarAdverts with no guard on a.
        /// </summary>
        static object jji(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a.CarAdverts;
        }

        /// <summary>
        /// Reads DeleteCheckedCommand straight from the view model rather than from CarAdverts, so
        /// only one null check is needed.
        /// </summary>
        static global::System.ValueTuple<global::ReactiveUI.ReactiveCommand<global::System.Reactive.Unit, global::System.Reactive.Unit>, bool> jjj(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<global::ReactiveUI.ReactiveCommand<global::System.Reactive.Unit, global::System.Reactive.Unit>, bool>(c.DeleteCheckedCommand, true);
            }
            return new global::System.ValueTuple<global::ReactiveUI.ReactiveCommand<global::System.Reactive.Unit, global::System.Reactive.Unit>, bool>();
        }

        /// <summary>
        /// Reads SelectStatusesCommand from the view model; a null view model gives (null, false).
        /// </summary>
        static global::System.ValueTuple<global::ReactiveUI.ReactiveCommand<global::System.Reactive.Unit, global::System.Reactive.Unit>, bool> jjk(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<global::ReactiveUI.ReactiveCommand<global::System.Reactive.Unit, global::System.Reactive.Unit>, bool>(c.SelectStatusesCommand, true);
            }
            return new global::System.ValueTuple<global::ReactiveUI.ReactiveCommand<global::System.Reactive.Unit, global::System.Reactive.Unit>, bool>();
        }

        /// <summary>
        /// Reads CarAdverts.IsEditing in the same way as jih.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jjl(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    return new global::System.ValueTuple<bool, bool>(((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsEditing, true);
                }
            }

            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Writes CarAdverts.IsEditing in the same way as jii.
        /// </summary>
        static void jjm(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, bool b)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    ((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsEditing = b;
                    return;
                }
            }

        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jjn(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Returns CarAdverts; it throws on a null view model.
        /// </summary>
        static object jjo(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a.CarAdverts;
        }

        /// <summary>
        /// Reads Filter.HasSelectedStatuses. Here c holds the Filter child instead of CarAdverts,
        /// and a missing Filter gives (false, false).
        /// </summary>
        static global::System.ValueTuple<bool, bool> jjp(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).Filter;
                if ((c != null)) {
                    return new global::System.ValueTuple<bool, bool>(((global::Galralio.Core.ViewModels.Favorite.FavoriteFilterViewModel)c).HasSelectedStatuses, true);
                }
            }

            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Assigns Filter.HasSelectedStatuses only when both the view model and its Filter are
        /// non-null.
        /// </summary>
        static void jjq(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, bool b)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).Filter;
                if ((c != null)) {
                    ((global::Galralio.Core.ViewModels.Favorite.FavoriteFilterViewModel)c).HasSelectedStatuses = b;
                    return;
                }
            }

        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jjr(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Returns Filter without a null guard, so it throws for a null view model.
        /// </summary>
        static object jjs(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a.Filter;
        }

        /// <summary>
        /// Reads ShowMessage from the view model with a resolved flag.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jjt(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<bool, bool>(c.ShowMessage, true);
            }
            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jju(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads MessageTitle. A null title on a live view model gives (null, true), while a null
        /// view model gives (null, false).
        /// </summary>
        static global::System.ValueTuple<string, bool> jjv(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<string, bool>(c.MessageTitle, true);
            }
            return new global::System.ValueTuple<string, bool>();
        }

        /// <summary>
        /// Sets MessageTitle, including to null, whenever the view model exists.
        /// </summary>
        static void jjw(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, string b)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                c.MessageTitle = b;
                return;
            }
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jjx(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads CloseMessageCommand, typed as ICommand in the result.
        /// </summary>
        static global::System.ValueTuple<global::System.Windows.Input.ICommand, bool> jjy(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<global::System.Windows.Input.ICommand, bool>(c.CloseMessageCommand, true);
            }
            return new global::System.ValueTuple<global::System.Windows.Input.ICommand, bool>();
        }

        /// <summary>
        /// Reads MessageBody; it works like jjv, so null text still reports true when the view
        /// model exists.
        /// </summary>
        static global::System.ValueTuple<string, bool> jjz(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<string, bool>(c.MessageBody, true);
            }
            return new global::System.ValueTuple<string, bool>();
        }

        /// <summary>
        /// Sets MessageBody when the view model is non-null and otherwise drops the value.
        /// </summary>
        static void jka(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, string b)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                c.MessageBody = b;
                return;
            }
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jkb(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads MessageButtonCommand as ICommand paired with the resolved flag.
        /// </summary>
        static global::System.ValueTuple<global::System.Windows.Input.ICommand, bool> jkc(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<global::System.Windows.Input.ICommand, bool>(c.MessageButtonCommand, true);
            }
            return new global::System.ValueTuple<global::System.Windows.Input.ICommand, bool>();
        }

        /// <summary>
        /// Reads MessageButtonText; it gives (null, false) only when the view model itself is null.
        /// </summary>
        static global::System.ValueTuple<string, bool> jkd(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<string, bool>(c.MessageButtonText, true);
            }
            return new global::System.ValueTuple<string, bool>();
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jke(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads IsDemo through BaseViewModel exactly as jie does.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jkf(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<bool, bool>(((global::Galralio.Core.ViewModels.Base.BaseViewModel)c).IsDemo, true);
            }
            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Writes IsDemo through BaseViewModel exactly as jif does.
        /// </summary>
        static void jkg(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, bool b)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                ((global::Galralio.Core.ViewModels.Base.BaseViewModel)c).IsDemo = b;
                return;
            }
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jkh(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Returns the CarAdverts object itself. (null, true) means the view model exists but has
        /// no CarAdverts, while (null, false) means the view model is null.
        /// </summary>
        static global::System.ValueTuple<global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel, bool> jki(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel, bool>(c.CarAdverts, true);
            }
            return new global::System.ValueTuple<global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel, bool>();
        }

        /// <summary>
        /// Reads CarAdverts.IsEditing in the same way as jih.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jkj(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            object c = a;
            if (((object)a != null)) {
                c = ((global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel)c).CarAdverts;
                if ((c != null)) {
                    return new global::System.ValueTuple<bool, bool>(((global::Galralio.Core.ViewModels.Common.CarAdvertsViewModel)c).IsEditing, true);
                }
            }

            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jkk(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Returns CarAdverts; it throws on a null view model.
        /// </summary>
        static object jkl(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a.CarAdverts;
        }

        /// <summary>
        /// Reads IsLoading from the view model with a resolved flag.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jkm(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<bool, bool>(c.IsLoading, true);
            }
            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jkn(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads ShowEmptyView with the same results as jiz.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jko(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<bool, bool>(c.ShowEmptyView, true);
            }
            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jkp(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads RecommendedItems. The array reference is returned as it is, so a caller holding it
        /// sees the same array instance the view model returned.
        /// </summary>
        static global::System.ValueTuple<global::Galralio.Core.ViewModels.Search.Items.SearchResultItemViewModel[], bool> jkq(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<global::Galralio.Core.ViewModels.Search.Items.SearchResultItemViewModel[], bool>(c.RecommendedItems, true);
            }
            return new global::System.ValueTuple<global::Galralio.Core.ViewModels.Search.Items.SearchResultItemViewModel[], bool>();
        }

        /// <summary>
        /// Passes the given array reference to RecommendedItems when the view model exists; a null
        /// array is passed on unchanged.
        /// </summary>
        static void jkr(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, global::Galralio.Core.ViewModels.Search.Items.SearchResultItemViewModel[] b)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                c.RecommendedItems = b;
                return;
            }
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jks(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads AllRecommendationsCommand as ICommand with the resolved flag.
        /// </summary>
        static global::System.ValueTuple<global::System.Windows.Input.ICommand, bool> jkt(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<global::System.Windows.Input.ICommand, bool>(c.AllRecommendationsCommand, true);
            }
            return new global::System.ValueTuple<global::System.Windows.Input.ICommand, bool>();
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jku(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads MoreRecommendationsCommand; it gives (null, false) only for a null view model.
        /// </summary>
        static global::System.ValueTuple<global::System.Windows.Input.ICommand, bool> jkv(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<global::System.Windows.Input.ICommand, bool>(c.MoreRecommendationsCommand, true);
            }
            return new global::System.ValueTuple<global::System.Windows.Input.ICommand, bool>();
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jkw(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads HasRecommendations. For example, it gives (false, true) when the view model
        /// reports none and (false, false) when there is no view model.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jkx(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<bool, bool>(c.HasRecommendations, true);
            }
            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Sets HasRecommendations only when the view model is non-null.
        /// </summary>
        static void jky(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, bool b)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                c.HasRecommendations = b;
                return;
            }
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jkz(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads IsDemo through BaseViewModel in the same way as jie and jkf.
        /// </summary>
        static global::System.ValueTuple<bool, bool> jla(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<bool, bool>(((global::Galralio.Core.ViewModels.Base.BaseViewModel)c).IsDemo, true);
            }
            return new global::System.ValueTuple<bool, bool>();
        }

        /// <summary>
        /// Writes IsDemo through BaseViewModel; it is a no-op for a null view model.
        /// </summary>
        static void jlb(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a, bool b)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                ((global::Galralio.Core.ViewModels.Base.BaseViewModel)c).IsDemo = b;
                return;
            }
        }

        /// <summary>
        /// Returns the view model as object, unchecked.
        /// </summary>
        static object jlc(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            return a;
        }

        /// <summary>
        /// Reads AuthorizeCommand through the BaseViewModel type, with the same single null check
        /// and resolved flag as the other one-link readers.
        /// </summary>
        static global::System.ValueTuple<global::System.Windows.Input.ICommand, bool> jld(global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel a)
        {
            global::Galralio.Core.ViewModels.Favorite.FavoritePageViewModel c = a;
            if (((object)a != null)) {
                return new global::System.ValueTuple<global::System.Windows.Input.ICommand, bool>(((global::Galralio.Core.ViewModels.Base.BaseViewModel)c).AuthorizeCommand, true);
            }
            return new global::System.ValueTuple<global::System.Windows.Input.ICommand, bool>();
        }
    }
}
