/*
 * Lays out a floating-title text field made of a title label, the entry and a trailing view. The
 * title is either expanded over the entry area like a placeholder or collapsed into a strip above
 * it. The layout listens to the owning HEntryField's PropertyChanged to restyle the title and to
 * decide expansion from focus and text. Expansion is a progress value from 1 (expanded) to 0
 * (collapsed). It drives the title's font size, the entry's opacity and the title's layout height,
 * and it is either animated or set at once. An invisible copy of the title, kept at the collapsed
 * font size, fixes the height of the title strip.
 */
using System;
using System.ComponentModel;
using Galralio.Core.Common.Helpers;
using Galralio.Views.Controls.UiKit.Layouts.Base;
using Xamarin.Forms;

namespace Galralio.Views.Controls.UiKit.Inputs.Fields.Layouts
{
    public class HEntryFieldLayout : ProtectedLayoutBase
    {
        private const string TitleExpandingAnimationName = "title_expanding";

        private readonly HEntryField _entryField;
        /// <summary>
        /// Transparent copy of the title at the collapsed size, measured and laid out to give a
        /// stable strip height while _title's font size changes.
        /// </summary>
        private readonly Label _hiddenTitle;
        private readonly Label _title;

        /// <summary>
        /// 1 means fully expanded and 0 fully collapsed; it starts expanded to match
        /// _isTitleExpanded.
        /// </summary>
        private double _titleExpandingProgress = 1;
        private bool _isTitleExpanded = true;

        public HEntryFieldLayout(HEntryField entryField, HEntry entry, View trailing)
        {
            _entryField = entryField;
            Entry = entry;
            Trailing = trailing;

            entryField.PropertyChanged += OnEntryFieldPropertyChanged;

            _title = new Label
            {
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = entryField.HorizontalTitleTextAlignment,
            };

            _hiddenTitle = new Label
            {
                Opacity = 0,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
            };

            // Styling runs before the snap below. With a title, the field starts expanded and the
            // entry at opacity 0, whatever text it already holds.
            UpdateTitle();
            UpdateTitleExpanding(false);

            // The hidden title is added first so it sits beneath the visible one.
            InternalChildren.Add(_hiddenTitle);
            InternalChildren.Add(_title);
            InternalChildren.Add(entry);
            InternalChildren.Add(trailing);
        }

        public View Entry { get; }

        public View Trailing { get; }

        public bool IsTitleExpanded
        {
            get => _isTitleExpanded;
            private set
            {
                // The animation starts only when SetProperty reports that the value changed.
                if (PropertyHelper.SetProperty(ref _isTitleExpanded, value))
                {
                    UpdateTitleExpanding(animate: true);
                }
            }
        }

        /// <summary>
        /// Setting this does not recolor the title; call UpdateTextColor afterwards.
        /// </summary>
        public bool IsErrorState { get; set; }

        public void UpdateTextColor()
            => SetTitleTextColor(IsErrorState);

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // Width is entry plus trailing. Height is the entry minus KeyboardOffset plus the
            // title strip, or the trailing height if that is larger: entry 40, offset 4, title 16
            // and trailing 30 give 52.
            var trailingRequest = Size.Zero;
            var titleRequest = Size.Zero;

            if (Trailing.IsVisible)
            {
                trailingRequest = Trailing
                    .Measure(widthConstraint, heightConstraint, MeasureFlags.IncludeMargins)
                    .Request;
            }

            if (!string.IsNullOrEmpty(_entryField.Title))
            {
                titleRequest = _hiddenTitle
                    .Measure(
                        widthConstraint - trailingRequest.Width,
                        heightConstraint,
                        MeasureFlags.IncludeMargins)
                    .Request;
            }

            var entryRequest = Entry
                .Measure(
                    widthConstraint - trailingRequest.Width,
                    heightConstraint,
                    MeasureFlags.IncludeMargins)
                .Request;

            return new SizeRequest(new Size(
                entryRequest.Width + trailingRequest.Width,
                Math.Max(
                    entryRequest.Height - _entryField.KeyboardOffset + titleRequest.Height,
                    trailingRequest.Height)));
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            var trailingRequest = Size.Zero;
            var titleRequest = Size.Zero;

