/*
 * Scans the top level of a folder for .jpg files and reads their EXIF GPS tags. Files with both
 * latitude and longitude are collected as OriginalPhotoItem entries, with the shooting direction
 * added if it is present. The list is never cleared, so repeated scans append to it, and a scan
 * reports success only if it added at least one photo. Each item can later be given world
 * coordinates, which are scaled by 1000, and then display coordinates measured from a base point
 * and multiplied by a rate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace FacilityInspection
{
    /// <summary>
    /// 撮影位置情報付きの元写真を扱う
    /// </summary>
    public class OriginalPhotoUtils
    {
        private string m_szPath;
        private List<OriginalPhotoItem> m_arOriginalPhotoList;

        public string ImageFolderPath
        {
            get
            {
                return m_szPath;
            }
        }

        public List<OriginalPhotoItem> OriginalPhotoItemsList
        {
            get
            {
                return m_arOriginalPhotoList;
            }
        }

        public OriginalPhotoUtils()
        {
            m_szPath = string.Empty;
            m_arOriginalPhotoList = new List<OriginalPhotoItem>();
        }

        /// <summary>
        /// フォルダ内のjpgから緯度経度を持つ写真の一覧を作成
        /// </summary>
        public bool CreateOriginalPhotoList(string szPath)
        {
            bool result = false;
            // The count before the scan is kept so the result reflects only photos added by this
            // call.
            int count = m_arOriginalPhotoList.Count;
            // The path is stored even when the folder does not exist, in which case the method
            // returns false.
            m_szPath = szPath;
            if (Directory.Exists(m_szPath))
            {
                foreach (string fileName in Directory.GetFiles(m_szPath, "*.jpg", SearchOption.TopDirectoryOnly))
                {
                    Bitmap bitmap;
                    try
                    {
                        // The Bitmap constructor throws ArgumentException for a file it cannot
                        // load as an image.
                        bitmap = new Bitmap(fileName);
                    }
                    catch (ArgumentException)
                    {
                        // A file that is not a readable image is skipped.
                        continue;
                    }
                    using (bitmap)
                    {
                        // Latitude is checked first, longitude next, and direction is optional, so
                        // a photo without a direction is still added.
                        float? latitude = GetLatitude(bitmap);
                        if (latitude.HasValue)
                        {
                            float? longitude = GetLongitude(bitmap);
                            if (longitude.HasValue)
                            {
                                float? direction = GetImgDirection(bitmap);
                                m_arOriginalPhotoList.Add(new OriginalPhotoItem(fileName, latitude.Value, longitude.Value, direction));
                                bitmap.Dispose();
                                GC.Collect();
                            }
                        }
                    }
                }
                result = m_arOriginalPhotoList.Count > count;
            }
            return result;
        }

        /// <summary>
        /// 緯度を取得
        /// </summary>
        public static float? GetLatitude(Image targetImg)
        {
            try
            {
                // EXIF GPS tags: 1 is latitude N/S, 2 is latitude as three rationals. A missing
                // tag makes GetPropertyItem throw (ArgumentException; under Mono a plain Exception), which becomes null.
                PropertyItem propItemRef = targetImg.GetPropertyItem(1);
                PropertyItem propItem = targetImg.GetPropertyItem(2);
                return ExifGpsToFloat(propItemRef, propItem);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 経度を取得
        /// </summary>
        public static float? GetLongitude(Image targetImg)
        {
            try
            {
                // EXIF GPS tag 3 is the E/W reference and tag 4 is the longitude as three
                // rationals.
                PropertyItem propItemRef = targetImg.GetPropertyItem(3);
                PropertyItem propItem = targetImg.GetPropertyItem(4);
                return ExifGpsToFloat(propItemRef, propItem);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 度分秒の値を10進数に変換
        /// </summary>
        private static float ExifGpsToFloat(PropertyItem propItemRef, PropertyItem propItem)
        {
            // The value holds three unsigned rationals of 8 bytes each, numerator before
            // denominator, for degrees, minutes and seconds. For example, 35/1, 30/1 and 1800/100
            // give 35 + 30/60 + 18/3600 = 35.505.
            uint degreesNumerator = BitConverter.ToUInt32(propItem.Value, 0);
            uint degreesDenominator = BitConverter.ToUInt32(propItem.Value, 4);
            float degrees = (float)degreesNumerator / (float)degreesDenominator;

            uint minutesNumerator = BitConverter.ToUInt32(propItem.Value, 8);
            uint minutesDenominator = BitConverter.ToUInt32(propItem.Value, 12);
            float minutes = (float)minutesNumerator / (float)minutesDenominator;

            uint secondsNumerator = BitConverter.ToUInt32(propItem.Value, 16);
            uint secondsDenominator = BitConverter.ToUInt32(propItem.Value, 20);
            float seconds = (float)secondsNumerator / (float)secondsDenominator;

            float coordinate = degrees + minutes / 60f + seconds / 3600f;
            // Only the first byte of the reference tag is read, and "S" or "W" makes the result
            // negative.
            string coordinateRef = Encoding.ASCII.GetString(new byte[] { propItemRef.Value[0] });
            if (coordinateRef == "S" || coordinateRef == "W")
            {
                coordinate = 0f - coordinate;
            }
            return coordinate;
        }

        /// <summary>
        /// 撮影方向を取得
        /// </summary>
        public static float? GetImgDirection(Image targetImg)
        {
            try
            {
                // Tag 17 is the image direction as a single rational; for example, 9050/100 gives
                // 90.5.
                PropertyItem propItem = targetImg.GetPropertyItem(17);
                uint numerator = BitConverter.ToUInt32(propItem.Value, 0);
                uint denominator = BitConverter.ToUInt32(propItem.Value, 4);
                return (float)numerator / (float)denominator;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 移動方向を取得
        /// </summary>
        public static float? GetTrack(Image targetImg)
        {
            try
            {
                // Tag 15 is the direction of movement, read the same way as the image direction.
                PropertyItem propItem = targetImg.GetPropertyItem(15);
                uint numerator = BitConverter.ToUInt32(propItem.Value, 0);
                uint denominator = BitConverter.ToUInt32(propItem.Value, 4);
                return (float)numerator / (float)denominator;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public class OriginalPhotoItem
    {
        public string fileName;
        public double lat;
        public double lon;
        public double? direction;
        public double worldCoord_x;
        public double worldCoord_y;
        public float dispCoord_x;
        public float dispCoord_y;

        public PointF dispCoordPointF
        {
            get
            {
                return new PointF(dispCoord_x, dispCoord_y);
            }
        }

        /// <summary>
        /// Unlike SetWorldCoord, this constructor stores the world coordinates as given, without
        /// multiplying them by 1000.
        /// </summary>
        public OriginalPhotoItem(string szFileName, double lat, double lon, double direction, double worldCoord_x, double worldCoord_y)
        {
            fileName = szFileName;
            this.lat = lat;
            this.lon = lon;
            this.direction = direction;
            this.worldCoord_x = worldCoord_x;
            this.worldCoord_y = worldCoord_y;
        }

        public OriginalPhotoItem(string szFileName, double lat, double lon, double? direction)
        {
            fileName = szFileName;
            this.lat = lat;
            this.lon = lon;
            this.direction = direction;
        }

        public void SetWorldCoord(double _worldCoord_x, double _worldCoord_y)
        {
            // Input is multiplied by 1000, so 1.5 is stored as 1500.
            worldCoord_x = _worldCoord_x * 1000d;
            worldCoord_y = _worldCoord_y * 1000d;
        }

        public PointF MakeDispCoord(double base_x, double base_y, double rate_x, double rate_y)
        {
            // Subtracts the base point and applies the rate; for example, world 1500, base 1000
            // and rate 0.2 give 100. The result is kept in the fields and also returned.
            dispCoord_x = (float)((worldCoord_x - base_x) * rate_x);
            dispCoord_y = (float)((worldCoord_y - base_y) * rate_y);
            return dispCoordPointF;
        }
    }
}
