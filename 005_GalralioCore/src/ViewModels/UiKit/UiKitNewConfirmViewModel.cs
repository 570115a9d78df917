/*
 * Lets a user edit the text, image, colour, size and alignment settings of a confirmation overlay,
 * open it, and see which button callback fired and what bool it returned. The constructor builds a
 * validation form over the numeric and colour inputs, gates ShowCommand on that form's validity,
 * fills every input with a default and validates once. Show validates again, turns the input
 * strings into a navigation parameter, opens the overlay on the main thread and waits for it to
 * close. The three action callbacks write Result while the overlay is open, and Show writes
 * ResultValue after it closes.
 */
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Galralio.Core.Common;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Base;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Popups;

namespace Galralio.Core.ViewModels.UiKit
{
    public class UiKitNewConfirmViewModel : BasePageViewModel
    {
        public UiKitNewConfirmViewModel()
        {
            // Only the image height, the six colour inputs and the two size inputs are registered
            // here, so IsValid depends on them alone; the title, message, button texts and image
            // name are passed on unchecked.
            Form = new InputForm(ImageHeight, TitleColor, MessageColor, SlideLineColor, OverlayBackgroundColor,
                PrimaryButtonColor, PrimaryTextButtonColor, TitleSize, TextSize);
            
            // The form's IsValid stream is passed as the can-execute source, so the command
            // follows the validation state of the registered inputs.
            ShowCommand = this.CreateCommandFromTask(Show, Form.WhenAnyValue(a => a.IsValid));

            Title.Value = "Твой заголовок";
            Message.Value = "А тут какой-то твой произвольный текст";
            PrimaryText.Value = "Положительно";
            SecondaryText.Value = "Отрицательно";
            Image.Value = "ic_fire";
            // "-1" is the lower bound of IntValidator(-1, 500) on ImageHeight, so this default
            // passes validation.
            ImageHeight.Value = "-1";
            TitleColor.Value = "#ffffff";
            MessageColor.Value = "#ffffff";
            SlideLineColor.Value = "#00000000";
            OverlayBackgroundColor.Value = "#000000";
            PrimaryButtonColor.Value = "#F2F1F0";
            PrimaryTextButtonColor.Value = "#000000";
            TitleSize.Value = "20";
            TextSize.Value = "18";

            // Validation runs after every default is assigned, so IsValid reflects the filled-in
            // values before the first Show.
            Form.RequestValidation();
        }

        #region Properties
        
        public ICommand ShowCommand { get; }
        
        public InputForm Form { get; }

        public TextInputEntity Title { get; } = new();

        public TextInputEntity Message { get; } = new();

        public TextInputEntity PrimaryText { get; } = new();

        public TextInputEntity SecondaryText { get; } = new();

        public TextInputEntity Image { get; } = new();

        /// <summary>
        /// Accepts integers from -1 to 500; Show parses this text with int.Parse.
        /// </summary>
        public TextInputEntity ImageHeight { get; } = new(new IntValidator(-1, 500));

        public ToggleControlViewModel<bool> IsVertical { get; } = CreateBoolToggle(nameof(IsVertical));

        public TextInputEntity TitleColor { get; } = new (new HexColorValidator());

        public TextInputEntity MessageColor { get; } = new (new HexColorValidator());

        public TextInputEntity SlideLineColor { get; } = new (new HexColorValidator());

        public TextInputEntity OverlayBackgroundColor { get; } = new (new HexColorValidator());

        public TextInputEntity PrimaryButtonColor { get; } = new (new HexColorValidator());

        public TextInputEntity PrimaryTextButtonColor { get; } = new (new HexColorValidator());

        public ToggleControlViewModel<bool> UseBorderedSecondaryButton { get; } =
            CreateBoolToggle(nameof(UseBorderedSecondaryButton));

        public ToggleControlViewModel<HTextAlignment> TextAlignment { get; } =
            CreateTextAlignmentToggle(nameof(TextAlignment));
        
        public ToggleControlViewModel<HTextAlignment> TitleAlignment { get; } =
            CreateTextAlignmentToggle(nameof(TitleAlignment));

