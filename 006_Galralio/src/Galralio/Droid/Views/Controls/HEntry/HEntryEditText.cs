/*
 * Customizes Android text entry for a cross-platform entry control. The edit text reports a
 * released Back key through an event before the keyboard consumes it. The key listener reports a
 * caller-chosen input type without auto-capitalization. The transformation method masks displayed
 * text with a custom character.
 */
using Android.Content;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using System;
using Galralio.Core.Common.Logger;
using Serilog;
using Xamarin.Essentials;
using Focusable = Android.Views.Focusable;
using InputTypes = Android.Text.InputTypes;
using Keycode = Android.Views.Keycode;
using Task = System.Threading.Tasks.Task;

namespace Galralio.Droid.Views.Controls.HEntry
{
	public class HEntryEditText : EditText
	{
		public event EventHandler OnKeyboardBackPressed;

		public HEntryEditText(Context context) : base(context)
		{
		}

		/// <summary>
		/// Back is checked here, before the input method handles the key, so listeners hear about
		/// it while the keyboard is still open. The event fires only on key release, so one press
		/// raises it once. The base call still runs, so the normal Back behavior, such as hiding
		/// the keyboard, is kept.
		/// </summary>
		public override bool OnKeyPreIme(Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back)
			{
				if (e?.Action == KeyEventActions.Up)
					OnKeyboardBackPressed?.Invoke(this, EventArgs.Empty);
			}

			return base.OnKeyPreIme(keyCode, e);
		}
	}

	/// <summary>
	/// Keeps text key listener behavior with no capitalization, but reports the input type given to
	/// the constructor.
	/// </summary>
	class HEntryKeyListener : TextKeyListener
	{
		private readonly InputTypes _inputType;

		public override InputTypes InputType => _inputType;
		public HEntryKeyListener(InputTypes inputType)
			: base(Capitalize.None, true)
		{
			_inputType = inputType;
		}
	}

	public class HEntryPasswordTransformationMethod : PasswordTransformationMethod
	{
		char passwordChar;

		public HEntryPasswordTransformationMethod(char passwordChar)
		{
			this.passwordChar = passwordChar;
		}

		/// <summary>
		/// A null source is returned as-is. Any other source is wrapped so only the displayed text
		/// is masked.
		/// </summary>
		public override Java.Lang.ICharSequence GetTransformationFormatted(Java.Lang.ICharSequence source, View view)
		{
			if (source != null) // Allow the pwd field to accept a null input that it gets during init
				source = new PasswordCharSequence(source, passwordChar);
			return source;
		}

		/// <summary>
		/// Every character reads as the mask character, and the length follows the source. For
		/// example, "abc" with '*' shows "***".
		/// </summary>
		class PasswordCharSequence : Java.Lang.Object, Java.Lang.ICharSequence
		{
			readonly Java.Lang.ICharSequence _source;
			readonly char _passwordChar;

			public PasswordCharSequence(Java.Lang.ICharSequence source, char passwordChar)
			{
				_source = source;
				_passwordChar = passwordChar;
			}

			public char CharAt(int index)
			{
				return _passwordChar;
			}

			public System.Collections.Generic.IEnumerator<char> GetEnumerator()
			{
				return System.Linq.Enumerable.Repeat(_passwordChar, Length()).GetEnumerator();
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return System.Linq.Enumerable.Repeat(_passwordChar, Length()).GetEnumerator();
			}

			public int Length()
			{
				return _source.Length();
			}

			/// <summary>
			/// Returns the masked text for the range.
			/// </summary>
			public Java.Lang.ICharSequence SubSequenceFormatted(int start, int end)
			{
				// Sub-ranges are wrapped again, so they stay masked.
				return new PasswordCharSequence(_source.SubSequenceFormatted(start, end), _passwordChar);

			}
		}
	}
}