            if (Trailing.IsVisible)
            {
                trailingRequest = Trailing
                    .Measure(width, height, MeasureFlags.IncludeMargins)
                    .Request;
            }

            if (!string.IsNullOrEmpty(_entryField.Title))
            {
                titleRequest = _hiddenTitle
                    .Measure(width, height, MeasureFlags.IncludeMargins)
                    .Request;
            }

            // Height left under the title strip; the entry gets this plus KeyboardOffset, which
            // matches the subtraction in OnMeasure.
            var mainHeight = height - titleRequest.Height;

            if (!string.IsNullOrEmpty(_entryField.Title))
            {
                LayoutChild(
                    _hiddenTitle,
                    new Rectangle(x, y, width - trailingRequest.Width, titleRequest.Height));

                // The title spans the strip plus progress times the rest, so at 1 it covers the
                // whole entry area and at 0 only the strip.
                LayoutChild(
                    _title,
                    new Rectangle(x, y, width, titleRequest.Height + mainHeight * _titleExpandingProgress));
            }

            var entryRequest = Entry
                .Measure(
                    width - trailingRequest.Width,
                    height,
                    MeasureFlags.IncludeMargins)
                .Request;

            Rectangle entryRect;

            // A centered entry is moved left when it would run under the trailing view: width 200,
            // trailing 40 and entry 150 give entryX 25 and translation -15, so the entry ends at
            // 160, which is width minus trailing.
            if (_entryField.HorizontalTextAlignment == TextAlignment.Center)
            {
                var entryWidth = Math.Min(entryRequest.Width, width - trailingRequest.Width);
                var entryX = width / 2 - entryWidth / 2;

                var translation = Math.Min(0, entryX - trailingRequest.Width);
                entryRect = new Rectangle(entryX + translation, y + titleRequest.Height, entryWidth, mainHeight + _entryField.KeyboardOffset);
            }
            else if (_entryField.HorizontalTextAlignment == TextAlignment.End)
            {
                // End alignment puts the entry against the trailing view, clamped to x 0 and to
                // the free width: width 200, trailing 40 and entry 100 give x 60.
                entryRect = new Rectangle(
                    Math.Max(0, width - trailingRequest.Width - entryRequest.Width),
                    y + titleRequest.Height,
                    Math.Min(width - trailingRequest.Width, entryRequest.Width),
                    mainHeight + _entryField.KeyboardOffset);
            }
            else
            {
                entryRect = new Rectangle(x, y + titleRequest.Height, width - trailingRequest.Width, mainHeight + _entryField.KeyboardOffset);
            }

            LayoutChild(Entry, entryRect);

            if (Trailing.IsVisible)
            {
                // The region is bottom-aligned: EntryCenter limits the trailing view to the area
                // below the title strip, otherwise it spans the full height.
                var trailingHeight = _entryField.TrailingVerticalPosition == HEntryFieldTrailingVerticalPosition.EntryCenter
                    ? mainHeight
                    : height;

                var trailingY = height - trailingHeight;

                LayoutChildIntoBoundingRegion(
                    Trailing,
                    new Rectangle(x + width - trailingRequest.Width, trailingY, trailingRequest.Width, trailingHeight));
            }
        }

