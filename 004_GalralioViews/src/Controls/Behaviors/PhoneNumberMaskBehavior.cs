/*
 * Reformats an Entry's text with PhoneUtils.FormatPhoneNumber as the user types, then shifts the
 * cursor by how much the masked text differs in length from the typed text. Deletions are left as
 * typed. The entry's focus state from before the change is restored afterwards.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Common.Utils;
using Xamarin.Forms;

namespace Galralio.Views.Controls.Behaviors
{
    public class PhoneNumberMaskBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        private async void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            // Any exception from formatting or cursor placement is swallowed here, since an async
            // void handler has no caller to receive it.
            try
            {
                if (!string.IsNullOrWhiteSpace(args.NewTextValue))
                {
                    if (sender is Entry entry)
                    {
                        // backspace
                        if (args.OldTextValue != null && args.NewTextValue.Length < args.OldTextValue.Length)
                        {
                            return;
                        }

                        var wasFocused = entry.IsFocused;
                        var oldCursorPos = entry.CursorPosition;
                        var newNumber = args.NewTextValue;
                        var newMaskedText = PhoneUtils.FormatPhoneNumber(newNumber);

                        // When the formatter returns the text unchanged and the cursor is at 0,
                        // the cursor moves to the end and Text is not reassigned; an empty result
                        // also unfocuses the entry.
                        if (newNumber == newMaskedText && entry.CursorPosition == 0)
                        {
                            entry.CursorPosition = newMaskedText.Length;
                            if (string.IsNullOrEmpty(newMaskedText))
                            {
                                entry.Unfocus();
                            }

                            return;
                        }

                        var newNumberLength = newNumber?.Length ?? 0;
                        var newMaskedTextLength = newMaskedText?.Length ?? 0;

                        // Assigning a different Text raises TextChanged again, so this handler
                        // runs a second time with the masked value as the new text.
                        entry.Text = newMaskedText;

                        if (newNumberLength != newMaskedTextLength)
                        {
                            // For example, if 7 typed characters come back as 9 and the cursor was
                            // at 6, the difference is 2 and the cursor moves to 6 + 2 + 1 = 9. The
                            // cursor is set only after a 2 ms await, not right after the Text
                            // assignment.
                            var cursorDiff = newMaskedTextLength - newNumberLength;
                            await Task.Delay(2);
                            entry.CursorPosition = oldCursorPos + cursorDiff + 1;
                        }

                        // An entry that was not focused when the change arrived is unfocused again
                        // after reformatting.
                        if (!wasFocused)
                        {
                            entry.Unfocus();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
