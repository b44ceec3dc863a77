/*
 * Holds the edge slab size setting, given either as explicit lengths or as a ratio, and turns it
 * into four integer lengths.
 */
using System.Collections.Generic;

namespace drawDevelopment
{
    public class EdgeSlabSettings
    {
        /// <summary>
        /// 縁ぐり床版の大きさパラメータの数
        /// </summary>
        public const int SlabLengthCount = 4;
        /*
         * NOTE : プロパティの順番が、lパラメータの順番になります。
         */
        public enum EdgeDirection
        {
            /// <summary>
            /// 上側
            /// </summary>
            Upper,
            /// <summary>
            /// 下面
            /// </summary>
            Lower,
            /// <summary>
            /// 左側
            /// </summary>
            Left,
            /// <summary>
            /// 右側
            /// </summary>
            Right
        };

        /// <summary>
        /// うすめくり設定値。※nullは有り得るが、配列等の場合もあるので注意
        /// </summary>
        public List<double> SlabLengthes { get; set; }
        /// <summary>
        /// うすめくり設定値。※nullは有り得る
        /// </summary>
        public double? SlabLengthRatio { get; set; }

        /// <summary>
        /// True when either the length list or the ratio is set; with neither set,
        /// getEdgeSlabShortSideLengthInBlock fails on the null ratio.
        /// </summary>
        public bool HasSettingValue {
            get {
                return !(SlabLengthes == null && SlabLengthRatio == null);
            }
        }

        public EdgeSlabSettings()
        {
        }
        /// <summary>
        /// スラブ短辺方向の長さの配列を返す。四方向分のスラブ短辺の長さを返すのでintが4つ必要になる。四辺縁ぐり床版だからね
        /// </summary>
        /// <param name="pileIntervalMin"></param>
        /// <param name="blockBeamWidth"></param>
        /// <returns></returns>
        public List<int> getEdgeSlabShortSideLengthInBlock(double pileIntervalMin, int blockBeamWidth)
        {
            var results = new List<int>();
            //画像を拡大・縮小しないので、一度ここで整数に変換してから、設定値リストに値を作る
            if (SlabLengthes != null){
                // Explicit lengths take precedence over the ratio; the list needs at least
                // SlabLengthCount entries, and each value is truncated toward zero, so 12.9
                // becomes 12.
                for (var i = 0; i < SlabLengthCount; i++)
                {
                    results.Add((int)SlabLengthes[i]);
                }
            }
            else
            {
                // All four entries get the same length, (pileIntervalMin - blockBeamWidth) times
                // the ratio; with 1000, 200 and 0.25 this gives 200.
                var edgeSlabLen = 
                    (pileIntervalMin - blockBeamWidth) * SlabLengthRatio;
                // A null ratio leaves edgeSlabLen null, and this cast then throws
                // InvalidOperationException.
                var len = (int)edgeSlabLen;
                for (var i = 0; i < SlabLengthCount; i++)
                {
                    results.Add(len);
                }
            }
            return results;
        }

    }
}
