// Stand-in for Xamarin.CommunityToolkit.Effects.TouchEffect: the attached touch settings of an
// element (command, long-press command, opacities) and its touch status. This machine has no touch
// screen, so the host's screen stand-in calls Tap or LongPress on an element: the status goes
// Started then Completed, StatusChanged is raised and the element's command runs.
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    public enum TouchStatus
    {
        Started,
        Completed,
        Canceled
    }

    public enum TouchState
    {
        Normal,
        Pressed
    }

    public class TouchStatusChangedEventArgs : EventArgs
    {
        public TouchStatusChangedEventArgs(TouchStatus status) => Status = status;

        public TouchStatus Status { get; }
    }

    public class TouchCompletedEventArgs : EventArgs
    {
        public TouchCompletedEventArgs(object parameter) => Parameter = parameter;

        public object Parameter { get; }
    }

    public class TouchEffect : RoutingEffect
    {
        public TouchEffect() : base("Xamarin.CommunityToolkit.TouchEffect")
        {
        }

        public event EventHandler<TouchStatusChangedEventArgs> StatusChanged;

        public event EventHandler<TouchCompletedEventArgs> Completed;

        public static readonly BindableProperty IsAvailableProperty = Create("IsAvailable", typeof(bool), true);
        public static readonly BindableProperty CommandProperty = Create("Command", typeof(ICommand), null);
        public static readonly BindableProperty CommandParameterProperty = Create("CommandParameter", typeof(object), null);
        public static readonly BindableProperty LongPressCommandProperty = Create("LongPressCommand", typeof(ICommand), null);
        public static readonly BindableProperty LongPressCommandParameterProperty = Create("LongPressCommandParameter", typeof(object), null);
        public static readonly BindableProperty NativeAnimationProperty = Create("NativeAnimation", typeof(bool), false);
        public static readonly BindableProperty NormalOpacityProperty = Create("NormalOpacity", typeof(double), 1.0);
        public static readonly BindableProperty PressedOpacityProperty = Create("PressedOpacity", typeof(double), 1.0);
        public static readonly BindableProperty ShouldMakeChildrenInputTransparentProperty = Create("ShouldMakeChildrenInputTransparent", typeof(bool), true);
        public static readonly BindableProperty StatusProperty = Create("Status", typeof(TouchStatus), TouchStatus.Completed);
        public static readonly BindableProperty StateProperty = Create("State", typeof(TouchState), TouchState.Normal);

        static BindableProperty Create(string name, Type type, object defaultValue) =>
            BindableProperty.CreateAttached(name, type, typeof(TouchEffect), defaultValue, propertyChanged: TryAttach);

        public static bool GetIsAvailable(BindableObject bindable) => (bool)bindable.GetValue(IsAvailableProperty);
        public static void SetIsAvailable(BindableObject bindable, bool value) => bindable.SetValue(IsAvailableProperty, value);

        public static ICommand GetCommand(BindableObject bindable) => (ICommand)bindable.GetValue(CommandProperty);
        public static void SetCommand(BindableObject bindable, ICommand value) => bindable.SetValue(CommandProperty, value);

        public static object GetCommandParameter(BindableObject bindable) => bindable.GetValue(CommandParameterProperty);
        public static void SetCommandParameter(BindableObject bindable, object value) => bindable.SetValue(CommandParameterProperty, value);

        public static ICommand GetLongPressCommand(BindableObject bindable) => (ICommand)bindable.GetValue(LongPressCommandProperty);
        public static void SetLongPressCommand(BindableObject bindable, ICommand value) => bindable.SetValue(LongPressCommandProperty, value);

        public static object GetLongPressCommandParameter(BindableObject bindable) => bindable.GetValue(LongPressCommandParameterProperty);
        public static void SetLongPressCommandParameter(BindableObject bindable, object value) => bindable.SetValue(LongPressCommandParameterProperty, value);

        public static bool GetNativeAnimation(BindableObject bindable) => (bool)bindable.GetValue(NativeAnimationProperty);
        public static void SetNativeAnimation(BindableObject bindable, bool value) => bindable.SetValue(NativeAnimationProperty, value);

        public static double GetNormalOpacity(BindableObject bindable) => (double)bindable.GetValue(NormalOpacityProperty);
        public static void SetNormalOpacity(BindableObject bindable, double value) => bindable.SetValue(NormalOpacityProperty, value);

        public static double GetPressedOpacity(BindableObject bindable) => (double)bindable.GetValue(PressedOpacityProperty);
        public static void SetPressedOpacity(BindableObject bindable, double value) => bindable.SetValue(PressedOpacityProperty, value);

        public static bool GetShouldMakeChildrenInputTransparent(BindableObject bindable) => (bool)bindable.GetValue(ShouldMakeChildrenInputTransparentProperty);
        public static void SetShouldMakeChildrenInputTransparent(BindableObject bindable, bool value) => bindable.SetValue(ShouldMakeChildrenInputTransparentProperty, value);

        public static TouchStatus GetStatus(BindableObject bindable) => (TouchStatus)bindable.GetValue(StatusProperty);
        public static void SetStatus(BindableObject bindable, TouchStatus value) => bindable.SetValue(StatusProperty, value);

        public static TouchState GetState(BindableObject bindable) => (TouchState)bindable.GetValue(StateProperty);

        /// <summary>The touch effect of an element, if it has one.</summary>
        public static TouchEffect GetFrom(BindableObject bindable) =>
            (bindable as Element)?.Effects.OfType<TouchEffect>().FirstOrDefault();

        /// <summary>True when a tap on the element would do something.</summary>
        public static bool IsTappable(VisualElement element) =>
            GetFrom(element) != null && (GetCommand(element) != null || GetLongPressCommand(element) != null || GetFrom(element).StatusChanged != null);

        /// <summary>Taps the element as a finger would: press, release, then its command.</summary>
        public static bool Tap(VisualElement element) => Touch(element, GetCommand(element), GetCommandParameter(element));

        /// <summary>Holds the element long enough for its long-press command.</summary>
        public static bool LongPress(VisualElement element) => Touch(element, GetLongPressCommand(element), GetLongPressCommandParameter(element));

        /// <summary>
        /// Here the tap and the long press both run at once. On a device, the toolkit effect waits
        /// LongPressDuration (500 ms by default) before running the long-press command. It also
        /// reports Started and Completed as the finger actually goes down and up.
        /// </summary>
        static bool Touch(VisualElement element, ICommand command, object parameter)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));

            var effect = GetFrom(element);
            if (!element.IsEnabled || !GetIsAvailable(element) || effect == null)
            {
                return false;
            }

            effect.SetStatusAndState(element, TouchStatus.Started, TouchState.Pressed);
            effect.SetStatusAndState(element, TouchStatus.Completed, TouchState.Normal);

            if (command == null || !command.CanExecute(parameter))
            {
                return false;
            }

            command.Execute(parameter);
            effect.Completed?.Invoke(element, new TouchCompletedEventArgs(parameter));
            return true;
        }

        void SetStatusAndState(VisualElement element, TouchStatus status, TouchState state)
        {
            element.SetValue(StatusProperty, status);
            element.SetValue(StateProperty, state);
            // Opacity is the only pressed-state visual in this stub, and it is set at once. The
            // toolkit effect also has pressed and normal colours, scales and animation durations
            // that it applies when the state changes.
            element.Opacity = state == TouchState.Pressed ? GetPressedOpacity(element) : GetNormalOpacity(element);
            StatusChanged?.Invoke(element, new TouchStatusChangedEventArgs(status));
        }

        // Setting any touch property on an element gives it a touch effect, as on the phone.
        static void TryAttach(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is VisualElement element && GetFrom(element) == null)
            {
                element.Effects.Add(new TouchEffect());
            }
        }
    }
}
