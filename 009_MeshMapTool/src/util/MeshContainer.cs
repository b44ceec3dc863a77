/*
 * Buckets mesh triangles into a sparse 3D grid and groups occupied cells into connected regions,
 * separately for each axis. CreateContainer must run first to fix the bounds, spacing and cell
 * counts that GetIndex, AddTriangle and every scanning loop rely on; until then num is -1 and
 * those loops run zero times. AddTriangle files each triangle by its centroid into a cell created
 * on demand, and AssortTriangleForAxis passes the container's threshold and validrate to every
 * cell. Labeling then gives connected cells a shared label per axis, which GetAllLabel and
 * GetTriangleIndexOfLabel read back as counts and triangle lists.
 */
namespace MeshMapTool.util {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using g3;

    internal class MeshContainer {

        // coordinate index
        public static readonly int X = 0;
        public static readonly int Y = 1;
        public static readonly int Z = 2;
        public static readonly int XYZ = 3;

        // grid container
        Dictionary<int, Dictionary<int, Dictionary<int, ContainerGrid>>> items = new Dictionary<int, Dictionary<int, Dictionary<int, ContainerGrid>>>();
        /// <summary>
        /// These are fixed values handed to each cell's AssortTriangleForAxis, and nothing in this
        /// class changes them.
        /// </summary>
        double threshold = 0.7;
        double validrate = 0.2;

        // World Coordinates
        public int[] num = new int[3] { -1, -1, -1 };
        /// <summary>
        /// CreateContainer floors rangeMin and widens rangeMax to a whole number of cells, and
        /// GetIndex measures from rangeMin.
        /// </summary>
        public Vector3f rangeMin = new Vector3f(0, 0, 0);
        public Vector3f rangeMax = new Vector3f(0, 0, 0);
        public Vector3f interval = new Vector3f(0, 0, 0);

        public MeshContainer() {
        }

        // create container
        // Specify the minimum and maximum coordinates and the grid spacing to create a container.
        public void CreateContainer(Vector3f min, Vector3f max, Vector3f interval) {
            // Bounds snap outward to whole units before the cell count is taken, so a fractional
            // min or max still falls inside the grid.
            this.rangeMin.x = (float)System.Math.Floor(min.x);
            this.rangeMin.y = (float)System.Math.Floor(min.y);
            this.rangeMin.z = (float)System.Math.Floor(min.z);
            this.rangeMax.x = (float)System.Math.Ceiling(max.x);
            this.rangeMax.y = (float)System.Math.Ceiling(max.y);
            this.rangeMax.z = (float)System.Math.Ceiling(max.z);
            this.interval = interval;
            // The rounded-up count gets one extra cell, and each interval component is used as a
            // divisor here. For example, min.x 0.3, max.x 9.6 and interval.x 2 give rangeMin.x 0
            // and then ceil(10/2)+1 = 6 cells.
            this.num[X] = (int)System.Math.Ceiling((rangeMax.x - rangeMin.x) / this.interval.x) + 1;
            this.num[Y] = (int)System.Math.Ceiling((rangeMax.y - rangeMin.y) / this.interval.y) + 1;
            this.num[Z] = (int)System.Math.Ceiling((rangeMax.z - rangeMin.z) / this.interval.z) + 1;
            // rangeMax is recomputed from the cell count so it sits on a cell boundary. In the
            // example above it becomes 0 + 6*2 = 12, which is beyond the rounded max of 10.
            this.rangeMax.x = this.rangeMin.x + num[X] * this.interval.x;
            this.rangeMax.y = this.rangeMin.y + num[Y] * this.interval.y;
            this.rangeMax.z = this.rangeMin.z + num[Z] * this.interval.z;
        }

