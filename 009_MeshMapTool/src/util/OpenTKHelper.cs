/*
 * Converts meshes loaded through the g3 library into StructureModel render data for OpenTK
 * drawing. CreateMeshModel builds one model per mesh, keyed by mesh index, using CreateMeshData
 * for geometry and GetTexturePath for the texture file; CreateSelectStructureModel refills a
 * caller's dictionary with only the triangles gathered from container grids. CheckError logs the
 * pending GL error, and ZoomExtents derives a view scale from control size and model bounds.
 */
using g3;
using MeshMapTool.model;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Media3D;

namespace MeshMapTool.util
{
    internal class OpenTKHelper
    {
        /// <summary>
        /// Mesh i is paired with MaterialAssignment[i] when that entry exists; meshes past the end
        /// of the assignment list get no texture path assigned here.
        /// </summary>
        public static Dictionary<int, StructureModel> CreateMeshModel(G3Model g3Model)
        {
            // Flips V, so a stored v of 0.25 becomes 0.75.
            const bool reverseUVsY = true;
            var mapModels = new Dictionary<int, StructureModel>();
            var meshes = g3Model.Builder.Meshes;
            for (var i = 0; i < meshes.Count; ++i)
            {
                var sModel = new StructureModel();
                CreateMeshData(meshes[i], reverseUVsY, ref sModel);
                if (0 <= i && i < g3Model.Builder.MaterialAssignment.Count)
                {
                    var materialIndex = g3Model.Builder.MaterialAssignment[i];
                    sModel.TexturePath = GetTexturePath(g3Model, materialIndex);
                }
                mapModels.Add(i, sModel);
            }
            return mapModels;
        }

        /// <summary>
        /// Appends to sModel's lists, so a model that already holds data is extended rather than
        /// replaced. Triangle corners are written as the mesh's vertex IDs, which line up with
        /// positions in Vertices only when those IDs run densely from zero in VertexIndices order.
        /// </summary>
        public static void CreateMeshData(IMesh mesh, bool reverseUVsY, ref StructureModel sModel)
        {
            // The attribute flags are read once for the whole mesh, so each enabled list gets
            // exactly one entry per vertex and stays parallel to Vertices: colors as three
            // int-cast channels, normals and UVs as one vector each.
            var colorEnable = mesh.HasVertexColors;
            var normalEnable = mesh.HasVertexNormals;
            var uvEnable = mesh.HasVertexUVs;
            foreach (var vId in mesh.VertexIndices())
            {
                var v = mesh.GetVertex(vId);
                sModel.Vertices.Add(new Vector3((float) v.x, (float) v.y, (float) v.z));

                if (colorEnable)
                {
                    var vertexColor = mesh.GetVertexColor(vId);
                    sModel.Colors.Add((int) vertexColor.x);
                    sModel.Colors.Add((int) vertexColor.y);
                    sModel.Colors.Add((int) vertexColor.z);
                }

                if (normalEnable)
                {
                    var normal = mesh.GetVertexNormal(vId);
                    sModel.Normals.Add(new Vector3(normal.x, normal.y, normal.z));
                }

                if (uvEnable)
                {
                    var uv = mesh.GetVertexUV(vId);
                    var u = uv.x;
                    var v2 = reverseUVsY ? 1.0f - uv.y : uv.y;
                    sModel.Texcoords.Add(new Vector2(u, v2));
                }
            }

            foreach (var tId in mesh.TriangleIndices())
            {
                var triangle = mesh.GetTriangle(tId);
                sModel.Indices.Add(triangle.a);
                sModel.Indices.Add(triangle.b);
                sModel.Indices.Add(triangle.c);
            }
            sModel.SetModelbounds();
        }

