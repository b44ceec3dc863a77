using System.Collections.Generic;
using OpenTK;

namespace MeshMapTool.model
{
    /// <summary>
    /// GL へ渡す頂点データ (Vbo が各リストを配列にしてバッファへ転送する)
    /// </summary>
    public class Shape
    {
        /// <summary>
        /// Lists start empty, never null, so an unfilled list still gives an empty array.
        /// </summary>
        public List<int> Indices { get; set; } = new List<int>();
        public List<Vector3> Vertices { get; set; } = new List<Vector3>();
        public List<int> Colors { get; set; } = new List<int>();
        public List<Vector3> Normals { get; set; } = new List<Vector3>();
        public List<Vector2> Texcoords { get; set; } = new List<Vector2>();
    }
}
