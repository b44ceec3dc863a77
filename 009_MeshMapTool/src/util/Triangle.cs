namespace MeshMapTool.util {
    using g3;

    // Triangle of a builder mesh: mesh position in Meshes, triangle id in that mesh, its normal.
    internal class Triangle {
        public int MeshIndex { get; set; }
        public int Index { get; set; }
        public Vector3f Normal { get; set; }

        public Triangle(int meshIndex, int index, Vector3f normal) {
            this.MeshIndex = meshIndex;
            this.Index = index;
            this.Normal = normal;
        }
    };
}
