/*
 * Builds a button control from the named elements MainFrame, ContentContainer and Indicator that
 * InitializeComponent creates, and maps the bindable properties onto them. The constructor runs
 * every Update method once. After that, OnPropertyChanged reruns only the Update methods that the
 * changed property affects. Taps go through the TouchEffect command attached to MainFrame. When
 * Command is an IReactiveCommand and HandleReactiveCommand is true, its CanExecute stream drives
 * IsEnabled and its IsExecuting stream feeds _isCommandExecuting, which UpdateLoading merges with
 * IsLoading. ButtonSize selects the minimum measured size, the indicator size, and the default
 * padding and corner radius.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using Galralio.Core.Extensions;
using Galralio.Exceptions.UiKit.Buttons;
using ReactiveUI;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls.UiKit.Buttons.Base
{
    public partial class HButtonBase
    {
        #region Private Fields
        
        /// <summary>
        /// Serves as both the opacity of a disabled frame and the pressed opacity of an enabled
        /// one.
        /// </summary>
        private const double MinOpacity = 0.5;
        
        /// <summary>
        /// Subscription to the reactive command's CanExecute stream; UpdateReactiveCommand disposes
        /// and replaces it.
        /// </summary>
        private IDisposable _canExecuteObservable;

        private IDisposable _isExecutingObservable;
        
        /// <summary>
        /// True while the subscribed reactive command reports that it is executing. UpdateLoading
        /// ORs it with IsLoading.
        /// </summary>
        private bool _isCommandExecuting;
        
        #endregion
        
        #region Bindable Properties

        /// <summary>
        /// When set on an HButtonBase, the new view becomes ContentContainer.Content through
        /// OnButtonContentChanged.
        /// </summary>
        public static readonly BindableProperty ButtonContentProperty =
            BindableProperty.CreateAttached("ButtonContent", typeof(View), typeof(HButtonBase), default(View),
                propertyChanged: OnButtonContentChanged);

        public static View GetButtonContent(BindableObject view) => (View) view.GetValue(ButtonContentProperty);

        public static void SetButtonContent(BindableObject view, View value) =>
            view.SetValue(ButtonContentProperty, value);
        
        /// <summary>
        /// Defaults to Large. A change reruns UpdateMainFrame and UpdateSize.
        /// </summary>
        public static readonly BindableProperty ButtonSizeProperty =
            BindableProperty.Create(nameof(ButtonSize), typeof(HButtonSize), typeof(HButtonBase),
                HButtonSize.Large);
        
        public HButtonSize ButtonSize
        {
            get => (HButtonSize) GetValue(ButtonSizeProperty);
            set => SetValue(ButtonSizeProperty, value);
        }
        
        /// <summary>
        /// The default 16 also works as a "use size default" marker. UpdateMainFrame replaces any
        /// value equal to 16 with GetDefaultCornerRadius, so setting 16 explicitly on a Small
        /// button still gives a radius of 12.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(float), typeof(HButtonBase),
                16f);

        public float CornerRadius
        {
            get => (float) GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
        
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(HButtonBase), Color.Transparent);
        
        public Color Color
        {
            get => (Color) GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }
        
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(HButtonBase), Color.Transparent);
        
        public Color BorderColor
        {
            get => (Color) GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }
        
        public static readonly BindableProperty IsLoadingProperty =
            BindableProperty.Create(nameof(IsLoading), typeof(bool), typeof(HButtonBase), false);

        public bool IsLoading
        {
            get => (bool) GetValue(IsLoadingProperty);
            set => SetValue(IsLoadingProperty, value);
        }
        
        /// <summary>
        /// When true, loading fades the content to opacity 0 but keeps its layout space. When
        /// false, loading collapses the content through IsVisible.
        /// </summary>
        public static readonly BindableProperty IsLoadingOffstageEnabledProperty =
            BindableProperty.Create(nameof(IsLoadingOffstageEnabled), typeof(bool), typeof(HButtonBase), true);
        
        public bool IsLoadingOffstageEnabled
        {
            get => (bool) GetValue(IsLoadingOffstageEnabledProperty);
            set => SetValue(IsLoadingOffstageEnabledProperty, value);
        }
        
        public static readonly BindableProperty LoadingIndicatorColorProperty =
            BindableProperty.Create(nameof(LoadingIndicatorColor), typeof(Color), typeof(HButtonBase), Color.White);
        
        public Color LoadingIndicatorColor
        {
            get => (Color) GetValue(LoadingIndicatorColorProperty);
            set => SetValue(LoadingIndicatorColorProperty, value);
        }
        
        /// <summary>
        /// Thickness(-1) is a marker value. While ButtonPadding equals it, UpdateMainFrame uses the
        /// size-based padding from GetDefaultPadding.
        /// </summary>
        public static readonly BindableProperty ButtonPaddingProperty =
            BindableProperty.Create(nameof(ButtonPadding), typeof(Thickness), typeof(HButtonBase),
                new Thickness(-1));
        
        public Thickness ButtonPadding
        {
            get => (Thickness) GetValue(ButtonPaddingProperty);
            set => SetValue(ButtonPaddingProperty, value);
        }

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(HButtonBase),
                default);

        public System.Windows.Input.ICommand Command
        {
            get => (System.Windows.Input.ICommand) GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(HButtonBase), default);

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }
        
        /// <summary>
        /// Only when true does UpdateReactiveCommand subscribe to an IReactiveCommand's CanExecute
        /// and IsExecuting streams.
        /// </summary>
        public static readonly BindableProperty HandleReactiveCommandProperty =
            BindableProperty.Create(nameof(HandleReactiveCommand), typeof(bool), typeof(HButtonBase), true);
        
        public bool HandleReactiveCommand
        {
            get => (bool) GetValue(HandleReactiveCommandProperty);
            set => SetValue(HandleReactiveCommandProperty, value);
        }

        #endregion

        #region Ctors

        /// <summary>
        /// InitializeComponent must come first because every Update method writes to the named
        /// elements. Here UpdateReactiveCommand subscribes only if Parent is already set. Later,
        /// OnPropertyChanged reruns it only for Command, CommandParameter and HandleReactiveCommand
        /// changes.
        /// </summary>
        public HButtonBase()
        {
            InitializeComponent();
            
            UpdateEnabled();
            UpdateCommand();
            UpdateMainFrame();
            UpdateIndicator();
            UpdateLoading();
            UpdateReactiveCommand();
            UpdateSize();
        }

        #endregion
        
        #region Bindable Events

        private static void OnButtonContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var label = (HButtonBase) bindable;
            label.ContentContainer.Content = (View) newValue;
        }

        #endregion

        #region Overriden Methods
        
        /// <summary>
        /// Dispatches on the property name. Names not listed in the switch trigger no update.
        /// </summary>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            switch (propertyName)
            {
                // Rebinding the command on IsEnabled changes means a disabled button carries no
                // TouchEffect command. Because OnCanExecuteChanged sets IsEnabled, a false
                // CanExecute also detaches the command.
                case nameof(IsEnabled):
                {
                    UpdateEnabled();
                    UpdateCommand();
                    
                    break;
                }
                
                // All three names share one case, so even a CommandParameter change disposes and
                // re-creates the reactive subscriptions.
                case nameof(Command):
                case nameof(CommandParameter):
                case nameof(HandleReactiveCommand):
                {
                    UpdateCommand();
                    UpdateReactiveCommand();
                    // Runs after UpdateReactiveCommand, which resets _isCommandExecuting to false,
                    // so the spinner reflects the reset flag.
                    UpdateLoading();
                    
                    break;
                }
                
                case nameof(CornerRadius):
                case nameof(BorderColor):
                case nameof(Color):
                case nameof(ButtonPadding):
                {
                    UpdateMainFrame();
                    
                    break;
                }
                
                case nameof(LoadingIndicatorColor):
                {
                    UpdateIndicator();
                    
                    break;
                }
                
                case nameof(IsLoading):
                case nameof(IsLoadingOffstageEnabled):
                {
                    UpdateLoading();
                    
                    break;
                }
                
                case nameof(ButtonSize):
                {
                    UpdateMainFrame();
                    UpdateSize();
                    
                    break;
                }
            }
        }

        /// <summary>
        /// Raises both the requested and the minimum size to at least GetMinSize on each axis. For
        /// example, a Medium button whose content measures 30x20 reports 44x44.
        /// </summary>
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var minSize = GetMinSize();

            var measure = base.OnMeasure(widthConstraint, heightConstraint);

            return new SizeRequest(
                new Size(
                    Math.Max(measure.Request.Width, minSize),
                    Math.Max(measure.Request.Height, minSize)
                ),
                new Size(
                    Math.Max(measure.Minimum.Width, minSize),
                    Math.Max(measure.Minimum.Height, minSize)
                )
            );
        }

        #endregion

        #region Update UI Methods
        
        private void UpdateEnabled()
        {
            // An enabled frame dims to 0.5 when pressed. A disabled frame already sits at 0.5, and
            // a pressed opacity of 1 leaves it unchanged.
            TouchEffect.SetPressedOpacity(MainFrame, IsEnabled ? MinOpacity : 1);

            MainFrame.Opacity = IsEnabled ? 1 : MinOpacity;
        }
        
        private void UpdateCommand()
        {
            // While disabled, the command and parameter are cleared to null, so a tap executes
            // nothing.
            TouchEffect.SetCommand(MainFrame, IsEnabled ? Command : default);
            TouchEffect.SetCommandParameter(MainFrame, IsEnabled ? CommandParameter : default);
        }

        private void UpdateMainFrame()
        {
            // Example: ButtonSize Medium with CornerRadius left at 16 gives a radius of 12, while
            // CornerRadius 8 gives 8.
            MainFrame.CornerRadius = CornerRadius != (float) CornerRadiusProperty.DefaultValue
                ? CornerRadius
                : GetDefaultCornerRadius();
            
            MainFrame.BorderColor = BorderColor;

            MainFrame.BackgroundColor = Color;

            // Thickness equality compares all four sides, so only an exact Thickness(-1) selects
            // the default. For example, a Small button gets left and right 10, top and bottom 4.
            MainFrame.Padding = ButtonPadding != (Thickness) ButtonPaddingProperty.DefaultValue
                ? ButtonPadding
                : GetDefaultPadding();
        }

        private void UpdateIndicator()
        {
            Indicator.Color = LoadingIndicatorColor;
        }

        private void UpdateLoading()
        {
            // Example: IsLoading false while the reactive command executes still counts as
            // loading, so the indicator shows.
            var isLoading = IsLoading || _isCommandExecuting;
            
            if (IsLoadingOffstageEnabled)
            {
                ContentContainer.Opacity = isLoading ? 0 : 1;
                ContentContainer.IsVisible = true;
            }

            else
            {
                ContentContainer.Opacity = 1;
                ContentContainer.IsVisible = !isLoading;
            }

            Indicator.IsVisible = isLoading;
        }

        private void UpdateSize()
        {
            // An unknown enum value throws HButtonSizeNotSupportedException, as GetMinSize and
            // GetDefaultPadding also do.
            var indicatorSize = ButtonSize switch
            {
                HButtonSize.Large => 24,
                HButtonSize.Medium => 20,
                HButtonSize.Small => 16,
                _ => throw new HButtonSizeNotSupportedException(ButtonSize)
            };

            Indicator.WidthRequest =
                Indicator.HeightRequest = indicatorSize;
            
            // OnMeasure depends on ButtonSize through GetMinSize, so the cached layout size must
            // be recomputed.
            InvalidateMeasure();
        }
        
        #endregion

        #region Measure

        /// <summary>
        /// The same value bounds width and height, so the button is never smaller than a square of
        /// this side.
        /// </summary>
        private double GetMinSize()
        {
            return ButtonSize switch
            {
                HButtonSize.Large => 56,
                HButtonSize.Medium => 44,
                HButtonSize.Small => 36,
                _ => throw new HButtonSizeNotSupportedException(ButtonSize)
            };
        }

        private Thickness GetDefaultPadding()
        {
            var vertical = ButtonSize switch
            {
                HButtonSize.Large => 8,
                HButtonSize.Medium => 6,
                HButtonSize.Small => 4,
                _ => throw new HButtonSizeNotSupportedException(ButtonSize)
            };

            var horizontal = ButtonSize switch
            {
                HButtonSize.Large => 16,
                HButtonSize.Medium => 12,
                HButtonSize.Small => 10,
                _ => throw new HButtonSizeNotSupportedException(ButtonSize)
            };

            // The two-argument Thickness puts horizontal on left and right and vertical on top and
            // bottom.
            return new Thickness(horizontal, vertical);
        }

        /// <summary>
        /// Unlike the other size switches, this one does not throw: Large and any unlisted value
        /// fall back to 16.
        /// </summary>
        private float GetDefaultCornerRadius()
        {
            return ButtonSize switch
            {
                HButtonSize.Medium => 12,
                HButtonSize.Small => 12,
                _ => 16
            };
        }
        
        #endregion
        
        #region ReactiveCommand

        private void UpdateReactiveCommand() 
        {
            // Disposal happens before the early return, so switching to a plain ICommand or
            // clearing HandleReactiveCommand still drops the old subscriptions.
            _canExecuteObservable?.Dispose();
            _canExecuteObservable = default;
            _isExecutingObservable?.Dispose();
            _isExecutingObservable = default;
            _isCommandExecuting = false;
            
            // Subscribes only when the button has a parent, HandleReactiveCommand is true and the
            // command is an IReactiveCommand.
            // Otherwise the old subscriptions are already gone and the executing flag is cleared,
            // so a plain ICommand never drives IsEnabled or the spinner.
            if (Parent is null || !HandleReactiveCommand || Command is not IReactiveCommand command)
                return;
            
            // CanExecute feeds IsEnabled, and each IsEnabled change then reapplies opacity and the
            // touch command through OnPropertyChanged.
            _canExecuteObservable = 
                command.CanExecute.SubscribeWithErrorLogging(OnCanExecuteChanged);
            _isExecutingObservable = 
                command.IsExecuting.SubscribeWithErrorLogging(OnIsExecutingChanged);
        }

        /// <summary>
        /// While subscribed, this overwrites any IsEnabled value set from outside whenever
        /// CanExecute emits.
        /// </summary>
        private void OnCanExecuteChanged(bool canExecute) =>
            IsEnabled = canExecute;

        /// <summary>
        /// The flag must be stored before UpdateLoading, which reads it to decide between showing
        /// the content and the indicator.
        /// </summary>
        private void OnIsExecutingChanged(bool isExecuting)
        {
            _isCommandExecuting = isExecuting;
            UpdateLoading();
        }
        
        #endregion
    }
}
