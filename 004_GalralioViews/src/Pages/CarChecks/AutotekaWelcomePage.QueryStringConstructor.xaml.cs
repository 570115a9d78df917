/*
 * Connects a Xamarin.Forms welcome page to its view model while the page is active. Once loading
 * ends, it applies the view model's color resource keys to two cards and sizes an animation from
 * the scroll view's height. Taps and touch releases on several controls run view model commands,
 * but the yes and no buttons run a command on the injected QueryStringMap. Every subscription is
 * disposed when the page deactivates.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Galralio.Common.Queries;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Checks.Car;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using ReactiveUI;
using ReactiveUI.XamForms;
using Xamarin.Forms;

namespace Galralio.Views.Pages.CarChecks
{
    [PagePresentation(typeof(AutotekaWelcomePageViewModel))]
    public partial class AutotekaWelcomePage
    {
        /// <summary>
        /// Supplies the command that both the yes and no buttons invoke. The parameterless
        /// constructor creates a new map.
        /// </summary>
        private readonly QueryStringMap _queryStringMap;

        public AutotekaWelcomePage() : this(new QueryStringMap())
        {
        }

        public AutotekaWelcomePage(QueryStringMap queryStringMap)
        {
            _queryStringMap = queryStringMap;
            InitializeComponent();

            this.WhenActivated(disposable =>
            {
                ViewModel.WhenAnyValue(x => x.IsLoading)
                    .Subscribe(x =>
                    {
                        // Colors are applied only when IsLoading becomes false. SetDynamicResource
                        // binds by key, so later changes to that resource also update the card.
                        if (x == false)
                        {
                            _clTextContainer.SetDynamicResource(FrameView.CardColorProperty,
                                ViewModel.ClTextContainerColorKey);
                            _freeCheckContainer.SetDynamicResource(FrameView.CardColorProperty,
                                ViewModel.FreeCheckContainerColorKey);
                        }
                    })
                    .DisposeWith(disposable);

                // This fires on page height changes but reads the scroll view's height. For
                // example, a height of 300 gives 260, and 324 or more gives 284, so the size never
                // jumps at the boundary.
                this.WhenAnyValue(x => x.Height)
                    .Subscribe(_ => _paidCheckAnimationView.HeightRequest =
                        _scrollView.Height < 324 ? _scrollView.Height - 40 : 284)
                    .DisposeWith(disposable);

                _inputContainer.Events().Tapped
                    .Select(x => Unit.Default)
                    .InvokeCommand(ViewModel.ScrollToPaidCheckCommand)
                    .DisposeWith(disposable);

                _paidCheckContainer.Events().Tapped
                    .Select(x => Unit.Default)
                    .InvokeCommand(ViewModel.ScrollToPaidCheckCommand)
                    .DisposeWith(disposable);

                _clTextEntry.Events().Touch.Where(x => x.Type == TouchEventArgs.TouchEventType.Released)
                    .Select(x => Unit.Default)
                    .InvokeCommand(ViewModel.ScrollToPaidCheckCommand)
                    .DisposeWith(disposable);

                // The command is executed directly with empty handlers, so its errors end there
                // and do not terminate this tap subscription.
                _unitContainer.Events().Tapped
                    .Select(x => Unit.Default)
                    .Subscribe(x => ViewModel.ToggleUnitButtonsCommand.Execute().Subscribe(_ => { }, _ => { }))
                    .DisposeWith(disposable);


                _clTextYesButton.Events().Tapped
                    .Select(x => Unit.Default)
                    .InvokeCommand(_queryStringMap, x => x.ClTextCommand)
                    .DisposeWith(disposable);

                _clTextNoButton.Events().Tapped
                    .Select(x => Unit.Default)
                    .InvokeCommand(_queryStringMap, x => x.ClTextCommand)
                    .DisposeWith(disposable);


                this.ShowListErrors();
            });
        }
    }
}