        // add triangle
        // Specify the mesh coordinate index, triangle index, triangle normal, and triangle center coordinates.
        // Add to the grid from the center coordinates of the triangle.
        public bool AddTriangle(int meshIndex, int ti, Vector3f vNormal, Vector3f vCentroid) {
            // Only the centroid decides the cell, so a triangle that spans several cells is stored
            // in just one.
            int[] index = this.GetIndex(vCentroid);
            // An index outside 0..num-1 on any axis is logged and rejected without touching the
            // grid. With the example x range, a centroid at x 11.9 maps to cell 5 and is kept,
            // while x 12 maps to 6 and is refused.
            if (index[X] < 0 || index[X] >= this.num[X]
                || index[Y] < 0 || index[Y] >= this.num[Y]
                || index[Z] < 0 || index[Z] >= this.num[Z]) {
                System.Console.WriteLine("AddTriangle is bad index:({0},{1}, {2})", index[X], index[Y], index[Z]);
                return false;
            }
            // Each level of the nested dictionaries is created only when first needed, so cells
            // that never receive a triangle do not exist, and the other methods test ContainsKey
            // before reading.
            if (!this.items.ContainsKey(index[X])) {
                this.items.Add(index[X], new Dictionary<int, Dictionary<int, ContainerGrid>>());
            }
            if (!this.items[index[X]].ContainsKey(index[Y])) {
                this.items[index[X]].Add(index[Y], new Dictionary<int, ContainerGrid>());
            }
            if (!this.items[index[X]][index[Y]].ContainsKey(index[Z])) {
                this.items[index[X]][index[Y]].Add(index[Z], new ContainerGrid());
            }
            this.items[index[X]][index[Y]][index[Z]].AddTriangle(meshIndex, ti, vNormal);
            return true;
        }

        // for each grid
        public bool AssortTriangleForAxis() {
            // This visits only cells that AddTriangle created, in dictionary order, and it returns
            // true in every case.
            foreach (var keyVal1 in this.items) {
                foreach (var keyVal2 in keyVal1.Value) {
                    foreach (var keyVal3 in keyVal2.Value) {
                        keyVal3.Value.AssortTriangleForAxis(this.threshold, this.validrate);
                    }
                }

            }
            return true;
        }

        public int GetGridNumInTriangle() {
            int count = 0;
            foreach (var keyVal1 in this.items) {
                foreach (var keyVal2 in keyVal1.Value) {
                    foreach (var keyVal3 in keyVal2.Value) {
                        // This counts cells rather than triangles: a cell holding any triangle
                        // adds exactly one.
                        count += (keyVal3.Value.GetTriangleNum() > 0) ? 1 : 0;
                    }
                }
            }
            return count;
        }

        public int[] GetAxisGridNumInTriangle() {
            int[] cnt = new int[3];
            foreach (var keyVal1 in this.items) {
                foreach (var keyVal2 in keyVal1.Value) {
                    foreach (var keyVal3 in keyVal2.Value) {
                        // A single cell can count toward more than one axis if it holds triangles
                        // for several.
                        cnt[X] += (keyVal3.Value.GetAxisTriangleNum(X) > 0) ? 1 : 0;
                        cnt[Y] += (keyVal3.Value.GetAxisTriangleNum(Y) > 0) ? 1 : 0;
                        cnt[Z] += (keyVal3.Value.GetAxisTriangleNum(Z) > 0) ? 1 : 0;
                    }
                }
            }
            return cnt;
        }


        /// <summary>
        /// The field's own array is handed back, so a caller writing to it changes num.
        /// </summary>
        public int[] GetGridNum() {
            return num;
        }

        // Obtain the grid index from the coordinates.
        public int[] GetIndex(Vector3f coord) {
            // Floor rather than truncation keeps coordinates below rangeMin negative, so (-0.5 -
            // 0)/2 gives -1 instead of 0 and AddTriangle can reject it. No bounds check is made
            // here.
            int x = (int)System.Math.Floor((coord.x - this.rangeMin.x) / this.interval.x);
            int y = (int)System.Math.Floor((coord.y - this.rangeMin.y) / this.interval.y);
            int z = (int)System.Math.Floor((coord.z - this.rangeMin.z) / this.interval.z);
            return new int[] { x, y, z };
        }

