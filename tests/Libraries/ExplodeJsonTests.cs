/*
 * Round-trips a hand-built block tree through ExplodeJson's OutputJsonFile and ImportJsonFile. It
 * checks that every field set on the way out comes back, down to the section inside a part inside
 * a parts type. A second test checks that Block.Clone takes over the number, pile shape and bitmap
 * file of the block passed to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using explodedLibrary;
using Xunit;

namespace Tests.Libraries
{
    public class ExplodeJsonTests
    {
        [Fact]
        public void OutputJsonFile_ThenImportJsonFile_GivesTheSameBlocks()
        {
            // The section is the innermost level of the tree. After the read its fields are
            // compared one by one, and its WorldCoord list is compared as a whole.
            var section = new BuzaiKubun
            {
                Filename = "G1_下面部.png",
                Section = ExplodeJson.SectionNameBEAM_B,
                RealWidth = 1200,
                RealHeight = 300,
                WorldCoord = new List<Point> { new Point(-5, 7) },
                NetRect = new MyRect { X = 5, Y = 6, Width = 70, Height = 80 },
                NormalVector3D = new MyVector3D(0, 0, 1),
            };
            var part = new Buzai("G1") { XIndex = 1, YIndex = 2, X = 10, Y = 20 };
            part.Sections.Add(section);
            var beams = new PartsType(PartsType.BEAM);
            beams.Parts.Add(part);
            var first = new Block(3)
            {
                PileShape = "円形",
                Filename = "Image_3.png",
                AdjustCoord = new MyVector3D(1.5, -2, 3),
                GeodeticValid = true,
                GeodeticOrigin = new LatLon(35.5, 139.25),
                GeodeticDirection = 12.5,
            };
            first.PartsType.Add(beams);
            first.BlockArea.Add(new Point(1, 2));
            // The second block gets no parts types, so the read can be checked to keep a block
            // that has none.
            var blocks = new[] { first, new Block(4) };
            // A GUID in the "N" format gives each run its own file under the temp folder, and the
            // finally block deletes it even when an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), "BlockTree_" + Guid.NewGuid().ToString("N") + ".json");

            try
            {
                var json = new ExplodeJson();
                json.OutputJsonFile(blocks, file);
                List<Block> read = json.ImportJsonFile(file);

                Assert.Equal(new[] { 3, 4 }, read.ConvertAll(b => b.Number));
                Block b3 = read[0];
                Assert.Equal("円形", b3.PileShape);
                Assert.Equal("Image_3.png", b3.Filename);
                Assert.Equal(new[] { new Point(1, 2) }, b3.BlockArea);
                Assert.Equal(new[] { 1.5, -2, 3 }, new[] { b3.AdjustCoord.X, b3.AdjustCoord.Y, b3.AdjustCoord.Z });
                // AdjustScale is never set above, so the test expects it to read back as 1 on each
                // axis.
                Assert.Equal(new[] { 1.0, 1.0, 1.0 }, new[] { b3.AdjustScale.X, b3.AdjustScale.Y, b3.AdjustScale.Z });
                Assert.True(b3.GeodeticValid);
                Assert.Equal(new[] { 35.5, 139.25, 12.5 }, new[] { b3.GeodeticOrigin.Latitude, b3.GeodeticOrigin.Longitude, b3.GeodeticDirection });
                PartsType t = Assert.Single(b3.PartsType);
                Assert.Equal(PartsType.BEAM, t.getPartsTypeID());
                Buzai g1 = Assert.Single(t.Parts);
                Assert.Equal(new object[] { "G1", 1, 2, 10, 20 }, new object[] { g1.Name, g1.XIndex, g1.YIndex, g1.X, g1.Y });
                BuzaiKubun s = Assert.Single(g1.Sections);
                // Section was set from ExplodeJson.SectionNameBEAM_B and is expected to read back
                // as the literal 下面部.
                Assert.Equal(new object[] { "G1_下面部.png", "下面部", 1200, 300 }, new object[] { s.Filename, s.Section, s.RealWidth, s.RealHeight });
                Assert.Equal(section.WorldCoord, s.WorldCoord);
                Assert.Equal(new[] { 5, 6, 70, 80 }, new[] { s.NetRect.X, s.NetRect.Y, s.NetRect.Width, s.NetRect.Height });
                Assert.Equal(1.0, s.NormalVector3D.Z);
                Assert.Empty(read[1].PartsType);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Clone_CopiesThePileShapeAndTheBitmapFile()
        {
            var copy = new Block(1) { PileShape = "矩形", Filename = "Image_1.png" };
            copy.Clone(new Block(2) { PileShape = "円形", Filename = "Image_2.png" });

            // Clone is called on the block numbered 1. The test expects its Number to become 2,
            // the argument's, along with the argument's shape and file.
            Assert.Equal(new object[] { 2, "円形", "Image_2.png" }, new object[] { copy.Number, copy.PileShape, copy.Filename });
        }
    }
}