        private void OnEntryFieldPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A new title snaps to the current expansion state without animating.
                case nameof(HEntryField.Title):
                    UpdateTitle();
                    UpdateTitleExpanding(animate: false);
                    break;
                case nameof(HEntryField.Text):
                    OnTextChanged();
                    break;
                case nameof(HEntryField.IsFocused):
                    OnFocusChanged();
                    break;
                case nameof(HEntryField.HorizontalTitleTextAlignment):
                    UpdateTitle();
                    break;
                case nameof(HEntryField.FontSize):
                case nameof(HEntryField.TitleCollapsedFontSize):
                case nameof(HEntryField.TitleExpandedFontSize):
                case nameof(HEntryField.TitleFontFamily):
                case nameof(HEntryField.TitleFontAttributes):
                case nameof(HEntryField.TitleTextColor):
                case nameof(HEntryField.TitleCollapsedTextColor):
                case nameof(HEntryField.ErrorTextColor):
                    UpdateTitle();
                    break;
            }
        }

        private void UpdateTitle()
        {
            _hiddenTitle.IsVisible = _title.IsVisible = !string.IsNullOrEmpty(_entryField.Title);
            _hiddenTitle.FontSize = _entryField.TitleCollapsedFontSize;
            // Font size is interpolated by the current progress: collapsed 12, expanded 16 and
            // progress 0.5 give 14.
            _title.FontSize = _entryField.TitleCollapsedFontSize + (_entryField.TitleExpandedFontSize - _entryField.TitleCollapsedFontSize) * _titleExpandingProgress;
            _hiddenTitle.Text = _title.Text = _entryField.Title;
            _hiddenTitle.FontFamily = _entryField.TitleFontFamily;
            // The font family switches only here and when an expansion finishes, not during the
            // animation.
            _title.FontFamily = IsTitleExpanded ? _entryField.TitleFontFamily : _entryField.TitleCollapsedFontFamily;
            _hiddenTitle.FontAttributes = _title.FontAttributes = _entryField.TitleFontAttributes;
            SetTitleTextColor(IsErrorState);
            _hiddenTitle.HorizontalTextAlignment = _title.HorizontalTextAlignment = _entryField.HorizontalTitleTextAlignment;
        }

        private void UpdateTitleExpanding(bool animate)
        {
            // Without a title nothing stands in for the entry, so the entry is kept fully visible.
            if (string.IsNullOrEmpty(_entryField.Title))
            {
                Entry.Opacity = 1;
                return;
            }

            var expandingProgress = IsTitleExpanded ? 1d : 0d;
            if (!animate)
            {
                SetExpandingProgress(expandingProgress);
                TitleExpandingFinished(0, true);
                return;
            }

            // Starting from the current progress lets a reversal partway through continue from
            // where the title is, over 250 ms.
            this.Animate(
                TitleExpandingAnimationName,
                SetExpandingProgress,
                start: _titleExpandingProgress,
                end: expandingProgress,
                length: 250,
                easing: Easing.CubicOut,
                finished: TitleExpandingFinished);
        }

        private void SetExpandingProgress(double progress)
        {
            _titleExpandingProgress = progress;
            // The entry fades in as the title collapses and is hidden while the title sits over
            // it.
            Entry.Opacity = 1 - progress;
            _title.FontSize = _entryField.TitleCollapsedFontSize + (_entryField.TitleExpandedFontSize - _entryField.TitleCollapsedFontSize) * progress;
        }

        private void TitleExpandingFinished(double _, bool __)
        {
            SetTitleTextColor(IsErrorState);
            _title.FontFamily = IsTitleExpanded ? _entryField.TitleFontFamily : _entryField.TitleCollapsedFontFamily;
        }

        private void SetTitleTextColor(bool hasError)
        {
            // The error color applies only to the collapsed title; expanded uses TitleTextColor,
            // and collapsed otherwise uses TitleCollapsedTextColor.
            _title.TextColor = hasError && !IsTitleExpanded
                ? _entryField.ErrorTextColor
                : IsTitleExpanded
                    ? _entryField.TitleTextColor
                    : _entryField.TitleCollapsedTextColor;
        }

        private void OnTextChanged()
        {
            // While the field is focused the title stays collapsed, so text edits change nothing.
            if (_entryField.IsFocused)
            {
                return;
            }

            var isTitleExpanded = string.IsNullOrEmpty(_entryField.Text);
            if (IsTitleExpanded == isTitleExpanded)
            {
                return;
            }

            // Writes the field directly to skip the animated setter, then snaps to the new state.
            _isTitleExpanded = isTitleExpanded;
            UpdateTitleExpanding(animate: false);
        }

        private void OnFocusChanged()
        {
            // Gaining focus collapses the title; losing it expands the title only if the text is
            // empty, otherwise the title stays collapsed.
            if (_entryField.IsFocused || string.IsNullOrEmpty(_entryField.Text))
            {
                IsTitleExpanded = !_entryField.IsFocused;
            }
        }
    }
}
