// Stand-in for geometry3Sharp's OBJ reader: reads an OBJ file and the MTL files it names into a
// DMesh3Builder, one mesh per material used (in order of first use), each with its material index.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace g3
{
    public class OBJReader
    {
        private readonly List<Vector3d> positions = new List<Vector3d>();
        private readonly List<Vector3f> colors = new List<Vector3f>();
        private readonly List<Vector2f> uvs = new List<Vector2f>();
        private readonly List<Vector3f> normals = new List<Vector3f>();
        private bool haveColors;

        // Faces of one material: each corner is (position, uv, normal), -1 where absent.
        private class Group
        {
            public string Material;
            public List<int[][]> Faces = new List<int[][]>();
        }

        /// <summary>
        /// false when the file does not exist; an MTL file that is missing gives meshes without
        /// materials.
        /// </summary>
        public bool Read(string objPath, DMesh3Builder builder)
        {
            if (!File.Exists(objPath))
            {
                return false;
            }
            var baseDir = Path.GetDirectoryName(Path.GetFullPath(objPath));
            var materials = new List<OBJMaterial>();
            var groups = new List<Group>();
            Group current = null;

            foreach (var rawLine in File.ReadAllLines(objPath))
            {
                var line = rawLine.Trim();
                if (line.Length == 0 || line[0] == '#')
                {
                    continue;
                }
                var tokens = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                switch (tokens[0])
                {
                    case "v":
                        positions.Add(new Vector3d(ParseD(tokens[1]), ParseD(tokens[2]), ParseD(tokens[3])));
                        if (tokens.Length >= 7)
                        {
                            haveColors = true;
                            colors.Add(new Vector3f(ParseF(tokens[4]), ParseF(tokens[5]), ParseF(tokens[6])));
                        }
                        else
                        {
                            colors.Add(new Vector3f(1, 1, 1));
                        }
                        break;
                    case "vt":
                        uvs.Add(new Vector2f(ParseF(tokens[1]), tokens.Length > 2 ? ParseF(tokens[2]) : 0));
                        break;
                    case "vn":
                        normals.Add(new Vector3f(ParseF(tokens[1]), ParseF(tokens[2]), ParseF(tokens[3])));
                        break;
                    case "mtllib":
                        var mtlPath = Path.Combine(baseDir, RestOfLine(line, tokens[0]));
                        if (File.Exists(mtlPath))
                        {
                            ReadMTL(mtlPath, materials);
                        }
                        break;
                    case "usemtl":
                        var name = RestOfLine(line, tokens[0]);
                        current = groups.Find(g => g.Material == name);
                        if (current == null)
                        {
                            current = new Group { Material = name };
                            groups.Add(current);
                        }
                        break;
                    case "f":
                        if (current == null)
                        {
                            current = new Group { Material = null };
                            groups.Add(current);
                        }
                        var corners = new int[tokens.Length - 1][];
                        for (int i = 1; i < tokens.Length; i++)
                        {
                            corners[i - 1] = ParseCorner(tokens[i]);
                        }
                        current.Faces.Add(corners);
                        break;
                }
            }

            var materialIndex = new Dictionary<string, int>();
            foreach (var m in materials)
            {
                materialIndex[m.name] = builder.BuildMaterial(m);
            }
            foreach (var g in groups)
            {
                if (g.Faces.Count == 0)
                {
                    continue;
                }
                var index = (g.Material != null && materialIndex.ContainsKey(g.Material)) ? materialIndex[g.Material] : -1;
                builder.AppendNewMesh(BuildMesh(g), index);
            }
            return true;
        }

        // Corners sharing position, uv and normal share one vertex; polygons are split as a fan.
        private DMesh3 BuildMesh(Group group)
        {
            var mesh = new DMesh3(normals.Count > 0, haveColors, uvs.Count > 0);
            var vertexOf = new Dictionary<string, int>();
            foreach (var face in group.Faces)
            {
                var ids = new int[face.Length];
                for (int i = 0; i < face.Length; i++)
                {
                    var key = face[i][0] + "/" + face[i][1] + "/" + face[i][2];
                    int vid;
                    if (!vertexOf.TryGetValue(key, out vid))
                    {
                        var info = new NewVertexInfo { v = positions[face[i][0]] };
                        info.c = colors[face[i][0]];
                        info.bHaveC = haveColors;
                        if (face[i][1] >= 0)
                        {
                            info.uv = uvs[face[i][1]];
                            info.bHaveUV = true;
                        }
                        if (face[i][2] >= 0)
                        {
                            info.n = normals[face[i][2]];
                            info.bHaveN = true;
                        }
                        vid = mesh.AppendVertex(info);
                        vertexOf.Add(key, vid);
                    }
                    ids[i] = vid;
                }
                for (int i = 1; i + 1 < ids.Length; i++)
                {
                    mesh.AppendTriangle(ids[0], ids[i], ids[i + 1]);
                }
            }
            return mesh;
        }

        // "p", "p/t", "p//n" or "p/t/n", 1-based, negative counting back from the last one read.
        private int[] ParseCorner(string token)
        {
            var parts = token.Split('/');
            return new[]
            {
                ToIndex(parts[0], positions.Count),
                parts.Length > 1 ? ToIndex(parts[1], uvs.Count) : -1,
                parts.Length > 2 ? ToIndex(parts[2], normals.Count) : -1,
            };
        }

        private static int ToIndex(string s, int count)
        {
            if (s.Length == 0)
            {
                return -1;
            }
            var i = int.Parse(s, CultureInfo.InvariantCulture);
            return i < 0 ? count + i : i - 1;
        }

        private static void ReadMTL(string mtlPath, List<OBJMaterial> materials)
        {
            OBJMaterial current = null;
            foreach (var rawLine in File.ReadAllLines(mtlPath))
            {
                var line = rawLine.Trim();
                if (line.Length == 0 || line[0] == '#')
                {
                    continue;
                }
                var keyword = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)[0];
                if (keyword == "newmtl")
                {
                    current = new OBJMaterial { name = RestOfLine(line, keyword) };
                    materials.Add(current);
                }
                else if (keyword == "map_Kd" && current != null)
                {
                    current.map_Kd = RestOfLine(line, keyword);
                }
            }
        }

        private static string RestOfLine(string line, string keyword)
        {
            return line.Substring(keyword.Length).Trim();
        }

        private static double ParseD(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        private static float ParseF(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }
    }
}
