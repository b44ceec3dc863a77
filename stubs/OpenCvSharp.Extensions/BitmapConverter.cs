// Stand-in for OpenCvSharp.Extensions.BitmapConverter (package OpenCvSharp4.Extensions, not served):
// copies the pixels of a System.Drawing bitmap into an 8-bit Mat and back.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        /// <summary>
        /// Bitmap to Mat: 8bpp indexed gives CV_8UC1, 24bpp CV_8UC3 (BGR), 32bpp CV_8UC4 (BGRA);
        /// any other format is drawn into a 24bpp bitmap first.
        /// </summary>
        public static Mat ToMat(Bitmap src)
        {
            if (src == null) throw new ArgumentNullException(nameof(src));
            switch (src.PixelFormat)
            {
                case PixelFormat.Format8bppIndexed:
                    return Copy(src, MatType.CV_8UC1, 1);
                case PixelFormat.Format24bppRgb:
                    return Copy(src, MatType.CV_8UC3, 3);
                case PixelFormat.Format32bppArgb:
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppRgb:
                    return Copy(src, MatType.CV_8UC4, 4);
                default:
                    using (var rgb = new Bitmap(src.Width, src.Height, PixelFormat.Format24bppRgb))
                    {
                        using (var g = Graphics.FromImage(rgb))
                        {
                            g.DrawImage(src, 0, 0, src.Width, src.Height);
                        }
                        return Copy(rgb, MatType.CV_8UC3, 3);
                    }
            }
        }

        private static Mat Copy(Bitmap src, MatType type, int channels)
        {
            var mat = new Mat(src.Height, src.Width, type);
            var data = src.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.ReadOnly, src.PixelFormat);
            try
            {
                CopyRows(data.Scan0, data.Stride, mat.Data, (int)mat.Step(), src.Width * channels, src.Height);
            }
            finally
            {
                src.UnlockBits(data);
            }
            return mat;
        }

        /// <summary>
        /// Mat to Bitmap: CV_8UC1 gives an 8bpp bitmap with a grey palette, CV_8UC3 24bpp,
        /// CV_8UC4 32bpp ARGB.
        /// </summary>
        public static Bitmap ToBitmap(Mat src)
        {
            if (src == null) throw new ArgumentNullException(nameof(src));
            if (src.Depth() != MatType.CV_8U) throw new ArgumentException("only 8-bit images can be converted", nameof(src));
            int channels = src.Channels();
            PixelFormat format;
            switch (channels)
            {
                case 1: format = PixelFormat.Format8bppIndexed; break;
                case 3: format = PixelFormat.Format24bppRgb; break;
                case 4: format = PixelFormat.Format32bppArgb; break;
                default: throw new ArgumentException("unsupported number of channels", nameof(src));
            }
            var bitmap = new Bitmap(src.Width, src.Height, format);
            if (channels == 1)
            {
                ColorPalette palette = bitmap.Palette;
                for (int i = 0; i < 256; i++)
                {
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                bitmap.Palette = palette;
            }
            var data = bitmap.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.WriteOnly, format);
            try
            {
                CopyRows(src.Data, (int)src.Step(), data.Scan0, data.Stride, src.Width * channels, src.Height);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }

        private static void CopyRows(IntPtr from, int fromStride, IntPtr to, int toStride, int rowBytes, int rows)
        {
            var row = new byte[rowBytes];
            for (int y = 0; y < rows; y++)
            {
                Marshal.Copy(from + y * fromStride, row, 0, rowBytes);
                Marshal.Copy(row, 0, to + y * toStride, rowBytes);
            }
        }
    }
}
