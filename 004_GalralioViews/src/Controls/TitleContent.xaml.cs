/*
 * A grid control that stacks a caption over a hosted input view and draws a one-unit delimiter
 * line at the bottom. The caption is a single label built from two spans: the title text, then a
 * required marker in the accent color. Assigning Content swaps the hosted view in the grid, and
 * tapping anywhere on the control moves focus to that view.
 */
using System;
using Galralio.Core.Common;
using Galralio.Extensions.Forms;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    [ContentProperty(nameof(Content))]
    public class TitleContent : LightGrid
    {
        public static readonly BindableProperty ContentProperty = BindableObjectExtensions.Create<View, TitleContent>(
            nameof(Content),
            c => c.OnContentChanged,
            defaultBindingMode: BindingMode.OneTime);

        public static BindableProperty TitleProperty = BindableObjectExtensions.Create<string, TitleContent>(
                nameof(Title),
                v => v.OnTitlePropertyChanged,
                defaultBindingMode: BindingMode.OneTime);

        private readonly Span titleSpan;
        private readonly Span requiredSpan;

        public TitleContent()
        {
            // Six fixed rows: 8 of top spacing, 15 for the caption (row 1), a 6 gap, 24 for the
            // input (row 3), a 10 gap, and 1 for the delimiter (row 5). That is 64 units in total.
            RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = 8 },
                new RowDefinition { Height = 15 },
                new RowDefinition { Height = 6 },
                new RowDefinition { Height = 24 },
                new RowDefinition { Height = 10 },
                new RowDefinition { Height = 1 }
            };

            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star }
            };

            titleSpan = new Span { FontSize = 12 };
            requiredSpan = new Span
            {
                FontSize = 12,
                TextColor = CoreColors.AccentColor
            };
            // The style is looked up by key at construction, so Application.Current must already
            // exist and hold "CaptionLabelStyle" when this control is created.
            var header = new Label
            {
                Style = (Style) Application.Current.Resources["CaptionLabelStyle"],
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        titleSpan,
                        requiredSpan
                    }
                }
            };
            Children.Add(header, 0, 1);

            Children.Add(new BoxView
            {
                BackgroundColor = CoreColors.DelimiterColor,
            }, 0, 5);

            var tapGestureRecognizer = new TapGestureRecognizer();
            // The null-conditional makes a tap before any Content is assigned do nothing.
            tapGestureRecognizer.Tapped += (_, _) => { Content?.Focus(); };
            GestureRecognizers.Add(tapGestureRecognizer);
        }

        public View Content
        {
            get => (View) GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public bool IsRequired
        {
            // IsRequired is not bindable; its state lives only in the span text, so it reads true
            // only after it was set to true, which writes "*".
            get => !string.IsNullOrWhiteSpace(requiredSpan.Text);
            set => requiredSpan.Text = (value ? "*" : string.Empty);
        }

        private void OnContentChanged(View oldValue, View newValue)
        {
            // The Contains check skips removal when the old view is no longer a child of this
            // grid.
            if (oldValue != null && Children.Contains(oldValue))
            {
                Children.Remove(oldValue);
            }

            // A non-null new view always goes into row 3, the 24-unit input row;
            // ContentProperty defaults to OneTime binding.
            if (newValue != null)
            {
                Children.Add(newValue, 0, 3);
            }
        }

        private void OnTitlePropertyChanged(string oldvalue, string newvalue)
        {
            // The title is held only in the span, so a null title leaves the caption showing just
            // the marker.
            titleSpan.Text = newvalue;
        }
    }
}
