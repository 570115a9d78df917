/*
 * Scroll view that adds SwipeLeft and SwipeRight events, which callers raise through OnSwipeLeft
 * and OnSwipeRight with null event arguments.
 */
using System;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public class GestureScrollView : ScrollView
    {
        public event EventHandler SwipeLeft;
        public event EventHandler SwipeRight;

        public void OnSwipeLeft()
        {
            SwipeLeft?.Invoke(this, null);
        }

        public void OnSwipeRight()
        {
            SwipeRight?.Invoke(this, null);
        }
    }
}
