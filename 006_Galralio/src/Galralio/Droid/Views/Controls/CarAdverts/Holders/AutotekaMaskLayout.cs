/*
 * Draws a card with a circular hole cut out of everything it paints, centred on MaskPosition. The
 * small advert holder sets this point from the title's position while its icon is visible, and
 * clears it to null otherwise. Setting the point causes a redraw only when it really changes. Draw
 * applies the clip before the card paints itself.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using AndroidX.CardView.Widget;
using Galralio.Droid.Extensions;
using Android.Runtime;

namespace Galralio.Droid.Views.Controls.CarAdverts.Holders
{
    [Register("Galralio.Droid.Views.Controls.CarAdverts.Holders.AutotekaMaskLayout")]
    public class AutotekaMaskLayout : CardView
    {
        private PointF _maskPosition;

        public AutotekaMaskLayout(Context context) : base(context) { }
        public AutotekaMaskLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AutotekaMaskLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AutotekaMaskLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public PointF MaskPosition
        {
            get => _maskPosition;
            set
            {
                // A null assigned over null is ignored, and so is a point with the same X and Y as
                // the current one. Callers can therefore assign a new PointF on every frame
                // without triggering another Invalidate.
                if (value == null && _maskPosition == null)
                {
                    return;
                }

                if (value != null)
                {
                    if (_maskPosition?.Equals(value.X, value.Y) == true)
                    {
                        return;
                    }
                }

                _maskPosition = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The clip is applied before base.Draw, so the card's background and children all skip the
        /// circle. Example: if 8f.DpToPxF() gives 16 and the point is (300, 40), the oval rect is
        /// (284, 24, 316, 56).
        /// </summary>
        public override void Draw(Canvas canvas)
        {
            if (MaskPosition != null)
            {
                var radius = 8f.DpToPxF();
                var path = new Path();
                path.AddOval(new RectF(MaskPosition.X - radius, MaskPosition.Y - radius,
                    MaskPosition.X + radius, MaskPosition.Y + radius), Path.Direction.Cw);

                // API 26 and above use ClipOutPath. Older levels get the same difference clip
                // through ClipPath with Region.Op.Difference.
                if ((int)Build.VERSION.SdkInt >= 26)
                {
                    canvas.ClipOutPath(path);
                }
                else
                {
                    canvas.ClipPath(path, Region.Op.Difference);
                }
            }

            base.Draw(canvas);
        }
    }
}
