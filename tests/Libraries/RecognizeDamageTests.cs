/*
 * Draws white shapes on black 640×480 pictures and checks what RecognizeDamage finds in them.
 * GetDamageInfo should report one box per mark, in bottom-origin coordinates and within a pixel
 * tolerance. GetOutermostBound should box all the marks at once. ComposeDamage decides whether a
 * mark lying inside another is merged with it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using recognizeDamageLibrary;
using Xunit;

namespace Tests.Libraries
{
    public class RecognizeDamageTests
    {
        private const int W = 640, H = 480;

        // White marks drawn on a black picture, as 004 hands section pictures in.
        private static Bitmap Picture(Action<Graphics> draw)
        {
            var bmp = new Bitmap(W, H, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                draw(g);
            }
            return bmp;
        }

        // Y measured from the bottom edge, as GetDamageInfo/GetOutermostBound give it by default.
        private static Rectangle FromBottom(Rectangle r)
        {
            // Flips only the Y axis. The first mark (100, 80, 120, 90) has Bottom 170, so it
            // becomes (100, 310, 120, 90), since 480 − 170 = 310.
            return new Rectangle(r.X, H - r.Bottom, r.Width, r.Height);
        }

        private static bool Near(Rectangle expected, Rectangle actual, int tolerance)
        {
            // All four edges must lie within the tolerance, so a box that is shifted or resized
            // past it on any side fails.
            return Math.Abs(expected.Left - actual.Left) <= tolerance && Math.Abs(expected.Right - actual.Right) <= tolerance
                && Math.Abs(expected.Top - actual.Top) <= tolerance && Math.Abs(expected.Bottom - actual.Bottom) <= tolerance;
        }

        [Fact]
        public void GetDamageInfo_FindsTheDrawnMarks_AndGetOutermostBoundBoxesThem()
        {
            var marks = new[] { new Rectangle(100, 80, 120, 90), new Rectangle(350, 250, 150, 100) };
            using (var bmp = Picture(g => { g.FillRectangle(Brushes.White, marks[0]); g.FillEllipse(Brushes.White, marks[1]); }))
            {
                using (var recognizer = new RecognizeDamage())
                {
                    var found = recognizer.GetDamageInfo(bmp).Select(d => d.Bounds).ToList();

                    Assert.False(recognizer.GetErrorFlag(), recognizer.GetMessage());
                    Assert.Equal(2, found.Count);
                    foreach (var mark in marks)
                    {
                        // Each drawn mark needs some found box near it, so the order of
                        // GetDamageInfo's results does not matter.
                        Assert.Contains(found, box => Near(FromBottom(mark), box, 8));
                    }
                    // The same instance on a picture with no marks finds none.
                    using (var blank = Picture(g => { }))
                    {
                        Assert.Empty(recognizer.GetDamageInfo(blank));
                    }
                }
                using (var recognizer = new RecognizeDamage())
                {
                    Rectangle bound = recognizer.GetOutermostBound(bmp);

                    // The union of the two marks runs from (100, 80) to (500, 350), so after the
                    // flip the expected bound is (100, 130, 400, 270), checked to within 3 pixels.
                    Assert.True(Near(FromBottom(Rectangle.Union(marks[0], marks[1])), bound, 3), bound.ToString());
                }
            }
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 2)]
        public void GetDamageInfo_ComposeDamage_MergesAMarkInsideAnother(bool compose, int expected)
        {
            var outer = new Rectangle(100, 100, 300, 250);
            // The outer mark is only an outline, and the filled rectangle from (180, 160) to (280,
            // 240) lies wholly inside it. Merging therefore leaves one box and not merging leaves
            // two.
            using (var bmp = Picture(g => { g.DrawRectangle(Pens.White, outer); g.FillRectangle(Brushes.White, 180, 160, 100, 80); }))
            using (var recognizer = new RecognizeDamage { ComposeDamage = compose })
            {
                var found = recognizer.GetDamageInfo(bmp).Select(d => d.Bounds).ToList();

                Assert.Equal(expected, found.Count);
                // In both cases one of the found boxes must match the outline's rectangle.
                Assert.Contains(found, box => Near(FromBottom(outer), box, 8));
            }
        }
    }
}
