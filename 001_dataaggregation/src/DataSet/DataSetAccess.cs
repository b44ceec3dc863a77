namespace dataaggregation.DataSet
{
    /// <summary>
    /// 点検データセットの参照用定義
    /// </summary>
    public class DataSetAccess
    {
        /// <summary>
        /// 部材種別（PartsTypeDataTable.Id、FacilityInspection の AddPartsTypes と同じ値）
        /// </summary>
        public enum EPartsType
        {
            Slab_Parts = 1,     // 床版
            Beam_Parts = 2,     // 梁部
            Column_Parts = 3,   // 杭頭部
        }
    }
}
