/*
 * Holds a two-value point whose x and y fields serialize as data-contract members.
 */
using System.Runtime.Serialization;

namespace FacilityInspection
{
    /// <summary>
    /// 世界測地系算出プラグインの応答 {"x":…,"y":…}（経度・緯度、または局所座標X・Y[m]）
    /// </summary>
    [DataContract]
    public class PointD
    {
        [DataMember]
        public double x;
        [DataMember]
        public double y;
    }
}
