/*
 * Supplies a fixed set of zoom scales for a window scale combo box, each paired with a percentage
 * label. The float array is projected once into ScaleInfo items, which are wrapped in a
 * BindingList that ScaleSource exposes.
 */
using System.ComponentModel;
using System.Linq;

namespace FacilityInspection
{
    /// <summary>
    /// Name is the scale times 100. Scales of 0.25 or more get no decimals, so 1/3 becomes "33%",
    /// while smaller scales keep one decimal, so 0.125 becomes "12.5%" and 0.05 becomes "5.0%".
    /// </summary>
    public class ScaleInfo
    {
        /// <summary>
        /// ウィンドウ縮尺コンボボックスの表示内容と縮尺値のリストを返します。
        /// </summary>
        public static BindingList<ScaleInfo> ScaleSource
        {
            // Every call returns the same static list, so a change made through one caller is seen
            // by all of them.
            get { return defaultScaleSource; }
        }

        // 標準の縮尺リスト（コンボボックスにそのまま渡してはならない；定義の順序を保持してしますので）
        private static float[] defaultScales = new[]
            {
                32.0f, 28.0f, 24.0f, 20.0f, 16.0f, 14.0f, 12.0f, 10.0f, 8.0f, 6.0f, 4.0f, 3.5f, 3.0f,
                2.75f, 2.5f, 2.25f, 2.0f, 1.75f, 1.5f, 1.25f, 1.0f, 0.75f, 0.5f,
                1.0f/3.0f, 0.25f, 1.0f/6.0f, 0.125f, 0.1f, 1.0f/12.0f, 0.0625f, 0.05f
            };

        // 標準の縮尺情報
        private static ScaleInfo[] defaultScaleInfo =
            defaultScales
            .Select(scale => new ScaleInfo
            {
                Name = string.Format(0.25f <= scale ? "{0:0}%" : "{0:0.0}%", scale * 100),
                Scale = scale
            })
            .ToArray();

        // コンボボックス表示内容と縮尺リストのソース
        private static BindingList<ScaleInfo> defaultScaleSource = new BindingList<ScaleInfo>(defaultScaleInfo);
        /// <summary>
        /// The default items never set Id, so each of them has Id 0.
        /// </summary>
        public int Id
        {
            get;
            set;
        }
        /// <summary>
        /// 表示内容
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 縮尺
        /// </summary>
        public float Scale
        {
            get;
            set;
        }


        public ScaleInfo() { }
    }
}
