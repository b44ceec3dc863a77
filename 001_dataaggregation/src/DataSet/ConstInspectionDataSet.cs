/*
 * Static lookup tables that tie the numeric IDs in inspection rows to display names, read by the
 * aggregation items. Section IDs map through dicSection2Parts to a parts type ID, which is a key
 * of dicParts2Name, so a caller can gather every section that belongs to one parts type.
 */
using System.Collections.Generic;

namespace dataaggregation.DataSet
{
    /// <summary>
    /// Level keys 1 to 4 are the graded levels and -1 marks an unset level; CalculationBlockRank
    /// indexes dicLevelDispPos2Name with exactly these keys, so dropping one would throw
    /// KeyNotFoundException. Parts type 2 owns sections 2, 3 and 4, while types 1 and 3 own one
    /// section each.
    /// </summary>
    public class ConstInspectionDataSet
    {
        /// <summary>
        /// 部材種別：部分名称
        /// </summary>
        public static Dictionary<int, string> dicParts2Name = new Dictionary<int, string>
        {
            {1,"床版部" },
            {2,"梁部" },
            {3,"杭頭部" }
        };

        /// <summary>
        /// 部位：部材種別と部分名称
        /// </summary>
        public static Dictionary<int, KeyValuePair<int, string>> dicSection2Parts = new Dictionary<int, KeyValuePair<int, string>>
        {
            {1,new KeyValuePair<int,string>(1,"床版")},
            {2,new KeyValuePair<int,string>(2,"下面部")},
            {3,new KeyValuePair<int,string>(2,"左側側面")},
            {4,new KeyValuePair<int,string>(2,"右側側面")},
            {5,new KeyValuePair<int,string>(3,"杭頭部")}
        };

        /// <summary>
        /// 評価区分：表示位置と評価区分の対応
        /// </summary>
        public static Dictionary<int, string> dicLevelDispPos2Name = new Dictionary<int, string>
        {
            {-1,"未設定" },
            {1,"a" },
            {2,"b" },
            {3,"c" },
            {4,"d" }
        };

        /// <summary>
        /// 変状メニュー 集計表示位置
        /// </summary>
        public static Dictionary<int, string> dicDeformationTypeDispPos2Name = new Dictionary<int, string>
        {
            {1,"ひび割れ" },
            {2,"剥離" },
            {3,"鉄筋露出" },
            {4,"遊離石灰" },
            {5,"漏水" },
            {6,"うき" },
            {7,"その他" }
        };

        /// <summary>
        /// ひび割れメニュー 集計表示位置
        /// </summary>
        public static Dictionary<int, string> dicCrackWidthDispPos2Name = new Dictionary<int, string>()
        {
            {1,"3mm未満"},
            {2,"3mm以上"}
        };
    }
}
