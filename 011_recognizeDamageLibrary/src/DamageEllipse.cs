/*
 * Holds one detected damage region as an axis-aligned rectangle and an angle, together with its
 * width, height and integer center. The detection pipeline creates one for each accepted label,
 * and the merge step creates new ones from unions.
 */
using System.Drawing;

namespace recognizeDamageLibrary
{
    /// <summary>
    /// 変状範囲収集パラメータを保持するクラス
    /// 
    /// 変状範囲を収集した後の矩形と回転角を保持する
    /// </summary>
    public class DamageEllipse
    {
        public int SizeX { get; set; } //矩形X幅
        public int SizeY { get; set; } //矩形Y幅
        public int CenterPositionX { get; set; } //矩形領域のX座標
        public int CenterPositionY { get; set; } //矩形領域のY座標
        public int Angle { get; set; } //矩形角度
        public System.Drawing.Rectangle Bounds { get; set; }
        /// <summary>
        /// 回転を扱わない矩形
        /// </summary>
        public DamageEllipse() : this(System.Drawing.Rectangle.Empty, 0)
        {
        }
        /// <summary>
        /// 回転を扱う矩形
        /// </summary>
        /// <param name="bounds"></param>
        /// <param name="angle"></param>
        public DamageEllipse(System.Drawing.Rectangle bounds, int angle)
        {
            this.SizeX = bounds.Width;
            this.SizeY = bounds.Height;
            // The center uses integer division, so odd sizes round down: Left 10 and Width 5 give
            // CenterPositionX 12.
            this.CenterPositionX = bounds.Left + bounds.Width / 2;
            this.CenterPositionY = bounds.Top + bounds.Height / 2;
            this.Angle = angle;
            this.Bounds = bounds;
        }
    }
}
