// Stand-in for geometry3Sharp's DMesh3Builder and its materials (GenericMaterial, OBJMaterial):
// the meshes read from a file, the materials, and each mesh's material index.
using System.Collections.Generic;

namespace g3
{
    public class GenericMaterial
    {
        public string name;
    }

    public class OBJMaterial : GenericMaterial
    {
        // Diffuse texture file, as written in the MTL file (relative to the OBJ's folder).
        public string map_Kd;
    }

    public class DMesh3Builder
    {
        public List<DMesh3> Meshes = new List<DMesh3>();
        public List<GenericMaterial> Materials = new List<GenericMaterial>();
        // Material index of each mesh, by position in Meshes (-1: none).
        public List<int> MaterialAssignment = new List<int>();

        public int AppendNewMesh(DMesh3 mesh, int materialIndex)
        {
            Meshes.Add(mesh);
            MaterialAssignment.Add(materialIndex);
            return Meshes.Count - 1;
        }

        public int BuildMaterial(GenericMaterial material)
        {
            Materials.Add(material);
            return Materials.Count - 1;
        }
    }
}
