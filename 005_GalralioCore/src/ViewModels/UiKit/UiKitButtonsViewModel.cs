/*
 * Drives a button demo page. Option lists are filled from the two nested enums, and reactive
 * properties hold the chosen colour, size, texts and layout flags. The IsEnabled setter also
 * pushes each value into a subject that is handed to the command factory, so toggling it can
 * switch the sample command on or off. Running the command just waits two seconds.
 */
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.UiKit;

public class UiKitButtonsViewModel : BasePageViewModel
{
    private readonly Subject<bool> _canExecuteSubject;

    private bool _isEnabled;

    public UiKitButtonsViewModel()
    {
        ButtonTitle = "Title";
        ButtonSubtitle = "Subtitle";
        IsOffstage = true;
        KeepTextInCenter = true;

        // The subject must exist before IsEnabled is first set, because the setter calls OnNext on
        // it.
        _canExecuteSubject = new Subject<bool>();

        Command = this.CreateCommandFromTask(() => OnCommandAsync(), _canExecuteSubject);

        // Enum values come back in declaration order, so Colors starts with MasterPrimary and
        // Sizes is [Large, Medium, Small].
        Colors = System.Enum.GetValues(typeof(ButtonColors)).Cast<ButtonColors>().ToArray();
        Sizes = System.Enum.GetValues(typeof(ButtonSize)).Cast<ButtonSize>().ToArray();

        SelectedColor = ButtonColors.MasterPrimary;
        SelectedSize = ButtonSize.Large;

        // Set last, after Command is built: a Subject does not replay past values, so true reaches
        // only subscribers that already exist.
        IsEnabled = true;
    }

    public ICommand Command { get; }

    public ButtonColors[] Colors { get; }

    public ButtonSize[] Sizes { get; }

    [Reactive]
    public ButtonColors SelectedColor { get; set; }

    [Reactive]
    public ButtonSize SelectedSize { get; set; }

    [Reactive]
    public string ButtonTitle { get; set; }

    [Reactive]
    public string ButtonSubtitle { get; set; }

    public bool IsEnabled
    {
        get => _isEnabled;
        // Stores the value through SetProperty and then pushes it to the subject, including when
        // the value has not changed.
        set
        {
            SetProperty(ref _isEnabled, value);
            _canExecuteSubject.OnNext(value);
        }
    }

    [Reactive]
    public bool IsOffstage { get; set; }

    [Reactive]
    public bool AllowMultilines { get; set; }

    [Reactive]
    public bool KeepTextInCenter { get; set; }

    private Task OnCommandAsync()
    {
        // Completes after 2000 ms, which keeps the command busy long enough to show its running
        // state.
        return Task.Delay(2000);
    }

    public enum ButtonColors
    {
        MasterPrimary,
        MasterSecondary,
        AccentPrimary,
        AccentSecondary,
        Overlay,
        Danger,
        Success,
        ConstantBlack,
        ConstantWhite
    }

    public enum ButtonSize
    {
        Large,
        Medium,
        Small
    }
}
