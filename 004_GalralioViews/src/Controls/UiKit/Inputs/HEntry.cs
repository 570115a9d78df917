/*
 * A text-entry view whose settings are bindable properties with defaults, read and written through
 * plain wrapper properties: text, placeholder, colours, font, keyboard options, password masking,
 * return action, length limit and padding. It does no editing or drawing itself. GetFont folds the
 * three font properties into one Font. SendCompleted raises Completed and then runs ReturnCommand.
 * OnPropertyChanged asks for a new measure when font, padding or, if enabled, text changes. Text
 * binds two-way by default, so a value written back into Text reaches a bound source without the
 * binding having to ask for it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Galralio.Core.Common.Formatters.Base;
using Galralio.Core.Common.Inputs.Keyboard;
using Galralio.Views.Controls.UiKit.Inputs.Fields;
using Xamarin.Forms;

namespace Galralio.Views.Controls.UiKit.Inputs {
  /// <summary>
  /// Each wrapper property below only forwards to GetValue or SetValue on its static field, so
  /// bindings, styles and code all see the same stored value.
  /// </summary>
  public class HEntry : View, IKeyboardElement {
    /// <summary>
    /// No default is given, so Formatter is null until something sets it.
    /// </summary>
    public static readonly BindableProperty FormatterProperty = BindableProperty.Create(
      nameof( Formatter ),
      typeof( ITextFormatter ),
      typeof( HEntry )
    );

    /// <summary>
    /// default(string) is null, so Text can be null as well as empty before anything is typed or
    /// bound.
    /// </summary>
    public static readonly BindableProperty TextProperty = BindableProperty.Create(
      nameof( Text ),
      typeof( string ),
      typeof( HEntry ),
      default( string ),
      BindingMode.TwoWay
    );

    public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(
      nameof( Placeholder ),
      typeof( string ),
      typeof( HEntry )
    );

    public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
      nameof( TextColor ),
      typeof( Color ),
      typeof( HEntry ),
      defaultValue: Color.Black
    );

    public static readonly BindableProperty PlaceholderColorProperty = BindableProperty.Create(
      nameof( PlaceholderColor ),
      typeof( Color ),
      typeof( HEntry ),
      defaultValue: Color.LightGray
    );

    /// <summary>
    /// The default is WhenTextAndRemainingTextEmpty; nothing in this class reads the value.
    /// </summary>
    public static readonly BindableProperty PlaceholderBehaviourProperty = BindableProperty.Create(
      nameof( PlaceholderBehaviour ),
      typeof( HEntryPlaceholderBehaviour ),
      typeof( HEntry ),
      HEntryPlaceholderBehaviour.WhenTextAndRemainingTextEmpty
    );

    /// <summary>
    /// The default LightGray matches PlaceholderColor's default.
    /// </summary>
    public static readonly BindableProperty RemainingTextColorProperty = BindableProperty.Create(
      nameof( RemainingTextColor ),
      typeof( Color ),
      typeof( HEntry ),
      Color.LightGray
    );

    public static readonly BindableProperty RemainingTextColorUsageProperty = BindableProperty.Create(
      nameof( RemainingTextColorUsage ),
      typeof( HEntryFieldRemainingTextColorUsage ),
      typeof( HEntry ),
      HEntryFieldRemainingTextColorUsage.WhenTextIsNotEmpty
    );

    /// <summary>
    /// A change here, as with FontFamily and FontAttributes, makes OnPropertyChanged invalidate the
    /// measure.
    /// </summary>
    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(
      nameof( FontSize ),
      typeof( double ),
      typeof( HEntry ),
      defaultValue: 14d
    );

    /// <summary>
    /// The default is copied from the stock Entry's property, so an unset HEntry starts with the
    /// same font family as an Entry.
    /// </summary>
    public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(
      nameof( FontFamily ),
      typeof( string ),
      typeof( HEntry ),
      Entry.FontFamilyProperty.DefaultValue
    );

    public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(
      nameof( FontAttributes ),
      typeof( FontAttributes ),
      typeof( HEntry ),
      Entry.FontAttributesProperty.DefaultValue
    );

    public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(
      nameof( Keyboard ),
      typeof( HKeyboardType ),
      typeof( HEntry ),
      HKeyboardType.Default
    );

    /// <summary>
    /// The field name ends in PropertyProperty rather than the usual name plus Property, so code
    /// must refer to it by exactly this name.
    /// </summary>
    public static readonly BindableProperty KeyboardCapitalizationPropertyProperty = BindableProperty.Create(
      nameof( KeyboardCapitalization ),
      typeof( HKeyboardCapitalizationType ),
      typeof( HEntry ),
      HKeyboardCapitalizationType.Default
    );

    public static readonly BindableProperty KeyboardSpellcheckProperty = BindableProperty.Create(
      nameof( KeyboardSpellcheck ),
      typeof( HKeyboardSpellcheckType ),
      typeof( HEntry ),
      HKeyboardSpellcheckType.Default
    );

    /// <summary>
    /// The field is KeyboardSuggestionTypeProperty while its wrapper is KeyboardSuggestion; the two
    /// names do not follow the usual pairing.
    /// </summary>
    public static readonly BindableProperty KeyboardSuggestionTypeProperty = BindableProperty.Create(
      nameof( KeyboardSuggestion ),
      typeof( HKeyboardSuggestionType ),
      typeof( HEntry ),
      HKeyboardSuggestionType.Default
    );

    public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(
      nameof( IsPassword ),
      typeof( bool ),
      typeof( HEntry ),
      false
    );

    /// <summary>
    /// There is no default, so PasswordChar is null unless set.
    /// </summary>
    public static readonly BindableProperty PasswordCharProperty = BindableProperty.Create(
      nameof( PasswordChar ),
      typeof( char? ),
      typeof( HEntry )
    );

    public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(
      nameof( ReturnType ),
      typeof( ReturnType ),
      typeof( HEntry ),
      ReturnType.Done
    );

    public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create(
      nameof( ReturnCommand ),
      typeof( ICommand ),
      typeof( HEntry )
    );

    public static readonly BindableProperty ReturnCommandParameterProperty = BindableProperty.Create(
      nameof( ReturnCommandParameter ),
      typeof( object ),
      typeof( HEntry )
    );

    public static readonly BindableProperty TextContentTypeProperty = BindableProperty.Create(
      nameof( TextContentType ),
      typeof( HTextContentType ),
      typeof( HEntry ),
      HTextContentType.Default
    );

    /// <summary>
    /// The default is -1; nothing in this class compares Text against this value.
    /// </summary>
    public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(
      nameof( MaxLength ),
      typeof( int ),
      typeof( HEntry ),
      defaultValue: -1
    );

    /// <summary>
    /// With the default false, typing does not trigger a remeasure, so the view keeps its measured
    /// size while its text grows.
    /// </summary>
    public static readonly BindableProperty ShouldInvalidateMeasureOnTextChangeProperty =
      BindableProperty.Create(
        nameof( ShouldInvalidateMeasureOnTextChange ),
        typeof( bool ),
        typeof( HEntry ),
        defaultValue: false
      );

    /// <summary>
    /// default(Thickness) is zero on all four sides.
    /// </summary>
    public static readonly BindableProperty PaddingProperty = BindableProperty.Create(
      nameof( Padding ),
      typeof( Thickness ),
      typeof( HEntry ),
      default( Thickness )
    );

    /// <summary>
    /// Raised only by SendCompleted, and always before ReturnCommand runs.
    /// </summary>
    public event EventHandler Completed;

    public ITextFormatter Formatter {
      get => (ITextFormatter) GetValue( FormatterProperty );
      set => SetValue( FormatterProperty, value );
    }

    public string Text {
      get => (string) GetValue( TextProperty );
      set => SetValue( TextProperty, value );
    }

    public string Placeholder {
      get => (string) GetValue( PlaceholderProperty );
      set => SetValue( PlaceholderProperty, value );
    }

    public Color TextColor {
      get => (Color) GetValue( TextColorProperty );
      set => SetValue( TextColorProperty, value );
    }

    public Color PlaceholderColor {
      get => (Color) GetValue( PlaceholderColorProperty );
      set => SetValue( PlaceholderColorProperty, value );
    }

    public HEntryPlaceholderBehaviour PlaceholderBehaviour {
      get => (HEntryPlaceholderBehaviour) GetValue( PlaceholderBehaviourProperty );
      set => SetValue( PlaceholderBehaviourProperty, value );
    }

    public Color RemainingTextColor {
      get => (Color) GetValue( RemainingTextColorProperty );
      set => SetValue( RemainingTextColorProperty, value );
    }

    public HEntryFieldRemainingTextColorUsage RemainingTextColorUsage {
      get => (HEntryFieldRemainingTextColorUsage) GetValue( RemainingTextColorUsageProperty );
      set => SetValue( RemainingTextColorUsageProperty, value );
    }

    public double FontSize {
      get => (double) GetValue( FontSizeProperty );
      set => SetValue( FontSizeProperty, value );
    }

    public string FontFamily {
      get => (string) GetValue( FontFamilyProperty );
      set => SetValue( FontFamilyProperty, value );
    }

    public FontAttributes FontAttributes {
      get => (FontAttributes) GetValue( FontAttributesProperty );
      set => SetValue( FontAttributesProperty, value );
    }

    public HKeyboardType Keyboard {
      get => (HKeyboardType) GetValue( KeyboardProperty );
      set => SetValue( KeyboardProperty, value );
    }

    public HKeyboardCapitalizationType KeyboardCapitalization {
      get => (HKeyboardCapitalizationType) GetValue( KeyboardCapitalizationPropertyProperty );
      set => SetValue( KeyboardCapitalizationPropertyProperty, value );
    }

    public HKeyboardSpellcheckType KeyboardSpellcheck {
      get => (HKeyboardSpellcheckType) GetValue( KeyboardSpellcheckProperty );
      set => SetValue( KeyboardSpellcheckProperty, value );
    }

    public HKeyboardSuggestionType KeyboardSuggestion {
      get => (HKeyboardSuggestionType) GetValue( KeyboardSuggestionTypeProperty );
      set => SetValue( KeyboardSuggestionTypeProperty, value );
    }

    public bool IsPassword {
      get => (bool) GetValue( IsPasswordProperty );
      set => SetValue( IsPasswordProperty, value );
    }

    public char? PasswordChar {
      get => (char?) GetValue( PasswordCharProperty );
      set => SetValue( PasswordCharProperty, value );
    }

    public ReturnType ReturnType {
      get => (ReturnType) GetValue( ReturnTypeProperty );
      set => SetValue( ReturnTypeProperty, value );
    }

    public ICommand ReturnCommand {
      get => (ICommand) GetValue( ReturnCommandProperty );
      set => SetValue( ReturnCommandProperty, value );
    }

    public object ReturnCommandParameter {
      // No cast is needed because the stored value is already object.
      get => GetValue( ReturnCommandParameterProperty );
      set => SetValue( ReturnCommandParameterProperty, value );
    }

    public HTextContentType TextContentType {
      get => (HTextContentType) GetValue( TextContentTypeProperty );
      set => SetValue( TextContentTypeProperty, value );
    }

    public int MaxLength {
      get => (int) GetValue( MaxLengthProperty );
      set => SetValue( MaxLengthProperty, value );
    }

    public bool ShouldInvalidateMeasureOnTextChange {
      get => (bool) GetValue( ShouldInvalidateMeasureOnTextChangeProperty );
      set => SetValue( ShouldInvalidateMeasureOnTextChangeProperty, value );
    }

    public Thickness Padding {
      get => (Thickness) GetValue( PaddingProperty );
      set => SetValue( PaddingProperty, value );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public Font GetFont() {
      // A null or empty FontFamily falls back to the system font. For example, FontFamily null
      // with FontSize 14 gives the system font at size 14, while "Serif" with 14 gives that named
      // family at 14.
      var font = string.IsNullOrEmpty( FontFamily )
        ? Font.SystemFontOfSize( FontSize )
        : Font.OfSize( FontFamily, FontSize );

      // Attributes are added only when they differ from None. With Bold, the size-14 font from the
      // example above becomes bold; with None, it is returned unchanged.
      if ( FontAttributes != FontAttributes.None ) {
        return font.WithAttributes( FontAttributes );
      }

      return font;
    }


    /// <summary>
    /// The order is fixed: the enabled check comes first, then the event, then the command.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public void SendCompleted() {
      // A disabled view does nothing here, neither raising Completed nor running the command.
      if ( !IsEnabled ) {
        return;
      }

      // The event fires even when there is no command or the command cannot execute.
      Completed?.Invoke( this, EventArgs.Empty );
      // ReturnCommand is read after the Completed handlers have run, so a handler that replaces it
      // changes which command runs. The local copy makes CanExecute and Execute act on the same
      // instance.
      var cmd = ReturnCommand;

      // When CanExecute returns false, the command is skipped without any signal to the caller.
      if ( cmd == null || !cmd.CanExecute( ReturnCommandParameter ) ) {
        return;
      }

      cmd.Execute( ReturnCommandParameter );
    }

    protected override void OnPropertyChanged( [CallerMemberName] string propertyName = null ) {
      // The base call comes first, so the usual property-change notification goes out before any
      // measure invalidation below.
      base.OnPropertyChanged( propertyName );

      switch ( propertyName ) {
        case nameof( FontSize ):
        case nameof( FontFamily ):
        case nameof( FontAttributes ):
          // The font decides text size and so the view's desired size; the measure is therefore
          // recomputed on any of these three changes.
          InvalidateMeasure();

          break;
        case nameof( Text ):
        // Both names share one branch. Turning the flag on remeasures at once, and turning it off
        // does nothing. Each later text change remeasures only while the flag is true.
        case nameof( ShouldInvalidateMeasureOnTextChange ):
          if ( ShouldInvalidateMeasureOnTextChange ) {
            InvalidateMeasure();
          }

          break;
        case nameof( Padding ):
          // Padding adds to the space the content needs, so a change always invalidates the
          // measure, whatever ShouldInvalidateMeasureOnTextChange says.
          InvalidateMeasure();

          break;
      }
    }
  }
}
