/*
 * Beam centres its element number label horizontally in its drawing area, with the text's top at
 * the vertical centre minus the text height divided by 1.2.
 */
using System.Drawing;

namespace drawDevelopment
{
    public class Beam : Element
    {
        // 部材連番の表示位置を全体図のブロックの中央に変更
        protected override Point getElementNumDrawingPosit(Graphics g, SizeF stringSize)
        {
            RectangleF drawArea = this.getDrawAreaRect();
            return new Point((int)(drawArea.X + drawArea.Width / 2 - stringSize.Width / 2), (int)(drawArea.Y + drawArea.Height / 2 - stringSize.Height / 1.2));
        }
    }
}