        /// <summary>
        /// Groups the grids' triangles by mesh index, then clears mapModels and adds one model per
        /// touched mesh. Each model gets only triangle indices and a bounding box; no vertex,
        /// color, normal or UV data is copied, so its indices still refer to vertex IDs of the
        /// source mesh. A triangle reported by two grids is added twice.
        /// </summary>
        public static void CreateSelectStructureModel(G3Model g3Model, List<ContainerGrid> containerGrids, ref Dictionary<int, StructureModel> mapModels)
        {
            var selectMeshIndex = new HashSet<int>();
            var mapTriangleIndex = new Dictionary<int, List<int>>();
            List<int> triangleList = null;
            foreach (var grid in containerGrids)
            {
                var triangles = grid.GetTriangles();
                foreach (var triangle in triangles)
                {
                    var meshIndex = triangle.MeshIndex;
                    selectMeshIndex.Add(meshIndex);
                    if (!mapTriangleIndex.ContainsKey(meshIndex))
                    {
                        triangleList = new List<int>();
                        mapTriangleIndex.Add(meshIndex, triangleList);
                    }
                    else
                    {
                        triangleList = mapTriangleIndex[meshIndex];
                    }
                    triangleList.Add(triangle.Index);
                }
            }

            mapModels.Clear();
            foreach (var meshIndex in selectMeshIndex)
            {
                var model = new StructureModel();
                // Starts empty so the first Union sets the box to that single point; later unions
                // grow it to cover every corner of every selected triangle.
                var modelBounds = Rect3D.Empty;
                var mesh = g3Model.Builder.Meshes[meshIndex];
                triangleList = mapTriangleIndex[meshIndex];
                // Sorting puts the triangles in source-mesh order, whichever grid reported each
                // one.
                triangleList.Sort();
                foreach (var triangleIndex in triangleList)
                {
                    var triangle = mesh.GetTriangle(triangleIndex);
                    model.Indices.Add(triangle.a);
                    model.Indices.Add(triangle.b);
                    model.Indices.Add(triangle.c);
                    {
                        var vertexInfo = mesh.GetVertexAll(triangle.a);
                        modelBounds.Union(new Point3D((float) vertexInfo.v.x, (float) vertexInfo.v.y, (float) vertexInfo.v.z));
                    }
                    {
                        var vertexInfo = mesh.GetVertexAll(triangle.b);
                        modelBounds.Union(new Point3D((float) vertexInfo.v.x, (float) vertexInfo.v.y, (float) vertexInfo.v.z));
                    }
                    {
                        var vertexInfo = mesh.GetVertexAll(triangle.c);
                        modelBounds.Union(new Point3D((float) vertexInfo.v.x, (float) vertexInfo.v.y, (float) vertexInfo.v.z));
                    }
                }
                model.SetModelbounds(modelBounds);
                mapModels.Add(meshIndex, model);
            }
        }

        /// <summary>
        /// Appends one vertex plus only the attributes whose flags are set, so the attribute lists
        /// stay parallel to Vertices only if every vertex carries the same flags.
        /// </summary>
        private static void CreateVertexData(NewVertexInfo vInfo, bool reverseUVsY, ref StructureModel sModel)
        {
            sModel.Vertices.Add(new Vector3((float) vInfo.v.x, (float) vInfo.v.y, (float) vInfo.v.z));

            if (vInfo.bHaveC)
            {
                sModel.Colors.Add((int) vInfo.c.x);
                sModel.Colors.Add((int) vInfo.c.y);
                sModel.Colors.Add((int) vInfo.c.z);
            }

            if (vInfo.bHaveN)
            {
                sModel.Normals.Add(new Vector3(vInfo.n.x, vInfo.n.y, vInfo.n.z));
            }

            if (vInfo.bHaveUV)
            {
                var u = vInfo.uv.x;
                var v = reverseUVsY ? 1.0f - vInfo.uv.y : vInfo.uv.y;
                sModel.Texcoords.Add(new Vector2(u, v));
            }
        }

        /// <summary>
        /// Returns an empty string unless the material index is in range, the material has a
        /// diffuse map name, and that name combined with BaseDirectory names an existing file; an
        /// empty result makes Vbo.loadTexture skip the image upload.
        /// </summary>
        public static string GetTexturePath(G3Model g3Model, int materialIndex)
        {
            string path = "";
            var builder = g3Model.Builder;
            var baseDir = g3Model.BaseDirectory;
            if (0 <= materialIndex && materialIndex < builder.Materials.Count)
            {
                var objMaterial = (OBJMaterial)builder.Materials[materialIndex];
                if (null != objMaterial && null != objMaterial.map_Kd)
                {
                    var texturePath = Path.Combine(baseDir, objMaterial.map_Kd);
                    if (File.Exists(texturePath))
                    {
                        path = texturePath;
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// Reads one pending GL error, logs it with the caller's message when it is not NoError,
        /// and returns it so callers can react to it.
        /// </summary>
        public static ErrorCode CheckError(string msg)
        {
            var error = GL.GetError();
            if (error != ErrorCode.NoError)
            {
                Console.WriteLine(msg + ", GL ErrorCode, " + error);
            }
            return error;
        }

        /// <summary>
        /// Fits the largest bounds dimension into the smaller control side: an 800 by 600 control
        /// and bounds of 2 by 4 by 1 give 600 / 4 = 150. Empty or zero-size bounds leave the scale
        /// at 1.
        /// </summary>
        public static float ZoomExtents(GLControl glControl, Rect3D bounds)
        {
            double width = glControl.Width;
            double height = glControl.Height;

            var boundsSize = new Vector3D(bounds.SizeX, bounds.SizeY, bounds.SizeZ);
            var dim = Math.Max(boundsSize.X, Math.Max(boundsSize.Y, boundsSize.Z));
            var scale = 1.0f;
            if (0 < dim)
            {
                scale = (float)(width < height ? width / dim : height / dim);
            }
            return scale;
        }
    }
}
