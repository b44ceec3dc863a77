using System.IO;
using System.Linq;
using g3;
using MeshMapTool.model;
using MeshMapTool.util;
using Xunit;

namespace Tests.MeshMapTool
{
    // WPF does not run under Mono: only the classes of 009 that load without WPF types are tested.
    public class MeshMapToolTests
    {
        [Fact]
        public void Labelling_JoinsTouchingCellsFacingTheSameAxis()
        {
            var container = new MeshContainer();
            container.CreateContainer(new Vector3f(0, 0, 0), new Vector3f(8, 8, 1), new Vector3f(1, 1, 1));
            var up = new Vector3f(0, 0, 1);
            // A row of three touching cells (one diagonal step) and a lone cell, all facing Z.
            container.AddTriangle(0, 0, up, new Vector3f(0.5f, 0.5f, 0.5f));
            container.AddTriangle(0, 1, up, new Vector3f(1.5f, 0.5f, 0.5f));
            container.AddTriangle(0, 2, up, new Vector3f(2.5f, 1.5f, 0.5f));
            container.AddTriangle(1, 0, up, new Vector3f(6.5f, 6.5f, 0.5f));
            container.AssortTriangleForAxis();
            container.Labeling();

            Assert.Equal(new[] { 1, 3 }, container.GetAllLabel(MeshContainer.Z).Values.OrderBy(n => n));
            var groups = container.GetTriangleIndexOfLabel(MeshContainer.Z).Values.OrderBy(g => g.Count).ToList();
            Assert.Equal(new[] { "1:0" }, groups[0].Select(t => t.MeshIndex + ":" + t.Index).OrderBy(s => s));
            Assert.Equal(new[] { "0:0", "0:1", "0:2" }, groups[1].Select(t => t.MeshIndex + ":" + t.Index).OrderBy(s => s));
            // Gathering a label does not change the cells themselves.
            Assert.Single(container.GetContainer(new[] { 0, 0, 0 }, new[] { 0, 0, 0 })[0].GetTriangles());
            Assert.Empty(container.GetAllLabel(MeshContainer.X));
        }

        [Fact]
        public void Labelling_JoinsCellsWhoseLabelsMergeThroughAChain()
        {
            var container = new MeshContainer();
            container.CreateContainer(new Vector3f(0, 0, 0), new Vector3f(8, 8, 1), new Vector3f(1, 1, 1));
            var up = new Vector3f(0, 0, 1);
            // One connected region, labelled 1, 2 and 3 along its first row: (3,1) merges 3 into 2,
            // and (2,2) later merges 2 into 1.
            var cells = new[] { new[] { 0, 0 }, new[] { 2, 0 }, new[] { 4, 0 }, new[] { 0, 1 }, new[] { 3, 1 }, new[] { 1, 2 }, new[] { 2, 2 } };
            for (int i = 0; i < cells.Length; i++)
            {
                container.AddTriangle(0, i, up, new Vector3f(cells[i][0] + 0.5f, cells[i][1] + 0.5f, 0.5f));
            }
            container.AssortTriangleForAxis();
            container.Labeling();

            Assert.Equal(new[] { 7 }, container.GetAllLabel(MeshContainer.Z).Values);
        }

        [Fact]
        public void OpenObj_SplitsMeshesPerMaterialAndFindsTheTexture()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(Path.Combine(dir, "tex.png"), "");
                File.WriteAllText(Path.Combine(dir, "m.mtl"), "newmtl plain\nKd 1 1 1\nnewmtl textured\nmap_Kd tex.png\n");
                File.WriteAllText(Path.Combine(dir, "m.obj"), string.Join("\n",
                    "mtllib m.mtl", "v 0 0 0", "v 1 0 0", "v 1 1 0", "v 0 1 0", "v 0 0 1",
                    "vt 0 0", "vt 1 0", "vt 1 1", "vt 0 1", "vn 0 0 1",
                    "usemtl textured", "f 1/1/1 2/2/1 3/3/1 4/4/1",
                    "usemtl plain", "f 1/1/1 2/2/1 5/4/1", "usemtl textured", "f -5/1/1 -3/3/1 -1/4/1"));

                var model = new G3Model();
                Assert.True(model.Load(Path.Combine(dir, "m.obj")));

                var builder = model.Builder;
                Assert.Equal(2, builder.Meshes.Count);
                // The quad is split in two and shares its corners with the later face of the same material.
                Assert.Equal(3, builder.Meshes[0].TriangleCount);
                Assert.Equal(5, builder.Meshes[0].VertexCount);
                // Negative indices count back from the last one read: -1 is "v 0 0 1" with "vt 0 1".
                var last = builder.Meshes[0].GetTriangle(2).c;
                Assert.Equal(1.0, builder.Meshes[0].GetVertex(last).z);
                Assert.Equal(1.0f, builder.Meshes[0].GetVertexUV(last).y);
                Assert.Equal(Path.Combine(dir, "tex.png"), OpenTKHelper.GetTexturePath(model, builder.MaterialAssignment[0]));
                Assert.Equal("", OpenTKHelper.GetTexturePath(model, builder.MaterialAssignment[1]));
                Assert.False(new G3Model().Load(Path.Combine(dir, "none.obj")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
