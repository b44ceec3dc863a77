using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace MeshMapTool.model
{
    /// <summary>
    /// 選択部材(断面)のキャプチャ情報: 正面の向き、上方向、範囲、メッシュ毎の選択三角形
    /// </summary>
    public class SelectModelInfo
    {
        public Vector3D FaceNormal { get; set; }
        public Vector3D FaceUp { get; set; }
        /// <summary>
        /// Empty until a selection is captured.
        /// </summary>
        public Rect3D SelectBounds3D { get; set; } = Rect3D.Empty;
        /// <summary>
        /// Keyed by mesh index.
        /// </summary>
        public Dictionary<int, StructureModel> MapSelectStructureModels { get; set; } = new Dictionary<int, StructureModel>();
    }
}
