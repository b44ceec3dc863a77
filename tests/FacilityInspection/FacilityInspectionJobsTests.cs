/*
 * Tests the inspection program's data and report steps on a small fixture: Create writes a block
 * JSON into a new folder, ReadNet loads it into a NetDataSet and NewInspection builds one
 * inspection row per section. Judged grades S1, B1's bottom face and P1 and adds one mark on S1,
 * giving the state most tests start from. The tests round-trip this data through XML and JSON,
 * draw grade fills and marks into a bitmap, recognize or import damage marks, and drive the
 * recognition wizard. They also export workbooks and CSV files from the templates and check them
 * cell by cell.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using FacilityInspection;
using Xunit;
using static Tests.FacilityInspection.TestBlocks;

namespace Tests.FacilityInspection
{
    // Properties.Settings (detection thresholds) is shared: these classes run one after another
    [Collection("FacilityInspection")]
    public class FacilityInspectionJobsTests
    {
        /// <summary>
        /// Report templates are looked up under the test output folder.
        /// </summary>
        private static string ExeDir => AppDomain.CurrentDomain.BaseDirectory;

        // A judged block: S1 grade a with a crack mark, B1 grade b on its bottom face, P1 grade c.
        private static (string json, NetDataSet net, InspectionDataSet insp) Judged()
        {
            string json = Create(NewDir());
            var net = ReadNet(json);
            var insp = NewInspection(net);
            // Levels 1, 2 and 3 are the grades a, b and c that the reports below print.
            Inspection(insp, "S1", "床版").Level = 1;
            Inspection(insp, "B1", "下面部").Level = 2;
            Inspection(insp, "P1", "杭頭部").Level = 3;
            var s1 = Inspection(insp, "S1", "床版");
            // The trailing string is the crack width, the same field the XML test reads back as
            // CrackWidth.
            insp.DeformationDataTable.AddDeformationDataTableRow(s1.PartsDataTableRow, s1.SectionDataTableRow, s1, 1,
                true, false, false, false, false, false, false, false, 80, 80, 60, 40, 0, "0.2");
            return (json, net, insp);
        }

        [Fact]
        public void OpenBlock_ReadsJsonMakesInspectionAndXmlReadsBackWhole()
        {
            string json = Create(NewDir());
            var net = ReadNet(json);

            Assert.Equal(1, net.BlockDataTable.Count);
            var block = net.BlockDataTable[0];
            // The block's number, image and geodetic fields come straight from the fixture JSON.
            Assert.Equal(new object[] { 1, "Image_1.png", true, 90.0, 35.0, 139.0 },
                new object[] { block.Number, block.Filename, block.GeodeticValid, block.GeodeticDirection, block.GeodeticOriginLatitude, block.GeodeticOriginLongitude });
            Assert.Equal(new[] { "S1", "B1", "P1" }, net.PartsDataTable.Select(p => p.Name));
            // Five section rows: one for S1, three for B1 and one for P1.
            Assert.Equal(5, net.NetDataTable.Count);
            var bottom = Net(net, "B1", "下面部");
            Assert.Equal(new[] { 200, 200, 2000, 2000, 110, 30, 80, 40 },
                new[] { bottom.Width, bottom.Height, bottom.RealWidth, bottom.RealHeight, bottom.NetX, bottom.NetY, bottom.NetWidth, bottom.NetHeight });
            var b1 = bottom.PartsDataTableRow;
            // B1's world bounds span x 5000 to 7000 and y 0 to 2000.
            Assert.Equal(new[] { 5000.0, 0, 7000, 2000 }, new[] { b1.WorldCoordMinX, b1.WorldCoordMinY, b1.WorldCoordMaxX, b1.WorldCoordMaxY });

            var insp = NewInspection(net);
            Assert.Equal(5, insp.InspectionDataTable.Count);
            // Every new inspection row starts without a grade.
            Assert.All(insp.InspectionDataTable, r => Assert.Equal(InspectionDataSetUtils.LEVEL_none, r.Level));
            // The area is RealWidth × RealHeight, 2000 × 2000 = 4,000,000.
            Assert.Equal(2000.0 * 2000, Inspection(insp, "B1", "下面部").AreaValue);
            Assert.Equal("梁部", Inspection(insp, "B1", "左側側面").PartsDataTableRow.PartsTypeName);

            var row = Inspection(insp, "B1", "下面部");
            row.Level = 2;
            row.Memo = "ひび割れあり";
            row.Brightness = 0.25f;
            row.EditDamageInput = true;
            // A null first value leaves the row's own key to the table; the second value links the
            // photo to the inspection row.
            insp.UserImagesTable.Rows.Add(null, row.Id, "photo1.jpg");
            insp.DeformationDataTable.AddDeformationDataTableRow(row.PartsDataTableRow, row.SectionDataTableRow, row, 1,
                true, false, true, false, false, false, false, true, 100, 90, 40, 30, 15, "0.3");
            // The XML is saved next to the JSON under the block's name.
            string xml = Path.Combine(Path.GetDirectoryName(json), "BlockTree_1.xml");
            insp.WriteXml(xml);

            var read = new InspectionDataSet();
            read.ReadXml(xml);
            Assert.Equal("InspectionDataSet", read.DataSetName);
            // Every table is compared row by row as joined values, so any column lost or reordered
            // in XML fails.
            foreach (DataTable table in insp.Tables)
            {
                Assert.Equal(table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)),
                    read.Tables[table.TableName].Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
            }
            var back = Inspection(read, "B1", "下面部");
            Assert.Equal(new object[] { 2, "ひび割れあり", 0.25f, true, "下面部" }, new object[] { back.Level, back.Memo, back.Brightness, back.EditDamageInput, back.SectionName });
            Assert.Equal("0.3", Marks(read, back).Single().CrackWidth);
        }

        [Fact]
        public void OpenBlock_TwoBlocksKeepTheirOwnPartsThroughLoadInspectionAndSave()
        {
            string json = Create(NewDir());
            var explode = new explodedLibrary.ExplodeJson();
            var second = explode.ImportJsonFile(json)[0];   // block 2 holds only a slab, also named S1
            second.Number = 2;
            // Only the first part type, the slab, is kept in the copy that becomes block 2.
            second.PartsType.RemoveRange(1, second.PartsType.Count - 1);
            // The JSON is overwritten with the original block followed by the copy.
            explode.OutputJsonFile(new[] { explode.ImportJsonFile(json)[0], second }, json);

            var net = ReadNet(json);
            // Each entry is block number, part name and section row count; both S1 parts keep
            // exactly one section each.
            Assert.Equal(new[] { "1:S1:1", "1:B1:3", "1:P1:1", "2:S1:1" },
                net.PartsDataTable.Select(p => $"{p.BlockDataTableRow.Number}:{p.Name}:{p.GetNetDataTableRows().Length}"));
            var insp = NewInspection(net);
            // Inspection rows are counted per part by matching Parts to the part's Id.
            Assert.Equal(new[] { "1:S1:1", "1:B1:3", "1:P1:1", "2:S1:1" },
                insp.PartsDataTable.Select(p => $"{p.BlockDataTableRow.Number}:{p.Name}:{insp.InspectionDataTable.Count(i => i.Parts == p.Id)}"));
            using (var stream = new MemoryStream())
            {
                var serializer = new NetDataTableJsonSerializer();
                serializer.WriteObject(net, stream);
                stream.Position = 0;
                // Serializing back must regroup the parts under their own blocks.
                Assert.Equal(new[] { "1:S1,B1,P1", "2:S1" },
                    serializer.ReadObject(stream).Select(b => $"{b.Number}:{string.Join(",", b.PartsType.SelectMany(t => t.Parts).Select(p => p.Name))}"));
            }
        }

        [Fact]
        public void GpsPhotos_ListingSkipsAFileThatIsNoPicture()
        {
            string dir = NewDir();
            // A text file named like a JPEG.
            File.WriteAllText(Path.Combine(dir, "broken.jpg"), "not a picture");
            Form1Tests.WriteGpsJpeg(Path.Combine(dir, "photo.jpg"), 35.0, 139.0);

            var photos = new OriginalPhotoUtils();

            // Listing still succeeds when one file cannot be read as a picture.
            Assert.True(photos.CreateOriginalPhotoList(dir));
            Assert.Equal("photo.jpg", Path.GetFileName(photos.OriginalPhotoItemsList.Single().fileName));
        }

        [Fact]
        public void Drawing_DrawsGradeFillsAndMarksIntoBitmap()
        {
            var (json, net, insp) = Judged();
            string netPath = Path.GetDirectoryName(json);
            string blockImage = Path.Combine(netPath, net.BlockDataTable[0].Filename);

            // PrepareImages must run before BlockSize or FindBlockImage is read.
            using (var sections = new SectionImageDrawer { NetDataSet = net, NetPath = netPath, BlockImagePath = blockImage, ImageCache = new System.Collections.Generic.Dictionary<string, Image>() })
            {
                sections.PrepareImages();
                // The block image is 300 × 100 pixels.
                Assert.Equal(new Size(300, 100), sections.BlockSize);
                // The argument 2 gives images at twice the block size, 600 × 200.
                var images = sections.FindBlockImage(2);
                Assert.Equal(new Size(600, 200), images.Item2.Size);
                Assert.Equal(new Size(600, 200), images.Item3.Size);
            }

            var drawer = new DeformationDrawer(insp, null, net, Levels(), netPath, blockImage, DeformationDrawer.DrawerStatus.Excel);
            using (var bitmap = new Bitmap(300, 100))
            using (var font = new Font(FontFamily.GenericSansSerif, 8))
            {
                drawer.DrawToBitmap(bitmap, font, false, true, false, false, false, true, false, false, new[] { "床版", "梁部", "杭頭部" }, 0, false);
                // y runs upwards: section S1 lies at x 10..90, y 10..90 from the bottom
                Color slab = bitmap.GetPixel(20, 100 - 20), beam = bitmap.GetPixel(150, 100 - 35), pile = bitmap.GetPixel(250, 100 - 20);
                Assert.True(slab.R > 200 && slab.G < 150 && slab.B < 150, slab.ToString());   // a: red
                Assert.True(beam.R > 200 && beam.G > 100 && beam.B < 100, beam.ToString());   // b: orange
                Assert.True(pile.R > 200 && pile.G > 200 && pile.B < 100, pile.ToString());   // c: yellow
                // the crack mark of S1 (centre 80,80 of its 160x160 picture) is hatched over the fill
                Assert.True(Enumerable.Range(45, 10).Any(x => bitmap.GetPixel(x, 100 - 50) != slab));
            }
        }

        [Fact]
        public void Damage_RecognizesSectionPictureAndImportsDamageJson()
        {
            var (json, net, insp) = Judged();
            string netPath = Path.GetDirectoryName(json);
            var bottom = Inspection(insp, "B1", "下面部");

            // Returns the number of marks found in the picture and adds them to the table.
            int found = DeformationUtils.RecognizeDamageData(Path.Combine(netPath, DamagedPicture), 3, bottom, insp.DeformationDataTable);

            var marks = Marks(insp, bottom);
            Assert.Equal(1, found);
            var mark = marks.Single();
            Assert.Equal(new[] { 4, bottom.Parts, bottom.Section }, new[] { mark.Number, mark.Parts, mark.Section });
            // Detection is approximate, so the centre and size are checked only within ranges.
            Assert.InRange(mark.CenterPositionX, 95, 105);
            Assert.InRange(mark.SizeX, 100, 130);

            string damageJson = Path.Combine(netPath, "damage.json");
            // Two marks, each with a kind and a location given as centre, size and angle.
            File.WriteAllText(damageJson, "{\"henjyou\":[{\"kind\":\"ひび割れ\",\"location\":{\"centerX\":30,\"centerY\":40,\"width\":20,\"height\":10,\"angle\":45}}," +
                "{\"kind\":\"剥落\",\"location\":{\"centerX\":60,\"centerY\":70,\"width\":8,\"height\":6,\"angle\":0}}]}");
            var side = Inspection(insp, "B1", "左側側面");
            // Both marks go onto B1's left side and are numbered 1 and 2 in file order.
            Assert.Equal(2, DeformationUtils.ImportDamageData(damageJson, 0, side, insp.DeformationDataTable));
            Assert.Equal(new[] { "1:30,40,20,10,45", "2:60,70,8,6,0" },
                Marks(insp, side).Select(r => $"{r.Number}:{r.CenterPositionX},{r.CenterPositionY},{r.SizeX},{r.SizeY},{r.Angle}"));
        }

        [Fact]
        public void Damage_WizardRecognizesWithEachSettingAndAppliesTheChosenOne()
        {
            var (json, net, insp) = Judged();
            string netPath = Path.GetDirectoryName(json);
            var settings = global::FacilityInspection.Properties.Settings.Default;
            // The threshold is saved here and restored in finally, because the settings object is
            // shared with the other classes.
            double cannyTL = settings.RecognizeCannyTL;
            // the detection continues on the UI thread, as under Application.Run
            var context = System.Threading.SynchronizationContext.Current;
            // Installing a Windows Forms context makes continuations post back to this thread,
            // where the DoEvents loop below runs them.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (var sections = new SectionImageDrawer { NetDataSet = net, NetPath = netPath, BlockImagePath = Path.Combine(netPath, "Image_1.png"), ImageCache = new System.Collections.Generic.Dictionary<string, Image>() })
            using (var wizard = new RecognizeWizardForm { NetDataSet = net, InspectionDataSet = insp, ViewScale = 1f, ImageCache = sections.ImageCache, NetPath = netPath, BlockImagePath = sections.BlockImagePath, SectionImageDrawer = sections })
            {
                try
                {
                    sections.PrepareImages();
                    wizard.Show();
                    // The preview controls sit inside the wizard's single TableLayoutPanel.
                    var previews = wizard.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<DamagePreviewControl>().ToList();
                    Assert.Equal(4, previews.Count);

                    // Menu items are not controls, so Get reads the wizard's private field by
                    // name.
                    Get<ToolStripMenuItem>(wizard, "検出実行ToolStripMenuItem").PerformClick();
                    // Messages are pumped for up to 60 seconds until every preview has run.
                    var until = DateTime.Now.AddSeconds(60);
                    while (!previews.All(p => p.Executed) && DateTime.Now < until)
                    {
                        Application.DoEvents();
                    }
                    Assert.All(previews, p => Assert.True(p.Executed));
                    Assert.True(Get<ToolStripMenuItem>(wizard, "適用ToolStripMenuItem").Enabled);

                    // Applying the first preview closes the wizard with OK.
                    previews[0].Controls.OfType<Button>().Single(b => b.Text == "適用").PerformClick();

                    Assert.Equal(DialogResult.OK, wizard.DialogResult);
                    var mark = insp.DeformationDataTable.Single();   // the manual S1 mark is replaced
                    Assert.Equal(new object[] { "B1", "下面部", 1 }, new object[] { mark.PartsDataTableRow.Name, mark.SectionDataTableRow.Name, mark.Number });
                    // Applying also copies that preview's Canny threshold into the shared
                    // settings.
                    Assert.Equal(WizardFirst(), settings.RecognizeCannyTL);
                }
                finally
                {
                    settings.RecognizeCannyTL = cannyTL;
                    System.Threading.SynchronizationContext.SetSynchronizationContext(context);
                }
            }
        }

        /// <summary>
        /// WizardSettings is not public, so it is reached through reflection and read as dynamic.
        /// </summary>
        private static double WizardFirst()
        {
            var wizardSettings = typeof(InspectionDataSet).Assembly.GetType("FacilityInspection.WizardSettings");
            dynamic settings = wizardSettings.GetProperty("Default").GetValue(null);
            return ((System.ComponentModel.BindingList<WizardProperties>)settings.Settings)[0].RecognizeCannyTL;
        }

        /// <summary>
        /// Reads a private field of the form by its designer name.
        /// </summary>
        private static T Get<T>(Control form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void Reports_InspectionRecordFromTemplate()
        {
            var (json, net, insp) = Judged();
            string netPath = Path.GetDirectoryName(json), output = Path.Combine(netPath, "点検診断記録表_Block1.xlsx");

            // The legend image is disposed once the export has finished.
            using (var legend = global::FacilityInspection.Properties.Resources.legend)
            {
                new ExporterAdaptor(insp, net, Levels(), netPath, Path.Combine(netPath, "Image_1.png"), legend)
                    .Export(Path.Combine(ExeDir, "Templates", "点検診断記録表テンプレート.xlsx"), output, true, false);
            }

            using (var book = new XLWorkbook(output))
            {
                var slabBeam = book.Worksheet("点検診断記録表（上部工（下面部（はり・スラブ）））");
                // Rows 26 and 27 hold S1 and B1, with columns E, G and H giving name, grade and
                // damage kind; only S1 has a mark.
                Assert.Equal(new[] { "S1|a|ひび割れ", "B1|b|" }, Enumerable.Range(26, 2).Select(r => $"{slabBeam.Cell(r, 5).GetString()}|{slabBeam.Cell(r, 7).GetString()}|{slabBeam.Cell(r, 8).GetString()}"));
                // Grade a is filled red.
                Assert.Equal(XLColor.Red, slabBeam.Cell(26, 7).Style.Fill.BackgroundColor);
                Assert.Equal(5, slabBeam.Pictures.Count);
                var pile = book.Worksheet("点検診断記録表（上部工（下面部（杭頭部）））");
                Assert.Equal("P1|c", $"{pile.Cell(26, 5).GetString()}|{pile.Cell(26, 7).GetString()}");
                Assert.Equal(4, pile.Pictures.Count);
            }
        }

        [Fact]
        public void Reports_PhotoBookFromTemplate()
        {
            var (json, net, insp) = Judged();
            string netPath = Path.GetDirectoryName(json), output = Path.Combine(netPath, "写真台帳_Block1.xlsx");
            // Picture writes a 64 × 48 test photo.
            Picture(Path.Combine(netPath, "photo1.png"), 64, 48, g => g.FillEllipse(Brushes.Blue, 10, 10, 30, 20));
            var bottom = Inspection(insp, "B1", "下面部");
            bottom.EditDamageInput = true;
            bottom.Memo = "下面にひび割れ";
            Inspection(insp, "B1", "左側側面").Level = 1;
            // The photo is linked to B1's bottom face, which makes B1 the only part with a photo.
            insp.UserImagesTable.Rows.Add(null, bottom.Id, "photo1.png");
            Inspection(insp, "S1", "床版").EditDamageInput = true;   // no photo: left out
            var bare = insp.PartsDataTable.NewPartsDataTableRow();   // no sections: left out
            bare.Block = insp.BlockDataTable[0].Id;
            bare.PartsType = 2;
            bare.Name = "B2";
            insp.PartsDataTable.Rows.Add(bare);

            new ExporterPhotoBookAdaptor(insp, netPath).Export(Path.Combine(ExeDir, "Templates", "写真台帳テンプレート.xlsx"), output);

            using (var book = new XLWorkbook(output))
            {
                var sheet = book.Worksheets.Single();
                // One sheet per part with photos, named after the part.
                Assert.Equal("B1", sheet.Name);
                Assert.Equal(new[] { "1", "B1", "a", "下面にひび割れ" }, new[] { sheet.Cell(7, 5), sheet.Cell(7, 12), sheet.Cell(7, 20), sheet.Cell(8, 5) }.Select(c => c.GetString()));
                Assert.Single(sheet.Pictures);
            }
        }

        [Theory]
        [InlineData("ja-JP")]
        [InlineData("fr-FR")]   // a decimal comma
        public void Reports_PartsAttributesCsvWithLatLonAndPartsWorkbook(string culture)
        {
            var (json, net, insp) = Judged();
            string netPath = Path.GetDirectoryName(json), csv = Path.Combine(netPath, "attributes.csv");
            Inspection(insp, "S1", "床版").Memo = "所見S1";
            // The geodetic plugin is picked by name from the discovered plugins.
            var geodetic = Plugin.PluginInfo.FindPlugins().Select(p => p.CreateInstance()).Single(p => p.Name == "世界測地系算出プラグイン");
            var date = new DateTime(2026, 4, 1);

            var adaptor = new ExportPartsAdaptor(insp, net, geodetic, netPath, date);
            string workbook = Path.Combine(netPath, "S1.xlsx");
            // The current culture is restored in finally; fr-FR writes decimals with a comma,
            // which the CSV must not pick up.
            var saved = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo(culture);
                adaptor.ExportPartsInfoExcel(insp.PartsDataTable.First(p => p.Name == "S1"), date, workbook);
                adaptor.ExportAttributesCsv(csv, p => p.Name + ".xlsx");
                // A point 2 m south of the origin with bearing 90 maps to x 2 and y 0 in the
                // rotated plane.
                var xy = PluginUtility.Laton2RotateXY(geodetic, 35.0 - 2 / 6378137.0 * 180 / Math.PI, 139.0, 90, 35.0, 139.0);
                Assert.Equal(new[] { 2.0, 0.0 }, new[] { Math.Round(xy.x, 6), Math.Round(xy.y, 6) });
            }
            finally
            {
                CultureInfo.CurrentCulture = saved;
            }

            // The CSV is Shift_JIS with CRLF line ends.
            string[] lines = File.ReadAllText(csv, Encoding.GetEncoding("Shift_JIS")).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("部材名称,劣化度,診断日,部材中心の緯度,部材中心の経度,部材中心のX座標,部材中心のY座標,属性情報ファイル名称,変換先部材名称", lines[0]);
            // S1's centre is (2 m, 2 m); its +Y axis points east (bearing 90°), so it lies 2 m east and 2 m south of the origin
            var s1 = lines[1].Split(',');
            Assert.Equal(new[] { "\"S1\"", "\"a\"", "\"2026/04/01\"" }, s1.Take(3));
            // 2 m south is 2 / 6378137 radians of latitude, checked to 7 decimals.
            Assert.Equal(35.0 - 2 / 6378137.0 * 180 / Math.PI, double.Parse(s1[3], CultureInfo.InvariantCulture), 7);
            // 2 m east is divided by the parallel's radius, 6378137 × cos 35°.
            Assert.Equal(139.0 + 2 / (6378137.0 * Math.Cos(35.0 * Math.PI / 180)) * 180 / Math.PI, double.Parse(s1[4], CultureInfo.InvariantCulture), 7);
            // Coordinates are written with three decimals whatever the culture, followed by the
            // workbook name and the target part name.
            Assert.Equal(new[] { "2.000", "2.000", "\"S1.xlsx\"", "\"S1\"" }, s1.Skip(5));
            Assert.Equal(new[] { "\"B1\"", "\"b\"" }, lines[2].Split(',').Take(2));
            // A header plus one line each for S1, B1 and P1.
            Assert.Equal(4, lines.Length);

            using (var book = new XLWorkbook(workbook))
            {
                var sheet = book.Worksheets.First();
                // Column D rows 3, 4, 5, 7 and 8 hold the number, name, type, grade and memo.
                Assert.Equal(new[] { "1", "S1", "床版", "a", "所見S1" }, new[] { 3, 4, 5, 7, 8 }.Select(r => sheet.Cell("D" + r).GetString()));
                Assert.Equal(date, sheet.Cell("D6").GetDateTime());
            }
        }

        [Fact]
        public void Reports_SummaryCsv()
        {
            var (json, net, insp) = Judged();
            string file = Path.Combine(Path.GetDirectoryName(json), "summary.csv");

            new ExportTextAdaptor(insp, Levels(), file).exportText();

            // Each part gets a line, and a beam also gets one line per face; faces without a grade
            // show "-", and only S1 counts a mark.
            Assert.Equal("部材番号,部材種類,部位,変状数,劣化度\n" +
                "S1,床版,-,1,a\n" +
                "B1,梁,-,0,b\nB1,梁(部位),梁下面,0,b\nB1,梁(部位),梁側面L,0,-\nB1,梁(部位),梁側面R,0,-\n" +
                "P1,杭頭部,-,0,c\n",
                File.ReadAllText(file, Encoding.GetEncoding("Shift_JIS")));
        }
    }
}
