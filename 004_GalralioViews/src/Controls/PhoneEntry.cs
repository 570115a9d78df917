/*
 * Phone number input view built from bindable properties for styling, the bound number, the mask,
 * validity and a return command. The view itself holds no rendering code. GetFormattedNumber takes
 * raw text and gets clean digits and a mask-formatted string from PhoneUtils. It also builds its
 * own masked string by filling the mask's X slots in order. As a side effect it writes
 * PhoneNumberIsValid, which pushes back to the bound source. SendReturn runs ReturnCommand only
 * when the view is enabled and the command can execute.
 */
using System;
using System.Text;
using System.Windows.Input;
using Galralio.Core.Common.Utils;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public class PhoneEntry : View
    {
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create( "FontSize", typeof(double), typeof(PhoneEntry), 14.0, BindingMode.OneWay );

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create( "TextColor", typeof(Color), typeof(PhoneEntry), Color.Black, BindingMode.OneTime );

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create( "Placeholder", typeof(string), typeof(PhoneEntry), string.Empty, BindingMode.OneTime );

        public static readonly BindableProperty PlaceholderColorProperty =
            BindableProperty.Create( "PlaceholderColor", typeof(Color), typeof(PhoneEntry), Color.Gray, BindingMode.OneTime );

        /// <summary>
        /// Two-way, so values written by the control reach the bound source and source changes
        /// reach the control.
        /// </summary>
        public static readonly BindableProperty PhoneNumberProperty =
            BindableProperty.Create( "PhoneNumber", typeof(string), typeof(PhoneEntry), default(string), BindingMode.TwoWay );

        /// <summary>
        /// This registers under the name "PhoneMask", and its
        /// mode is OneWay.
        /// </summary>
        public static readonly BindableProperty PhoneMaskProperty =
            BindableProperty.Create( "PhoneMask", typeof(string), typeof(PhoneEntry), "+7 XXX XXX XX XX", BindingMode.OneWay );

        public static readonly BindableProperty ReturnCommandProperty =
            BindableProperty.Create( "ReturnCommand", typeof(ICommand), typeof(PhoneEntry), default(ICommand), BindingMode.OneWay );

        public static readonly BindableProperty ReturnCommandParameterProperty =
            BindableProperty.Create( "ReturnCommandParameter", typeof(object), typeof(PhoneEntry), null, BindingMode.OneWay );

        /// <summary>
        /// OneWayToSource: the control writes this value and the binding pushes it to the source.
        /// It stays false until GetFormattedNumber sets it.
        /// </summary>
        public static readonly BindableProperty PhoneNumberIsValidProperty =
            BindableProperty.Create( "PhoneNumberIsValid", typeof(bool), typeof(PhoneEntry), false, BindingMode.OneWayToSource );

        /// <summary>
        /// When true, which is the default, GetFormattedNumber builds its locally masked string.
        /// When false, the second tuple element comes back empty.
        /// </summary>
        public static readonly BindableProperty FormatWithMaskProperty =
            BindableProperty
                .Create( "FormatWithMaskProperty", typeof(bool), typeof(PhoneEntry), true, BindingMode.OneWay );

        public PhoneEntry()
        {
            // Keeps the number laid out left to right even when a parent uses right-to-left flow.
            FlowDirection = FlowDirection.LeftToRight;
        }

        /// <summary>
        /// FontSizeConverter lets XAML give named sizes such as "Large" as well as plain numbers.
        /// </summary>
        [TypeConverter( typeof(FontSizeConverter) )]
        public double FontSize
        {
            get => (double)GetValue( FontSizeProperty );
            set => SetValue( FontSizeProperty, value );
        }

        public string PhoneNumber
        {
            get => (string)GetValue( PhoneNumberProperty );
            set => SetValue( PhoneNumberProperty, value );
        }

        public string PhoneMask
        {
            get => (string)GetValue( PhoneMaskProperty );
            set => SetValue( PhoneMaskProperty, value );
        }

        public Color TextColor
        {
            get => (Color)GetValue( TextColorProperty );
            set => SetValue( TextColorProperty, value );
        }

        public string Placeholder
        {
            get => (string)GetValue( PlaceholderProperty );
            set => SetValue( PlaceholderProperty, value );
        }

        public Color PlaceholderColor
        {
            get => (Color)GetValue( PlaceholderColorProperty );
            set => SetValue( PlaceholderColorProperty, value );
        }

        public ICommand ReturnCommand
        {
            get => (ICommand)GetValue( ReturnCommandProperty );
            set => SetValue( ReturnCommandProperty, value );
        }

        public object ReturnCommandParameter
        {
            get => GetValue( ReturnCommandParameterProperty );
            set => SetValue( ReturnCommandParameterProperty, value );
        }

        public bool PhoneNumberIsValid
        {
            get => (bool)GetValue( PhoneNumberIsValidProperty );
            set => SetValue( PhoneNumberIsValidProperty, value );
        }

        public bool FormatWithMask
        {
            get => (bool)GetValue( FormatWithMaskProperty );
            set => SetValue( FormatWithMaskProperty, value );
        }

        public void SendReturn()
        {
            // A disabled view, a missing command or one whose CanExecute returns false makes this
            // a silent no-op.
            if( !IsEnabled           ||
                ReturnCommand == null ||
                !ReturnCommand.CanExecute( ReturnCommandParameter ) )
                return;

            ReturnCommand.Execute( ReturnCommandParameter );
        }

        /// <summary>
        /// Returns, in order: the clean digits, the string built locally from the mask, and the
        /// PhoneUtils-formatted string.
        /// </summary>
        public (string cleanPhoneNumber, string maskedPhone, string formatedPhone) GetFormattedNumber(
            string text )
        {
            // Null or blank input is returned unchanged in all three slots, possibly as null, and
            // PhoneNumberIsValid is left as it was.
            if( string.IsNullOrWhiteSpace( text ) )
            {
                return ( text, text, text );
            }

            string clearnPhoneNumberWithoutMask = PhoneUtils.GetCleanNumberWithoutCountryCode( text );
            // A null PhoneMask falls back to the same mask used as the property default.
            string mask                         = PhoneMask ?? "+7 XXX XXX XX XX";
            string phoneNumberWithMask          = PhoneUtils.FormatPhoneNumber( text, mask );
            PhoneNumberIsValid = PhoneUtils
                                .NumberIsValid( clearnPhoneNumberWithoutMask, phoneNumberWithMask, mask );

            // This stays empty unless FormatWithMask is set and there is at least one clean digit.
            string formatedPhoneNumber = string.Empty;

            if( FormatWithMask && ( clearnPhoneNumberWithoutMask?.Length > 0 ) )
            {
                var maskTextData = new StringBuilder( mask );

                // Each character fills the first X still left, so "912345" with "+7 XXX XXX XX XX"
                // gives "+7 912 345 XX XX". Unfilled X slots remain, and characters beyond the
                // number of X slots are dropped.
                for( int i = 0;
                     i < clearnPhoneNumberWithoutMask.Length;
                     i++ )
                {
                    char symbol   = clearnPhoneNumberWithoutMask[ i ];
                    int  freePosX = maskTextData.ToString()
                                                .IndexOf( 'X' );

                    if( freePosX != -1 )
                    {
                        maskTextData.Replace( 'X', symbol, freePosX, 1 );
                    }
                }

                formatedPhoneNumber = maskTextData.ToString();
            }

            // The null checks turn any null from the PhoneUtils calls into an empty string, so
            // non-blank input always yields non-null values.
            return ( clearnPhoneNumberWithoutMask ?? string.Empty,
                     formatedPhoneNumber.ToString(),
                     phoneNumberWithMask ?? string.Empty );
        }
    }
}
