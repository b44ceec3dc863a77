// Stand-in for geometry3Sharp's IMesh, DMesh3 and NewVertexInfo: a triangle mesh with optional
// per-vertex normals, colours and UVs; only what 009 uses.
using System.Collections.Generic;

namespace g3
{
    public struct NewVertexInfo
    {
        public Vector3d v;
        public Vector3f n;
        public Vector3f c;
        public Vector2f uv;
        public bool bHaveN;
        public bool bHaveC;
        public bool bHaveUV;
    }

    public interface IMesh
    {
        bool HasVertexColors { get; }
        bool HasVertexNormals { get; }
        bool HasVertexUVs { get; }
        Vector3d GetVertex(int i);
        Vector3f GetVertexNormal(int i);
        Vector3f GetVertexColor(int i);
        Vector2f GetVertexUV(int i);
        Index3i GetTriangle(int i);
        IEnumerable<int> VertexIndices();
        IEnumerable<int> TriangleIndices();
    }

    public class DMesh3 : IMesh
    {
        private readonly List<Vector3d> vertices = new List<Vector3d>();
        private readonly List<Vector3f> normals = new List<Vector3f>();
        private readonly List<Vector3f> colors = new List<Vector3f>();
        private readonly List<Vector2f> uvs = new List<Vector2f>();
        private readonly List<Index3i> triangles = new List<Index3i>();

        public DMesh3(bool bWantNormals = true, bool bWantColors = false, bool bWantUVs = false)
        {
            HasVertexNormals = bWantNormals;
            HasVertexColors = bWantColors;
            HasVertexUVs = bWantUVs;
        }

        public int VertexCount { get { return vertices.Count; } }
        public int TriangleCount { get { return triangles.Count; } }
        public bool HasVertexColors { get; private set; }
        public bool HasVertexNormals { get; private set; }
        public bool HasVertexUVs { get; private set; }

        // Attributes the mesh does not keep are dropped.
        public int AppendVertex(NewVertexInfo info)
        {
            vertices.Add(info.v);
            if (HasVertexNormals) normals.Add(info.bHaveN ? info.n : new Vector3f(0, 1, 0));
            if (HasVertexColors) colors.Add(info.bHaveC ? info.c : new Vector3f(1, 1, 1));
            if (HasVertexUVs) uvs.Add(info.bHaveUV ? info.uv : new Vector2f(0, 0));
            return vertices.Count - 1;
        }

        public int AppendTriangle(int a, int b, int c)
        {
            triangles.Add(new Index3i(a, b, c));
            return triangles.Count - 1;
        }

        public Vector3d GetVertex(int i) { return vertices[i]; }
        public Vector3f GetVertexNormal(int i) { return HasVertexNormals ? normals[i] : new Vector3f(0, 1, 0); }
        public Vector3f GetVertexColor(int i) { return HasVertexColors ? colors[i] : new Vector3f(1, 1, 1); }
        public Vector2f GetVertexUV(int i) { return HasVertexUVs ? uvs[i] : new Vector2f(0, 0); }

        public NewVertexInfo GetVertexAll(int i)
        {
            var info = new NewVertexInfo { v = vertices[i], bHaveN = HasVertexNormals, bHaveC = HasVertexColors, bHaveUV = HasVertexUVs };
            if (HasVertexNormals) info.n = normals[i];
            if (HasVertexColors) info.c = colors[i];
            if (HasVertexUVs) info.uv = uvs[i];
            return info;
        }

        public Index3i GetTriangle(int i) { return triangles[i]; }

        // Unit normal of the triangle by the right-hand rule over a, b, c.
        public Vector3d GetTriNormal(int i)
        {
            var t = triangles[i];
            var v0 = vertices[t.a];
            return (vertices[t.b] - v0).Cross(vertices[t.c] - v0).Normalized;
        }

        public Vector3d GetTriCentroid(int i)
        {
            var t = triangles[i];
            return (vertices[t.a] + vertices[t.b] + vertices[t.c]) * (1.0 / 3.0);
        }

        public IEnumerable<int> VertexIndices()
        {
            for (int i = 0; i < vertices.Count; i++) yield return i;
        }

        public IEnumerable<int> TriangleIndices()
        {
            for (int i = 0; i < triangles.Count; i++) yield return i;
        }
    }
}