        /// <summary>
        /// TitleSize and TextSize accept integers from 1 to 50, so the defaults 20 and 18 are
        /// valid.
        /// </summary>
        public TextInputEntity TitleSize { get; } = new (new IntValidator(1, 50));

        public TextInputEntity TextSize { get; } = new (new IntValidator(1, 50));
        
        /// <summary>
        /// Text from the last button callback, or empty when none has fired since Show began.
        /// </summary>
        [Reactive] public string? Result { get; private set; }
        
        /// <summary>
        /// Set when the overlay closes, for example "Результат: True" when the overlay returns
        /// true.
        /// </summary>
        [Reactive] public string? ResultValue { get; private set; }

        #endregion Properties

        #region Methods Private

        private async Task Show()
        {
            // Both outputs are cleared first, so a run that stops on invalid input leaves no stale
            // result on screen.
            ResultValue = string.Empty;
            await UpdResult(null);

            // Validating just before the values are read keeps int.Parse and CoreColors.FromHex
            // from running on input the validators rejected.
            Form.RequestValidation();
            if (!Form.IsValid) return;

            var parameter = new MessageButtonBackdropPageNavigationParameter(nameof(UiKitNewConfirmViewModel),
                Title.Value,
                Message.Value,
                PrimaryText.Value,
                PrimaryAction,
                SecondaryText.Value,
                SecondaryAction,
                Image.Value,
                int.Parse(ImageHeight.Value),
                UseBorderedSecondaryButton.SelectedItem.Item,
                CancelAction,
                TextAlignment.SelectedItem.Item,
                TitleAlignment.SelectedItem.Item,
                TitleColor.Value,
                MessageColor.Value,
                CoreColors.FromHex(SlideLineColor.Value),
                CoreColors.FromHex(OverlayBackgroundColor.Value),
                CoreColors.FromHex(PrimaryButtonColor.Value),
                CoreColors.FromHex(PrimaryTextButtonColor.Value),
                isVertical: IsVertical.SelectedItem.Item,
                titleSize: int.Parse(TitleSize.Value),
                textSize: int.Parse(TextSize.Value));

            // The inner await runs Show on the main thread and gets the overlay handle; GetResult
            // then waits until the overlay closes and yields its bool.
            var result = await (await HProvider.Shared.InvokeOnMainThreadAsync(() =>
                        NavigationManager.Overlay
                            .Show<MessageButtonBackdropPageViewModel,
                                MessageButtonBackdropPageNavigationParameter, bool>(parameter)))
                    .GetResult();

            ResultValue = $"Результат: {result}";
        }
        
        /// <summary>
        /// Called from the overlay's primary button and recorded in Result as "Действие:
        /// `PrimaryAction`".
        /// </summary>
        private Task PrimaryAction()
        {
            return UpdResult(nameof(PrimaryAction));
        }

        private Task SecondaryAction()
        {
            return UpdResult(nameof(SecondaryAction));
        }
        
        /// <summary>
        /// Passed as the overlay's cancel callback, so a dismissal without a button press is
        /// recorded as well.
        /// </summary>
        private Task CancelAction()
        {
            return UpdResult(nameof(CancelAction));
        }

        /// <summary>
        /// A null argument clears Result to an empty string. A name is wrapped in a prefix and
        /// backticks. An already completed task is returned, so this method can serve as the body
        /// of the Task-returning callbacks.
        /// </summary>
        private Task UpdResult(string? val)
        {
            Result = val == null ? string.Empty : $"Действие: `{val}`";
            return Task.CompletedTask;
        }
        
        /// <summary>
        /// Static because it runs inside property initializers; offers every HTextAlignment value
        /// and preselects Start.
        /// </summary>
        private static ToggleControlViewModel<HTextAlignment> CreateTextAlignmentToggle(string title)
        {
            return new(title, Extensions.EnumExtensions.EnumerateValues<HTextAlignment>(), HTextAlignment.Start);
        }
        
        /// <summary>
        /// Offers false and true, with false preselected.
        /// </summary>
        private static ToggleControlViewModel<bool> CreateBoolToggle(string title)
        {
            return new(title, new[] { false, true }, false);
        }


        #endregion Methods Private
    }
}
