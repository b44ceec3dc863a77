using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using explodedLibrary;
using FacilityInspection;

namespace Tests.FacilityInspection
{
    /// <summary>
    /// A small block as 002 writes it (block picture, section pictures, BlockTree_1.json in 003's
    /// format) and the data sets 004 makes from it. Parts: S1 (床版), B1 (梁部: 下面部, 左側側面,
    /// 右側側面), P1 (杭頭部). The picture of B1's 下面部 holds a ring with a square inside it (two
    /// nested marks for damage detection); every other section picture is plain white.
    /// </summary>
    public static class TestBlocks
    {
        public const string DamagedPicture = "1_B1_下面部.png";

        /// <summary>A new empty temporary folder.</summary>
        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fi-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Writes the block into dir/Block1 and returns the path of its BlockTree_1.json.</summary>
        public static string Create(string dir)
        {
            string blockDir = Path.Combine(dir, "Block1");
            Directory.CreateDirectory(blockDir);
            Picture(Path.Combine(blockDir, "Image_1.png"), 300, 100, g => g.DrawRectangle(Pens.Gray, 1, 1, 297, 97));

            var block = new Block(1) { Filename = "Image_1.png", GeodeticValid = true, GeodeticOrigin = new LatLon(35.0, 139.0), GeodeticDirection = 90.0 };
            block.PartsType = new List<PartsType>
            {
                Type(PartsType.SLAB, Part("S1", 50, 50, Section(blockDir, "S1", "床版", 160, 160, 10, 10, 80, 80, 0, 0, 4000, 4000))),
                Type(PartsType.BEAM, Part("B1", 150, 50,
                    Section(blockDir, "B1", "下面部", 200, 200, 110, 30, 80, 40, 5000, 0, 7000, 2000),
                    Section(blockDir, "B1", "左側側面", 160, 40, 110, 10, 80, 20, 5000, 0, 7000, 500),
                    Section(blockDir, "B1", "右側側面", 160, 40, 110, 70, 80, 20, 5000, 1500, 7000, 2000))),
                Type(PartsType.PILE, Part("P1", 250, 50, Section(blockDir, "P1", "杭頭部", 160, 160, 210, 10, 80, 80, 9000, 0, 11000, 2000))),
            };
            string json = Path.Combine(blockDir, "BlockTree_1.json");
            new ExplodeJson().OutputJsonFile(new[] { block }, json);
            return json;
        }

        /// <summary>The net data set read from the JSON the way the main form opens it.</summary>
        public static NetDataSet ReadNet(string json)
        {
            var net = new NetDataSet();
            using (var stream = File.OpenRead(json))
            {
                NetDataSetUtils.ReadFromJson(net, stream);
            }
            return net;
        }

        /// <summary>A new inspection of the net (every section at LEVEL_none).</summary>
        public static InspectionDataSet NewInspection(NetDataSet net)
        {
            var inspection = new InspectionDataSet();
            InspectionDataSetUtils.AddPartsTypes(inspection);
            InspectionDataSetUtils.AddSections(inspection);
            InspectionDataSetUtils.NewInspectionDataSet(net, inspection, InspectionDataSetUtils.LEVEL_none);
            return inspection;
        }

        /// <summary>The grade names (a, b, c, d, -) the main form puts in the view data set.</summary>
        public static ViewDataSet Levels()
        {
            var view = new ViewDataSet();
            foreach (var level in new[] { Tuple.Create(1, "a"), Tuple.Create(2, "b"), Tuple.Create(3, "c"), Tuple.Create(4, "d"), Tuple.Create(-1, "-") })
            {
                var row = view.LevelDataTable.NewLevelDataTableRow();
                row.Id = level.Item1;
                row.Name = level.Item2;
                view.LevelDataTable.Rows.Add(row);
            }
            return view;
        }

        /// <summary>The inspection row of a part's section.</summary>
        public static InspectionDataSet.InspectionDataTableRow Inspection(InspectionDataSet inspection, string parts, string section)
        {
            return inspection.InspectionDataTable.Single(r => r.PartsDataTableRow.Name == parts && r.SectionDataTableRow.Name == section);
        }

        /// <summary>The damage marks of an inspection row.</summary>
        public static InspectionDataSet.DeformationDataTableRow[] Marks(InspectionDataSet inspection, InspectionDataSet.InspectionDataTableRow row)
        {
            return inspection.DeformationDataTable.Where(d => d.Inspection == row.Id).ToArray();
        }

        /// <summary>The net row of a part's section.</summary>
        public static NetDataSet.NetDataTableRow Net(NetDataSet net, string parts, string section)
        {
            return net.NetDataTable.Single(r => r.PartsDataTableRow.Name == parts && r.SectionDataTableRow.Name == section);
        }

        /// <summary>Writes a white PNG of the given size, drawn on by draw.</summary>
        public static void Picture(string path, int width, int height, Action<Graphics> draw = null)
        {
            using (var bitmap = new Bitmap(width, height))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    draw?.Invoke(g);
                }
                bitmap.Save(path, ImageFormat.Png);
            }
        }

        private static PartsType Type(int type, Buzai parts)
        {
            var partsType = new PartsType(type);
            partsType.Parts.Add(parts);
            return partsType;
        }

        private static Buzai Part(string name, int x, int y, params BuzaiKubun[] sections)
        {
            return new Buzai(name) { X = x, Y = y, Sections = sections.ToList() };
        }

#pragma warning disable 618 // Width/Height/WorldCoord are still written by 003 and read by 004
        private static BuzaiKubun Section(string blockDir, string parts, string section, int width, int height,
            int netX, int netY, int netWidth, int netHeight, int minX, int minY, int maxX, int maxY)
        {
            string file = "1_" + parts + "_" + section + ".png";
            if (file == DamagedPicture)
            {
                Picture(Path.Combine(blockDir, file), width, height, g =>
                {
                    using (var pen = new Pen(Color.Black, 4))
                    {
                        g.DrawRectangle(pen, 50, 50, 100, 100);
                    }
                    g.FillRectangle(Brushes.Black, 90, 90, 20, 20);
                });
            }
            else
            {
                Picture(Path.Combine(blockDir, file), width, height);
            }
            return new BuzaiKubun
            {
                Filename = file,
                Section = section,
                Width = width,
                Height = height,
                RealWidth = maxX - minX,
                RealHeight = maxY - minY,
                WorldCoord = new List<Point> { new Point(minX, maxY), new Point(maxX, maxY), new Point(maxX, minY), new Point(minX, minY) },
                NetRect = new MyRect { X = netX, Y = netY, Width = netWidth, Height = netHeight },
            };
        }
#pragma warning restore 618
    }
}