        /// <summary>
        /// Both corners are inclusive. Only z has a wildcard: a negative start becomes 0 and a
        /// negative end becomes num[Z], while x and y are used as given. Indices with no cell are
        /// skipped, and results come out ordered by z, then y, then x.
        /// </summary>
        public List<ContainerGrid> GetContainer(int[] st, int[] ed) {
            int xS = st[X];
            int xE = ed[X];
            int yS = st[Y];
            int yE = ed[Y];
            int zS = (st[Z] < 0) ? 0 : st[Z];
            int zE = (ed[Z] < 0) ? this.num[Z] : ed[Z];
            List<ContainerGrid> grids = new List<ContainerGrid>();
            for (int z = zS; z <= zE; z++) {
                for (int y = yS; y <= yE; y++) {
                    for (int x = xS; x <= xE; x++) {
                        if (this.items.ContainsKey(x) && this.items[x].ContainsKey(y) && this.items[x][y].ContainsKey(z)) {
                            grids.Add(this.items[x][y][z]);
                        }
                    }
                }
            }
            return grids;
        }

        public void Labeling() {
            // Labels start at 1, so values of 0 and below are ignored by GetAllLabel and
            // GetTriangleIndexOfLabel. Each axis has its own counter and merge table, which keeps
            // the three labelings independent.
            int[] max = new int[3] { 1, 1, 1 };
            Dictionary<int, int>[] labelTable = new Dictionary<int, int>[] { new Dictionary<int, int>(), new Dictionary<int, int>(), new Dictionary<int, int>() };

            // First labeling process (temporary numbering)
            for (int z = 0; z < this.num[Z]; z++) {
                for (int y = 0; y < this.num[Y]; y++) {
                    for (int x = 0; x < this.num[X]; x++) {
                        // The z, y, x scan order matters because CollectLabel only looks at
                        // neighbours earlier in this order, which are already labeled. Only cells
                        // holding triangles on the axis are labeled.
                        for (int axis = 0; axis < XYZ; axis++) {
                            if (this.items.ContainsKey(x) && this.items[x].ContainsKey(y) && this.items[x][y].ContainsKey(z) && this.items[x][y][z].GetAxisTriangleNum(axis) > 0) {
                                CollectLabel(axis, x, y, z, ref max[axis], ref labelTable[axis]);
                            }
                        }
                    }
                }
            }

            // Second labeling process (Update grid labels based on the label update table.)
            for (int z = 0; z < this.num[Z]; z++) {
                for (int y = 0; y < this.num[Y]; y++) {
                    for (int x = 0; x < this.num[X]; x++) {
                        for (int axis = 0; axis < XYZ; axis++) {
                            // Every existing cell is rewritten, including those skipped in the
                            // first pass. A label with no entry in the table is already a root and
                            // stays as it is.
                            if (this.items.ContainsKey(x) && this.items[x].ContainsKey(y) && this.items[x][y].ContainsKey(z)) {
                                int tmpLabel = items[x][y][z].GetLabel(axis);
                                // Follow the chain of merges down to its root.
                                while (labelTable[axis].ContainsKey(tmpLabel)) {
                                    tmpLabel = labelTable[axis][tmpLabel];
                                }
                                items[x][y][z].SetLabel(axis, tmpLabel);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns how many cells carry each final label on the given axis. Call after Labeling;
        /// cells with a label of 0 or below are skipped.
        /// </summary>
        public Dictionary<int, int> GetAllLabel(int axis) {
            Dictionary<int, int> labelCnts = new Dictionary<int, int>();
            for (int z = 0; z < this.num[Z]; z++) {
                for (int y = 0; y < this.num[Y]; y++) {
                    for (int x = 0; x < this.num[X]; x++) {
                        if (this.items.ContainsKey(x) && this.items[x].ContainsKey(y) && this.items[x][y].ContainsKey(z)) {
                            int tmpLabel = items[x][y][z].GetLabel(axis);
                            if (tmpLabel > 0) {
                                if (labelCnts.ContainsKey(tmpLabel)) {
                                    labelCnts[tmpLabel]++;
                                } else {
                                    labelCnts[tmpLabel] = 1;
                                }
                            }
                        }
                    }
                }
            }
            return labelCnts;
        }

        /// <summary>
        /// Triangles of every labeled cell are grouped under that cell's final label on the axis.
        /// Like GetAllLabel, this depends on Labeling having run and skips labels of 0 or below.
        /// </summary>
        public Dictionary<int, List<Triangle>> GetTriangleIndexOfLabel(int axis) {
            Dictionary<int, List<Triangle>> labelTriangles = new Dictionary<int, List<Triangle>>();
            for (int z = 0; z < this.num[Z]; z++) {
                for (int y = 0; y < this.num[Y]; y++) {
                    for (int x = 0; x < this.num[X]; x++) {
                        if (this.items.ContainsKey(x) && this.items[x].ContainsKey(y) && this.items[x][y].ContainsKey(z)) {
                            int tmpLabel = items[x][y][z].GetLabel(axis);
                            if (tmpLabel > 0) {
                                if (labelTriangles.ContainsKey(tmpLabel)) {
                                    labelTriangles[tmpLabel].AddRange(items[x][y][z].GetTriangles());
                                } else {
                                    // The list returned for the first cell seen with a label
                                    // becomes the stored list, and later cells' triangles are
                                    // appended to that same list.
                                    labelTriangles[tmpLabel] = items[x][y][z].GetTriangles();
                                }
                            }
                        }
                    }
                }
            }
            return labelTriangles;
        }



        // Labeling.
        // （x,y,z) is Gird Index
        private void CollectLabel(int axis, int x, int y, int z, ref int maxLabel, ref Dictionary<int, int> labelTable) {
            // These 13 offsets are the 26-neighbours that come before (x,y,z) in the z, y, x scan:
            // all nine cells in the layer below, the three cells in row y-1 of the same layer, and
            // the cell at x-1 in the same row.
            int searchCount = 13;
            int[] dx = { -1, -1, -1, 0, 0, 0, 1, 1, 1, -1, 0, 1, -1 };
            int[] dy = { -1, 0, 1, -1, 0, 1, -1, 0, 1, -1, -1, -1, 0 };
            int[] dz = { -1, -1, -1, -1, -1, -1, -1, -1, -1, 0, 0, 0, 0 };
            List<int> labels = new List<int>();

            for (int i = 0; i < searchCount; i++) {
                int tmpX = x + dx[i];
                int tmpY = y + dy[i];
                int tmpZ = z + dz[i];
                // Neighbour indices may be -1 or past the grid; no cell is ever created there, so
                // the ContainsKey checks skip them.
                if (this.items.ContainsKey(tmpX) && this.items[tmpX].ContainsKey(tmpY) && this.items[tmpX][tmpY].ContainsKey(tmpZ)) {
                    int tmpLabel = this.items[tmpX][tmpY][tmpZ].GetLabel(axis);
                    if (tmpLabel > 0) {
                        labels.Add(tmpLabel);
                    }
                }
            }

            if (this.items.ContainsKey(x) && this.items[x].ContainsKey(y) && this.items[x][y].ContainsKey(z)) {
                // With no labeled neighbour, the cell starts a new component with the next unused
                // label.
                if (labels.Count == 0) {
                    items[x][y][z].SetLabel(axis, maxLabel);
                    maxLabel++;
                } else {
                    // The cell takes the smallest neighbour label, which need not be a root; the
                    // second pass in Labeling resolves it. Every other distinct neighbour label is
                    // recorded as equivalent.
                    labels.Sort();
                    int minLabel = labels[0];
                    items[x][y][z].SetLabel(axis, minLabel);
                    for (int i = 1; i < labels.Count; i++) {
                        if (labels[i] != minLabel) {
                            // Both labels are followed to their roots and the larger root is mapped
                            // to the smaller one, so no stored entry is overwritten. For example,
                            // with 5→2 stored and neighbours {3,5}, 3 is mapped to 2.
                            int root = minLabel;
                            int other = labels[i];
                            while (labelTable.ContainsKey(root)) {
                                root = labelTable[root];
                            }
                            while (labelTable.ContainsKey(other)) {
                                other = labelTable[other];
                            }
                            // Nothing is written when both already share a root, so no label ever
                            // maps to itself. Every entry points from a larger root to a smaller
                            // one, so each chain strictly decreases and the root-following loops
                            // always end.
                            if (other != root) {
                                labelTable[System.Math.Max(root, other)] = System.Math.Min(root, other);
                            }
                        }
                    }

                }
            }

        }

    };
}
