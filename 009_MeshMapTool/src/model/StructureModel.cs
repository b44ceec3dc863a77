using System.Windows.Media.Media3D;

namespace MeshMapTool.model
{
    /// <summary>
    /// 1メッシュ分の形状とテクスチャ、その範囲
    /// </summary>
    public class StructureModel : Shape
    {
        // "" はテクスチャなし
        public string TexturePath { get; set; } = "";

        public Rect3D ModelBounds { get; private set; } = Rect3D.Empty;

        // 頂点から範囲を求める
        public void SetModelbounds()
        {
            // Starting from Empty means a mesh with no vertices keeps empty bounds rather than a
            // box at the origin.
            var bounds = Rect3D.Empty;
            foreach (var v in Vertices)
            {
                bounds.Union(new Point3D(v.X, v.Y, v.Z));
            }
            ModelBounds = bounds;
        }

        /// <summary>
        /// Takes the bounds as given; they are not checked against Vertices.
        /// </summary>
        public void SetModelbounds(Rect3D bounds)
        {
            ModelBounds = bounds;
        }
    }
}
