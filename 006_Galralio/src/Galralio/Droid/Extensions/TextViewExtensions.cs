/*
 * Applies a Xamarin.Forms Label's line break mode and line limit to an Android TextView, and
 * computes the on-screen regions of the label's formatted-text spans. SetMaxLines and
 * SetLineBreakMode cooperate: a non-default Label.MaxLines is not overwritten by the mode's line
 * count. RecalculateSpanPositions needs a laid-out TextView and a SpannableString whose spans
 * follow the Label's spans in order.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Text;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Galralio.Droid.Extensions;

public static class TextViewExtensions
{
    public static void SetLineBreakMode(this TextView textView, Label label)
    {
        var mode = label.LineBreakMode;
        var lines = int.MaxValue;
        var singleLine = false;

        switch (mode)
        {
            case LineBreakMode.NoWrap:
                lines = 1;
                textView.Ellipsize = null;
                break;
            case LineBreakMode.CharacterWrap:
                textView.Ellipsize = null;
                break;
            case LineBreakMode.WordWrap:
                textView.Ellipsize = null;
                break;
            case LineBreakMode.HeadTruncation:
                lines = 1;
                singleLine = true;
                textView.Ellipsize = TextUtils.TruncateAt.Start;
                break;
            case LineBreakMode.TailTruncation:
                lines = 1;
                textView.Ellipsize = TextUtils.TruncateAt.End;
                break;
            case LineBreakMode.MiddleTruncation:
                lines = 1;
                singleLine = true;
                textView.Ellipsize = TextUtils.TruncateAt.Middle;
                break;
        }

        // Single-line mode is turned on only for head and middle truncation and is turned off for
        // every other mode.
        textView.SetSingleLine(singleLine);
        textView.SetMaxLines(label, lines);
    }

    private static void SetMaxLines(this TextView textView, Label label, int lines)
    {
        // Skips when the Label sets its own MaxLines, so an explicit count is not replaced by the
        // mode's count.
        if (label.MaxLines != (int)Label.MaxLinesProperty.DefaultValue)
            return;

        textView.SetMaxLines(lines);
    }

    public static void SetMaxLines(this TextView textView, Label label)
    {
        var maxLines = label.MaxLines;
        // With the default MaxLines, the line break mode decides the count, through
        // SetLineBreakMode and then the private overload.
        if (maxLines == (int)Label.MaxLinesProperty.DefaultValue)
        {
            textView.SetLineBreakMode(label);
            return;
        }

        textView.SetMaxLines(maxLines);
    }

    /// <summary>
    /// Past in an element and the span will auto determine where the spans should be drawn
    /// </summary>
    public static void RecalculateSpanPositions(this TextView textView, Label element,
        SpannableString? spannableString, SizeRequest finalSize)
    {
        if (element?.FormattedText?.Spans?.Count is null or 0)
            return;

        var newWidth = finalSize.Request.Width;
        var newHeight = finalSize.Request.Height;
        if (newWidth <= 0 || newHeight <= 0)
            return;

        if (spannableString is null || spannableString.IsDisposed())
            return;

        var layout = textView.Layout;
        if (layout is null)
            return;

        var length = 0;
        var spanIndex = 0;

        var padding = element.Padding;
        var paddingHLeft = (int)textView.Context.ToPixels(padding.Left);
        var paddingVTop = (int)textView.Context.ToPixels(padding.Top);

        // Walks the text by span transitions and pairs each range with the next Label span in
        // order; i moves to the end of the range just found.
        for (var i = 0; i < spannableString.Length(); i = length)
        {
            // Passing the Java Object class makes the transition and span lookups match every span
            // type.
            var thisSpan = Java.Lang.Class.FromType(typeof(Java.Lang.Object));
            // When this span's text is empty, the loop continues with length unchanged, so i stays
            // put and the same range is tried with the following Label span.
            var span = element.FormattedText.Spans[spanIndex++];

            // Skip empty spans
            if (string.IsNullOrEmpty(span.Text))
                continue;

            length = spannableString.NextSpanTransition(i, spannableString.Length(), thisSpan);
            var subSpanString = spannableString.GetSpans(i, length, thisSpan);

            var firstSpanString = subSpanString[0];
            var lastSpanString = subSpanString[subSpanString.Length - 1];

            var startIndex = spannableString.GetSpanStart(firstSpanString);
            var endIndex = spannableString.GetSpanEnd(lastSpanString);

            var startLine = layout.GetLineForOffset(startIndex);
            var endLine = layout.GetLineForOffset(endIndex);

            // One rectangle per covered line. After the loop they are merged into one region,
            // inflated by 10 and stored as the span's Region.
            var rectangleList = new List<Rectangle>();

            // The first line starts at the range start, the last line ends at the range end, and
            // lines in between cover their visible text.
            for (var textLine = startLine; textLine <= endLine; textLine++)
            {
                var lineBounds = new Android.Graphics.Rect();
                layout.GetLineBounds(textLine, lineBounds);
                var height = lineBounds.Height();

                var lineStart = layout.GetLineStart(textLine);
                var lineEnd = layout.GetLineVisibleEnd(textLine);

                var beginningOffset = textLine == startLine ? startIndex : lineStart;
                var preHorizontalVal = (int)layout.GetPrimaryHorizontal(beginningOffset);

                var endOffset = textLine == endLine ? endIndex : lineEnd;
                var postHorizontalVal = (int)layout.GetSecondaryHorizontal(endOffset);

                var width = postHorizontalVal - preHorizontalVal;
                var renderXVal = preHorizontalVal;

                // In right-to-left text the start offset lies to the right. For example, pre 120
                // and post 40 give width 80 at x 40.
                if (preHorizontalVal > postHorizontalVal)
                {
                    width = preHorizontalVal - postHorizontalVal;
                    renderXVal = postHorizontalVal;
                }

                // Pieces one pixel wide or less are dropped, so empty line fragments add no area.
                if (width > 1)
                {
                    var boundingBox = new Rectangle(
                        x: renderXVal + paddingHLeft,
                        y: lineBounds.Top + paddingVTop,
                        width: width,
                        height: height);
                    rectangleList.Add(boundingBox);
                }
            }

            ((ISpatialElement)span).Region = Region.FromRectangles(rectangleList).Inflate(10);
        }
    }
}
