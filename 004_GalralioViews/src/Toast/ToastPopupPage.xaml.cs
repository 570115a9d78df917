/*
 * Shows a message as a popup toast and passes the page to a callback when it is tapped or swiped
 * down. The container's margins are recomputed at construction and on each safe-area change.
 */
using System;
using Galralio.Views.Popup.Pages;
using Xamarin.Forms;

namespace Galralio.Views.Toast;

public partial class ToastPopupPage : PopupPage
{
    private const double DefaultMargin = 16;

    private readonly bool _useSafeArea;
    private readonly Action<ToastPopupPage> _handler;

    public ToastPopupPage(string message, bool useSafeArea, Action<ToastPopupPage> handler, Color? backgroundColor = null, bool isClose = false)
    {
        // Must be set before UpdatePadding below, which reads it.
        _useSafeArea = useSafeArea;
        InitializeComponent();

        // A null handler becomes a no-op, so tap and swipe can call it without checks.
        _handler = handler ?? DefaultAction;
        MessageLabel.Text = message;
        UpdatePadding();

        // Without a value, the container keeps the background from its markup.
        if (backgroundColor.HasValue)
            MainContainer.BackgroundColor = backgroundColor.Value;
        IsClose = isClose;
    }

    public bool IsClose { get; private set; }

    protected override void OnSafeAreaChanged()
    {
        base.OnSafeAreaChanged();
        UpdatePadding();
    }

    private void DefaultAction(ToastPopupPage _)
    {
    }

    private void UpdatePadding()
    {
        // With the safe area, a top inset of 44 gives a top margin of 60; the bottom always gets
        // half the margin, 8, plus any bottom inset.
        MainContainer.Margin = _useSafeArea
            ? new Thickness(
                SafeArea.Left + DefaultMargin,
                SafeArea.Top + DefaultMargin,
                SafeArea.Right + DefaultMargin,
                SafeArea.Bottom + DefaultMargin / 2)
            : new Thickness(DefaultMargin, DefaultMargin, DefaultMargin,
                DefaultMargin / 2);
    }

    private void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
    {
        _handler(this);
    }

    private void OnSwiped(object sender, SwipedEventArgs e)
    {
        // Swipes in other directions are ignored.
        if (e.Direction == SwipeDirection.Down)
            _handler(this);
    }
}
