/*
 * Provides a zoomable, scrollable drawing surface whose scroll area is BlockSize times viewScale,
 * set through AutoScrollMinSize. viewCenter records the scroll-area point meant for the middle of
 * the client area. Both public scale changes go through the private AdjustScale, which resizes the
 * scroll area and then asks a callback for the new center, so the callback sees the new size.
 * CheckAutoScrollPosition notices scrolling done by the user by comparing against
 * lastAutoScrollPosition. Wheel events go to MouseZoom subscribers first, and they can stop the
 * default scrolling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FacilityInspection
{
    /// <summary>
    /// 拡大縮小・スクロールできる描画領域。ViewScale 倍した BlockSize をスクロール領域とし、
    /// ViewCenter はクライアント領域の中心に表示するスクロール領域上の点。
    /// </summary>
    public class ScalableControl : UserControl
    {
        private float viewScale = 1.0f;
        private Point viewCenter;
        /// <summary>
        /// The last scroll position this control set or noticed, used to tell user scrolls apart
        /// from its own.
        /// </summary>
        private Point lastAutoScrollPosition;

        public event EventHandler<EventArgs> ViewScaleChanged;
        public event EventHandler ViewCenterChanged;
        /// <summary>
        /// マウスホイールで発生する（引数は HandledMouseEventArgs）。Handled にするとスクロールしない。
        /// </summary>
        public event EventHandler<MouseEventArgs> MouseZoom;

        public ScalableControl()
        {
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// 表示倍率（1.0 = 100%）
        /// </summary>
        public float ViewScale
        {
            get { return this.viewScale; }
            set { this.SetViewScale(value); }
        }

        /// <summary>
        /// クライアント領域の中心に表示するスクロール領域上の点
        /// </summary>
        public Point ViewCenter
        {
            get { return this.viewCenter; }
            set { this.SetViewCenter(value.X, value.Y); }
        }

        /// <summary>
        /// 表示対象の大きさ（倍率 1.0 のとき）
        /// </summary>
        public Size BlockSize { get; protected set; }

        /// <summary>
        /// 表示の中心を保ったまま倍率を変える
        /// </summary>
        public void SetViewScale(float scale)
        {
            var oldSize = this.AutoScrollMinSize;
            var center = this.viewCenter;
            // The old size and center are captured before AdjustScale changes AutoScrollMinSize.
            // For example, a width going from 1000 to 2000 moves center.X from 300 to 600. The
            // long cast keeps the product from overflowing, and a zero old size centers on the
            // middle instead.
            this.AdjustScale(scale, () =>
            {
                var newSize = this.AutoScrollMinSize;
                return new Point(
                    oldSize.Width > 0 ? (int)((long)center.X * newSize.Width / oldSize.Width) : newSize.Width / 2,
                    oldSize.Height > 0 ? (int)((long)center.Y * newSize.Height / oldSize.Height) : newSize.Height / 2);
            });
        }

        /// <summary>
        /// マウス位置の点を動かさずに倍率を変える
        /// </summary>
        public void AdjustScale(Point mouse, float newScale)
        {
            var oldSize = this.AutoScrollMinSize;
            // スクロール領域上のマウス位置
            var px = mouse.X - this.AutoScrollPosition.X;
            var py = mouse.Y - this.AutoScrollPosition.Y;
            this.AdjustScale(newScale, () =>
            {
                var newSize = this.AutoScrollMinSize;
                var nx = oldSize.Width > 0 ? (int)((long)px * newSize.Width / oldSize.Width) : newSize.Width / 2;
                var ny = oldSize.Height > 0 ? (int)((long)py * newSize.Height / oldSize.Height) : newSize.Height / 2;
                // After doubling, px 500 becomes 1000 and the center is 1000 - 100 + half the
                // width. SetViewCenter then scrolls to 900, which keeps point 1000 under the mouse
                // at x 100.
                return new Point(nx - mouse.X + this.ClientSize.Width / 2, ny - mouse.Y + this.ClientSize.Height / 2);
            });
        }

        private void AdjustScale(float scale, Func<Point> newCenter)
        {
            // A non-positive or unchanged scale does nothing and raises no events.
            if (scale <= 0 || scale == this.viewScale)
            {
                return;
            }
            this.viewScale = scale;
            // This must run before newCenter(), because the callbacks read the updated
            // AutoScrollMinSize.
            this.SetAutoScrollMinSize();
            var center = newCenter();
            this.SetViewCenter(center.X, center.Y);
            this.ViewScaleChanged?.Invoke(this, EventArgs.Empty);
            this.Invalidate();
        }

        /// <summary>
        /// 指定した点がクライアント領域の中心に来るようにスクロールする
        /// </summary>
        public void SetViewCenter(int x, int y)
        {
            var changed = this.viewCenter.X != x || this.viewCenter.Y != y;
            this.viewCenter = new Point(x, y);
            // The scroll position is clamped at 0 while viewCenter keeps the requested point, so
            // near the top-left edge the two can disagree.
            this.AutoScrollPosition = new Point(Math.Max(0, x - this.ClientSize.Width / 2), Math.Max(0, y - this.ClientSize.Height / 2));
            // Recording the position here stops CheckAutoScrollPosition from treating this scroll
            // as a user action.
            this.lastAutoScrollPosition = this.AutoScrollPosition;
            if (changed)
            {
                this.ViewCenterChanged?.Invoke(this, EventArgs.Empty);
                this.Invalidate();
            }
        }

        /// <summary>
        /// スクロール領域の大きさを表示対象の大きさと倍率から決める
        /// </summary>
        public void SetAutoScrollMinSize()
        {
            // The result is truncated, so width 101 at scale 1.5 gives 151.
            this.AutoScrollMinSize = new Size((int)(this.BlockSize.Width * this.viewScale), (int)(this.BlockSize.Height * this.viewScale));
        }

        /// <summary>
        /// 利用者がスクロールしていれば ViewCenter を更新して ViewCenterChanged を発生させる（Paint から呼ぶ）
        /// </summary>
        public void CheckAutoScrollPosition()
        {
            var position = this.AutoScrollPosition;
            if (position != this.lastAutoScrollPosition)
            {
                this.lastAutoScrollPosition = position;
                // The position is negated back to a positive offset, then half the client size is
                // added to get the center.
                this.viewCenter = new Point(-position.X + this.ClientSize.Width / 2, -position.Y + this.ClientSize.Height / 2);
                this.ViewCenterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (this.MouseZoom != null)
            {
                // An incoming HandledMouseEventArgs is reused; otherwise the event is wrapped so
                // subscribers can set Handled.
                var handled = e as HandledMouseEventArgs ?? new HandledMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
                this.MouseZoom(this, handled);
                if (handled.Handled)
                {
                    return;
                }
            }
            // Reached when nobody is subscribed or nobody handled the event, and the base control
            // scrolls as usual.
            base.OnMouseWheel(e);
        }
    }
}
