/*
 * Tests the drawing rules stage by stage without the form. Read writes pile and config text into a
 * fresh folder and runs FileReader.readFiles. SetElements passes the reader's blocks and edge slab
 * settings to ElementSetter with oval piles, and the numbering test then runs ElementNumSetter on
 * the same blocks. Other tests check which side of the pile rectangle each edge element falls on,
 * the message FileReader throws for each bad input, and that DrawBlocks fits every block on its
 * own. The last two tests check that block JSON written by ExplodeJson loads into NetDataSet rows
 * per block and serializes back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using drawDevelopment;
using explodedLibrary;
using Tests.Common;
using Xunit;
using static Tests.DrawDevelopment.InputFiles;

namespace Tests.DrawDevelopment
{
    public class RuleTests
    {
        private static FileReader Read(string piles, string config)
        {
            string dir = NewDir();
            var reader = new FileReader
            {
                PilePositFilePath = Write(dir, "pile.csv", piles),
                AppConfigFilePath = Write(dir, "config.txt", config),
            };
            // readFiles must run before BlockList, edgeSlabSettings or ElementNumDirection are
            // read; the reader is returned so callers can reach all three.
            reader.readFiles();
            return reader;
        }

        /// <summary>
        /// setElement fills the element lists of the reader's own BlockData objects, so the list
        /// returned is the reader's BlockList.
        /// </summary>
        private static List<BlockData> SetElements(FileReader reader)
        {
            new ElementSetter { BlockList = reader.BlockList, edgeSlabSettings = reader.edgeSlabSettings, PileShape = ElementSetter.PILE_SHAPE_OVAL }.setElement();
            return reader.BlockList;
        }

        /// <summary>
        /// Direction 1 numbers the same pile heads from the other end: the first element gets
        /// 1B0202 under direction 0 and 1B0602 under direction 1.
        /// </summary>
        [Theory]
        [InlineData("0", new[] { "1B0202", "1B0204", "1B0402", "1B0404", "1B0602", "1B0604" })]
        [InlineData("1", new[] { "1B0602", "1B0604", "1B0402", "1B0404", "1B0202", "1B0204" })]
        public void Numbering_GivesBlockCodeColumnRowUniquelyInTheChosenDirection(string direction, string[] pileNames)
        {
            var reader = Read(Piles, Config(direction));
            var blocks = SetElements(reader);
            // Numbering must follow SetElements, because it names the elements that step created.
            new ElementNumSetter { BlockList = blocks, ElementNumDirection = reader.ElementNumDirection }.SetElementNumToBlocks();

            Assert.Equal(pileNames, blocks[0].PileHeadList.Select(e => e.ElementNum));
            foreach (var block in blocks)
            {
                // Pile heads and beams share the "B" code, while slabs use "S".
                var beams = block.PileHeadList.Concat(block.BeamList).Select(e => e.ElementNum).ToList();
                var slabs = block.BoadList.Select(e => e.ElementNum).ToList();
                // For example "1B0202": block number, the letter, then four digits.
                Assert.All(beams, n => Assert.Matches("^" + block.BlockNumber + @"B\d{4}$", n));
                Assert.All(slabs, n => Assert.Matches("^" + block.BlockNumber + @"S\d{4}$", n));
                // No number may repeat across beams and slabs of one block.
                Assert.Equal(beams.Count + slabs.Count, beams.Concat(slabs).Distinct().Count());
            }
        }

        // Which side of the rectangle spanned by the pile centres an element's real-world area lies on.
        private static string Side(Element element, BlockData block)
        {
            // The element's centre is the mean of the corner points of its real-world area.
            double cx = element.ElementAreaWorld.Average(p => p.X), cy = element.ElementAreaWorld.Average(p => p.Y);
            // "U" means above the top pile row and "D" below the bottom one; a centre between them
            // adds nothing.
            string v = cy > block.PilePositYMax ? "U" : cy < block.PilePositYMin ? "D" : "";
            string h = cx > block.PilePositXMax ? "R" : cx < block.PilePositXMin ? "L" : "";
            // A centre within the pile bounds on both axes gives "inside", and a corner gives two
            // letters such as "DL".
            return v + h == "" ? "inside" : v + h;
        }

        [Fact]
        public void ElementSetter_PlacesEdgesOnTheirSideAndCornersOnTheirCorner()
        {
            // Only block 1 is checked; both blocks have the same 3 × 2 layout.
            var block = SetElements(Read(Piles, Config()))[0];

            // Elements are grouped by runtime type, and each type's sides are sorted and joined so
            // the order of creation does not matter.
            var sides = block.BeamList.Concat(block.BoadList)
                .GroupBy(e => e.GetType().Name)
                .ToDictionary(g => g.Key, g => string.Join(",", g.Select(e => Side(e, block)).OrderBy(s => s)));

            // 3 + 3 piles along the long sides plus 2 + 2 along the short sides give the 10
            // entries.
            Assert.Equal("D,D,D,L,L,R,R,U,U,U", sides["PileHeadEdge"]);        // one per outer pile and side
            // Pairs of adjacent outer piles: 2 on each long side and 1 on each short side.
            Assert.Equal("D,D,L,R,U,U", sides["FloorBoadEdge"]);               // one per outer pile pair
            Assert.Equal("D,D,L,R,U,U", sides["IntermediateEdge"]);
            Assert.Equal("DL,DR,UL,UR", sides["VerticalCornerEdge"]);
            Assert.Equal("DL,DR,UL,UR", sides["HorizontalCornerEdge"]);
            Assert.Equal("DL,DR,UL,UR", sides["CornerBord"]);
        }

        /// <summary>
        /// Corner edges are built directly at Point.Empty and judged against an empty block.
        /// </summary>
        [Theory]
        [InlineData(ElementSetter.cornerPosit.UpLeft, "UL", false)]
        [InlineData(ElementSetter.cornerPosit.UpRight, "UR", false)]
        [InlineData(ElementSetter.cornerPosit.DownLeft, "DL", true)]
        [InlineData(ElementSetter.cornerPosit.DownRight, "DR", true)]
        public void CornerEdges_LieOnTheNamedCorner_DownCornersAreMaedare(ElementSetter.cornerPosit corner, string side, bool maedare)
        {
            // The block built from an empty pile list only supplies the pile bounds that Side
            // compares with.
            var pile = new BlockData(1, new List<Point>(), 800, 600, 400, 600);
            // Four short side lengths, as on the config's #slabLengthMM line.
            var shortSides = new List<int> { 500, 500, 500, 500 };
            var vertical = new VerticalCornerEdge(Point.Empty, corner, "", 800, 600, shortSides, 0, 0);
            var horizontal = new HorizontalCornerEdge(Point.Empty, corner, "", 800, 600, 400, 600, shortSides, 0, 0);

            Assert.Equal(side, Side(vertical, pile));
            Assert.Equal(side, Side(horizontal, pile));
            // Only the two lower corners report maedare.
            Assert.Equal(maedare, horizontal.isMaedare());
        }

        /// <summary>
        /// Each case replaces the first text it finds in the pile file, or else in the config; for
        /// example, removing "16,4" leaves 11 coordinates where the file declares 12.
        /// </summary>
        [Theory]
        [InlineData("missing", "", "指定された設定情報ファイルが存在しません")]
        [InlineData("0,35.0,139.0", "abc,35.0,139.0", "岸壁法線の方位(1カラム目)が不正です")]
        [InlineData("16,4\n\n\n2,1", "\n\n\n2,1", "杭座標データ数が不正です")]
        [InlineData("2,1\n", "3,1\n", "ブロックデータ数が不正です")]
        [InlineData("#block", "block", "appconfigファイルが不正です")]
        [InlineData("#direction\n0", "#direction\n2", "「部材番号設定方向」が不正です：2")]
        [InlineData("#sort\n0", "#sort\n3", "「JSON内での部材番号ソート順」が不正です：3")]
        [InlineData("800,600,400,600", "800", "データが不正です：800")]
        [InlineData("500,500,500,500", "500,500", "「ブロック端部床板の短辺長」のデータ数が不正です")]
        [InlineData("#slabLengthMM\n500,500,500,500", "#end", "「ブロック端部床板の短辺長」または「中間部床板の辺長に対する端部床板の短辺長の割合」を設定してください")]
        public void FileReader_RejectsBadInputWithItsMessage(string find, string replace, string message)
        {
            string piles = Piles, config = Config();
            // "missing" drops the config, so its path points to a file that is never written.
            if (find == "missing")
            {
                config = null;
            }
            else if (piles.Contains(find))
            {
                piles = piles.Replace(find, replace);
            }
            else
            {
                // The text must be present in the config, so a case that no longer matches fails
                // here instead of testing valid input.
                Assert.Contains(find, config);
                config = config.Replace(find, replace);
            }

            string dir = NewDir();
            var reader = new FileReader
            {
                PilePositFilePath = Write(dir, "pile.csv", piles),
                AppConfigFilePath = config == null ? Path.Combine(dir, "none.txt") : Write(dir, "config.txt", config),
            };
            // Any exception type is accepted; only the message is checked.
            var ex = Assert.ThrowsAny<Exception>(() => reader.readFiles());
            Assert.Contains(message, ex.Message);
        }

        /// <summary>
        /// Block 1 spans four piles by two and block 2 two piles by three.
        /// </summary>
        [Fact]
        public void DrawBlocks_FitsEachBlockToTheMarginsWhateverTheBlockBefore()
        {
            // Block 1 is wider than the canvas, block 2 taller.
            const string piles = "0,35.0,139.0\nX,Y\n14\n0,0\n4,0\n8,0\n12,0\n0,4\n4,4\n8,4\n12,4\n20,0\n24,0\n20,4\n24,4\n20,8\n24,8\n\n\n2,1\n-1,5,13,-1\n19,9,25,-1\n";
            // Draws either both blocks or only the tall one, then returns the pixel bounds of the
            // tall block's pile heads.
            Rectangle TallBlockBounds(bool afterWide)
            {
                var blocks = SetElements(Read(piles, Config()));
                // Skip(1) drops the wide block, so the tall block is drawn first and nothing
                // earlier can influence its scale.
                new DrawShapes { CanvasWidth = 2000, CanvasHeight = 1500, ImageOffsetX = 50, ImageOffsetY = 50, DrawnBlockList = blocks.Skip(afterWide ? 0 : 1).ToList(), ImageExportDirectory = NewDir() }
                    .DrawBlocks(false);
                // DrawAreaBitmap holds one point list per area, so the points are flattened twice.
                var points = blocks[1].PileHeadList.SelectMany(e => e.DrawAreaBitmap).SelectMany(a => a).ToList();
                return Rectangle.FromLTRB(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y));
            }

            // Equal bounds mean no scale or offset carries over from the block drawn before.
            Assert.Equal(TallBlockBounds(false), TallBlockBounds(true));
        }

        /// <summary>
        /// Both blocks have a part named B0102, and only the section file names and NetRect X tell
        /// them apart.
        /// </summary>
        [Fact]
        public void JsonRoundTrip_KeepsEachBlocksMembersAndImagesApartWhenNamesRepeat()
        {
            var blocks = new[] { 1, 2 }.Select(n =>
            {
                var block = new explodedLibrary.Block(n) { Filename = "Image_" + n + ".png" };
                var beams = new PartsType(PartsType.BEAM);
                var part = new Buzai("B0102");
                part.Sections.Add(new BuzaiKubun { Filename = n + "B0102B.png", Section = "下面部", NetRect = new MyRect { X = n, Y = 2, Width = 3, Height = 4 } });
                beams.Parts.Add(part);
                block.PartsType.Add(beams);
                return block;
            }).ToArray();
            // The stream is rewound before reading, because writing leaves it at the end.
            var stream = new MemoryStream();
            new ExplodeJson().WriteObject(blocks, stream);
            stream.Position = 0;
            var netDataSet = new NetDataSet();
            // Any dialog ReadFromJson shows is caught, and none may appear.
            using (var d = new ModalDialogs())
            {
                NetDataSetUtils.ReadFromJson(netDataSet, stream);
                Assert.Empty(d.Seen);
            }

            var partsRows = ((DataSet)netDataSet).Tables["PartsDataTable"].Rows.Cast<NetDataSet.PartsDataTableRow>();
            // Each part row must own exactly one section row, its own block's, even though the two
            // part names are equal.
            Assert.Equal(new[] { "1B0102B.png", "2B0102B.png" }, partsRows.Select(p => Assert.Single(p.GetNetDataTableRows()).Filename));

            var written = new MemoryStream();
            // Writing the data set back to JSON must keep the sections with their blocks.
            new NetDataTableJsonSerializer().WriteObject(netDataSet, written);
            written.Position = 0;
            Assert.Equal(new[] { "1B0102B.png", "2B0102B.png" },
                new NetDataTableJsonSerializer().ReadObject(written).Select(b => b.PartsType.SelectMany(t => t.Parts).SelectMany(p => p.Sections).Single().Filename));
        }

        /// <summary>
        /// Block JSON with geodetic fields set, read through the same path as the creation output.
        /// </summary>
        [Fact]
        public void ReadFromJson_ReadsTheBlockJsonThat003Writes()
        {
            var block = new explodedLibrary.Block(3)
            {
                Filename = "Image_3.png",
                GeodeticValid = true,
                GeodeticOrigin = new LatLon(35.5, 139.25),
                GeodeticDirection = 12.5,
            };
            var beams = new PartsType(PartsType.BEAM);
            var part = new Buzai("3B0102") { X = 10, Y = 20 };
            var section = new BuzaiKubun
            {
                Filename = "3B0102B.png",
                Section = "下面部",
                RealWidth = 100,
                RealHeight = 1000,
                NetRect = new MyRect { X = 1, Y = 2, Width = 3, Height = 4 },
                WorldCoord = new List<Point> { new Point(0, 5), new Point(100, 5), new Point(100, 1000), new Point(0, 1000) },
            };
#pragma warning disable CS0612
            // Width and Height are marked obsolete, so the CS0612 warning is suppressed only
            // around these two lines.
            section.Width = 30;
            section.Height = 300;
#pragma warning restore CS0612
            part.Sections.Add(section);
            beams.Parts.Add(part);
            // The slab type has no parts, so only the beam part becomes a part row.
            block.PartsType.Add(new PartsType(PartsType.SLAB));
            block.PartsType.Add(beams);

            var stream = new MemoryStream();
            new ExplodeJson().WriteObject(new[] { block }, stream);
            stream.Position = 0;
            var netDataSet = new NetDataSet();
            using (var d = new ModalDialogs())
            {
                NetDataSetUtils.ReadFromJson(netDataSet, stream);
                Assert.Empty(d.Seen);
            }

            // (the tables are reached as DataSet.Tables: the test project has no reference to System.Data.DataSetExtensions)
            var tables = ((DataSet)netDataSet).Tables;
            // The tables are reached through DataSet.Tables and cast to typed rows.
            var blockRow = (NetDataSet.BlockDataTableRow)Assert.Single(tables["BlockDataTable"].Rows.Cast<DataRow>());
            Assert.Equal((3, "Image_3.png", true, 12.5, 35.5, 139.25),
                (blockRow.Number, blockRow.Filename, blockRow.GeodeticValid, blockRow.GeodeticDirection, blockRow.GeodeticOriginLatitude, blockRow.GeodeticOriginLongitude));
            var partsRow = (NetDataSet.PartsDataTableRow)Assert.Single(tables["PartsDataTable"].Rows.Cast<DataRow>());
            // The part row refers to its block row through the block's Id.
            Assert.Equal(("3B0102", 10, 20, blockRow.Id, 2), (partsRow.Name, partsRow.X, partsRow.Y, partsRow.Block, partsRow.PartsType));
            // World bounds are the minimum and maximum of the four WorldCoord points: x from 0 to
            // 100 and y from 5 to 1000.
            Assert.Equal((0d, 5d, 100d, 1000d), (partsRow.WorldCoordMinX, partsRow.WorldCoordMinY, partsRow.WorldCoordMaxX, partsRow.WorldCoordMaxY));
            var netRow = Assert.Single(partsRow.GetNetDataTableRows());
            // The section name is stored as the number 2, and Width and Height come from the
            // obsolete fields.
            Assert.Equal(("3B0102B.png", 2, 30, 300, 100, 1000), (netRow.Filename, netRow.Section, netRow.Width, netRow.Height, netRow.RealWidth, netRow.RealHeight));
            // NetRect is split into four separate columns.
            Assert.Equal((1, 2, 3, 4), (netRow.NetX, netRow.NetY, netRow.NetWidth, netRow.NetHeight));
        }
    }
}
