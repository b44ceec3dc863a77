namespace MeshMapTool.util {
    using System;
    using System.Collections.Generic;
    using g3;

    // One cell of MeshContainer: the triangles whose centroid lies in it, sorted by the axis
    // their normal faces, and one region label per axis.
    internal class ContainerGrid {

        List<Triangle> triangles = new List<Triangle>();
        List<Triangle>[] axisTriangles = new List<Triangle>[] { new List<Triangle>(), new List<Triangle>(), new List<Triangle>() };
        int[] labels = new int[3] { 0, 0, 0 };

        public void AddTriangle(int meshIndex, int ti, Vector3f vNormal) {
            this.triangles.Add(new Triangle(meshIndex, ti, vNormal));
        }

        // A triangle faces an axis when the absolute normal component on it reaches threshold.
        // An axis keeps its triangles only when they are at least validRate of the cell's triangles.
        public void AssortTriangleForAxis(double threshold = 0.7, double validRate = 0.2) {
            for (int axis = 0; axis < MeshContainer.XYZ; axis++) {
                this.axisTriangles[axis].Clear();
            }
            foreach (var triangle in this.triangles) {
                for (int axis = 0; axis < MeshContainer.XYZ; axis++) {
                    if (Math.Abs(triangle.Normal[axis]) >= threshold) {
                        this.axisTriangles[axis].Add(triangle);
                    }
                }
            }
            for (int axis = 0; axis < MeshContainer.XYZ; axis++) {
                if (this.triangles.Count == 0 || (double)this.axisTriangles[axis].Count / this.triangles.Count < validRate) {
                    this.axisTriangles[axis].Clear();
                }
            }
        }

        public int GetTriangleNum() {
            return this.triangles.Count;
        }

        public int GetAxisTriangleNum(int axis) {
            return this.axisTriangles[axis].Count;
        }

        // 0 means unlabelled.
        public int GetLabel(int axis) {
            return this.labels[axis];
        }

        public void SetLabel(int axis, int label) {
            this.labels[axis] = label;
        }

        // A copy: callers append other cells' triangles to the returned list.
        public List<Triangle> GetTriangles() {
            return new List<Triangle>(this.triangles);
        }
    };
}
