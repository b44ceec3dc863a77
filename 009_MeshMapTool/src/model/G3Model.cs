using System.IO;
using g3;

namespace MeshMapTool.model
{
    /// <summary>
    /// OBJ(+MTL) から読み込んだメッシュ群と、テクスチャを探すフォルダ
    /// </summary>
    public class G3Model
    {
        public DMesh3Builder Builder { get; private set; } = new DMesh3Builder();
        public string BaseDirectory { get; private set; } = "";

        // OBJ 読込
        public bool Load(string filePath)
        {
            // A fresh builder is used so a failed read leaves the meshes and BaseDirectory from
            // the last successful load.
            var builder = new DMesh3Builder();
            var result = new OBJReader().Read(filePath, builder);
            if (!result)
            {
                return false;
            }
            Builder = builder;
            // Resolved to a full path first, so a relative file path still gives an absolute
            // folder.
            BaseDirectory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            return true;
        }
    }
}
