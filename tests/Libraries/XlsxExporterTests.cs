/*
 * Builds minimal templates with ClosedXML, runs Exporter, PhotoBookExporter and PartsInfoExporter
 * on them, and reads the written workbooks back. The checks cover cell text, fill colours, picture
 * anchors and sizes, inserted rows and print areas. Each test instance owns a fresh temporary
 * folder holding its template, pictures and output, and Dispose removes that folder. The pictures
 * are generated in memory as plain orange PNGs, so the tests need no outside files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using XlsxExporterLibrary;
using Xunit;

namespace Tests.Libraries
{
    /// <summary>
    /// The three exporters, each on a minimal template made here with the sheet names and cells
    /// the code names; the written workbook is read back with ClosedXML.
    /// </summary>
    public class XlsxExporterTests : IDisposable
    {
        private const string HariSlabSheet = "点検診断記録表（上部工（下面部（はり・スラブ）））";
        private const string PileHeadSheet = "点検診断記録表（上部工（下面部（杭頭部）））";
        /// <summary>
        /// xUnit makes a new instance for each test, so the GUID gives each test its own empty
        /// folder and keeps tests running at the same time apart.
        /// </summary>
        private readonly string temp = Path.Combine(Path.GetTempPath(), "xlsx-" + Guid.NewGuid().ToString("N"));

        public XlsxExporterTests()
        {
            Directory.CreateDirectory(temp);
        }

        public void Dispose()
        {
            // Deleting recursively removes the template, the photos and the outputs together.
            Directory.Delete(temp, true);
        }

        private static MemoryStream Png(int width, int height)
        {
            var stream = new MemoryStream();
            using (var bmp = new Bitmap(width, height))
            {
                // The fill is completed and its Graphics released before the bitmap is encoded to
                // PNG.
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Orange);
                bmp.Save(stream, ImageFormat.Png);
            }
            // Rewinds the stream so its reader starts at the PNG header instead of at the end just
            // written.
            stream.Position = 0;
            return stream;
        }

        private string Template(Action<XLWorkbook> make)
        {
            // Every call writes to the same path in the folder, so a second call in one test would
            // overwrite the first template.
            string path = Path.Combine(temp, "template.xlsx");
            using (var book = new XLWorkbook())
            {
                make(book);
                book.SaveAs(path);
            }
            return path;
        }

        private static string[] Anchors(IXLWorksheet sheet)
        {
            // Sorting is by string, not by row, so "M14" comes before "M7"; the expected arrays in
            // the tests are written in that order.
            return sheet.Pictures.Select(p => p.TopLeftCell.Address.ToString()).OrderBy(a => a).ToArray();
        }

        private Exporter RecordExporter(int hariSlabEntries)
        {
            var exporter = new Exporter
            {
                Templatefile = Template(book =>
                {
                    // B36 gets a marker text so the row-insertion test can see it pushed down to
                    // B37.
                    book.AddWorksheet(HariSlabSheet).Cell("B36").Value = "所見";
                    book.AddWorksheet(PileHeadSheet);
                }),
                Outputfile = Path.Combine(temp, "点検診断記録表_Block1.xlsx"),
                Henjo_HariSlab = Png(300, 150),
                HariPosition_HariSlab = Png(300, 150),
                EvaluationList_HariSlab = Png(300, 150),
                SyobanPosition_HariSlab = Png(300, 150),
                Henjo_PileHead = Png(300, 150),
                PileHeadPosition_PileHead = Png(300, 150),
                EvaluationList_PileHead = Png(300, 150),
                LegendMap = new Bitmap(Png(40, 60)),
            };
            // Only the first entry gets level "a" and the rest get "b". The pile-head list gets a
            // single entry with level "c" and a null finding.
            for (int i = 0; i < hariSlabEntries; i++)
            {
                exporter.TextListHariSlab.Add(new ResultText("部位" + i, i == 0 ? "a" : "b", "所見" + i));
            }
            exporter.TextListPileHead.Add(new ResultText("杭1", "c", null));
            return exporter;
        }

        [Fact]
        public void Exporter_WritesTheResultsAndPicturesIntoBothSheets()
        {
            Exporter exporter = RecordExporter(2);

            exporter.OutputResults();

            using (var book = new XLWorkbook(exporter.Outputfile))
            {
                var hariSlab = book.Worksheet(HariSlabSheet);
                Assert.Equal(new[] { "部位0", "a", "所見0" }, new[] { "E26", "G26", "H26" }.Select(c => hariSlab.Cell(c).GetString()));
                Assert.Equal(new[] { "部位1", "b", "所見1" }, new[] { "E27", "G27", "H27" }.Select(c => hariSlab.Cell(c).GetString()));
                // Level "a" is expected to give a red fill; on the pile-head sheet below, level
                // "c" gives a DeepSkyBlue one.
                Assert.Equal(XLColor.Red, hariSlab.Cell("G26").Style.Fill.BackgroundColor);
                // Four streams were set for the beam-and-slab sheet and three for the pile head,
                // plus one legend bitmap. The test expects five pictures on the first sheet and
                // four on the second.
                Assert.Equal(new[] { "M14", "M7", "R7", "T14", "T7" }, Anchors(hariSlab));

                var pileHead = book.Worksheet(PileHeadSheet);
                // The null finding is expected to be written as "-".
                Assert.Equal(new[] { "杭1", "c", "-" }, new[] { "E26", "G26", "H26" }.Select(c => pileHead.Cell(c).GetString()));
                Assert.Equal(XLColor.DeepSkyBlue, pileHead.Cell("G26").Style.Fill.BackgroundColor);
                Assert.Equal(new[] { "M14", "M7", "R7", "T7" }, Anchors(pileHead));
            }
        }

        [Fact]
        public void Exporter_MoreThanTwentyResults_InsertsRowsBelowTheFirstOne()
        {
            // 22 entries: 11 rows a block, one row more than the template's 10.
            Exporter exporter = RecordExporter(22);

            exporter.OutputResults();

            using (var book = new XLWorkbook(exporter.Outputfile))
            {
                var sheet = book.Worksheet(HariSlabSheet);
                // Entries fill E26 downward and then continue in column M. With 11 to a block, 部位0
                // to 部位10 take E26 to E36, and 部位11 to 部位21 take M26 to M36.
                Assert.Equal("部位10", sheet.Cell("E36").GetString());
                Assert.Equal("部位11", sheet.Cell("M26").GetString());
                Assert.Equal("部位21", sheet.Cell("M36").GetString());
                // One inserted row moves the template's marker from B36 to B37.
                Assert.Equal("所見", sheet.Cell("B37").GetString());
                // The inserted row 27 is expected to take the height of row 26.
                Assert.Equal(sheet.Row(26).Height, sheet.Row(27).Height);
            }
        }

        [Fact]
        public void PhotoBookExporter_MakesASheetPerPartWithItsHeaderAndPhotos()
        {
            string template = Template(book => book.AddWorksheet("BASE"));
            string photos = Path.Combine(temp, "photos");
            Directory.CreateDirectory(photos);
            var files = new List<string>();
            for (int i = 1; i <= 7; i++)
            {
                using (var bmp = new Bitmap(Png(800, 600)))
                {
                    bmp.Save(Path.Combine(photos, "p" + i + ".jpg"), ImageFormat.Jpeg);
                }
                files.Add("p" + i + ".jpg");
            }
            string output = Path.Combine(temp, "写真帳_Block5.xlsx");
            // The part names are given with id 2 before id 1, yet the sheets are expected in id
            // order, 主桁G1 then 床版S1. BASE is the sheet copied for each part, as the next test
            // shows by leaving it out.
            var exporter = new PhotoBookExporter(template, output, photos)
            {
                BlockNumber = 5,
                dicPartsID2Name = new Dictionary<int, string> { { 2, "床版S1" }, { 1, "主桁G1" } },
                dicParts2Level = new Dictionary<string, string> { { "主桁G1", "b" } },
                dicParts2InspMemo = new Dictionary<string, string> { { "主桁G1", "ひび割れ\n漏水" } },
                dicParts2arPhotoFiles = new Dictionary<string, List<string>> { { "主桁G1", files } },
            };

            exporter.OutputResults();

            using (var book = new XLWorkbook(output))
            {
                Assert.Equal(new[] { "主桁G1", "床版S1" }, book.Worksheets.Select(s => s.Name));
                var sheet = book.Worksheet("主桁G1");
                // The header holds the block number in E7, the part name in L7, its level in T7
                // and its memo in E8, with the line break kept.
                Assert.Equal(new[] { "5", "主桁G1", "b", "ひび割れ\n漏水" }, new[] { "E7", "L7", "T7", "E8" }.Select(c => sheet.Cell(c).GetString()));
                // Six photos a page, in the frames B11:M20, N11:Y20, … B31:M40, N31:Y40; the 7th on page 2.
                var frames = new[] { "B11:M20", "N11:Y20", "B21:M30", "N21:Y30", "B31:M40", "N31:Y40", "B51:M60" };
                // The test relies on picture Ids following the order in which the photos were
                // placed, so that each picture pairs with its frame.
                var pictures = sheet.Pictures.OrderBy(p => p.Id).ToList();
                Assert.Equal(frames.Length, pictures.Count);
                for (int i = 0; i < frames.Length; i++)
                {
                    // Each page is 40 rows, so the seventh photo's frame B51:M60 is the first
                    // frame, B11:M20, moved down by 40.
                    Assert.True(sheet.Range(frames[i]).Contains(pictures[i].TopLeftCell), frames[i] + " " + pictures[i].TopLeftCell.Address);
                }
                // 床版S1 has no level, memo or photo entries, so its T7 is expected to be empty and
                // the sheet to hold no pictures.
                Assert.Equal(new[] { "", "床版S1" }, new[] { "T7", "L7" }.Select(c => book.Worksheet("床版S1").Cell(c).GetString()));
                Assert.Empty(book.Worksheet("床版S1").Pictures);
            }
            // One print area a page (read from the file: ClosedXML does not read several back).
            using (var doc = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(output, false))
            {
                // Seven photos at six a page make two pages, rows 1 to 40 and 41 to 80, each with
                // its own print area.
                Assert.Contains("主桁G1!$A$1:$Z$40,主桁G1!$A$41:$Z$80", doc.WorkbookPart.Workbook.DefinedNames.InnerText);
            }
        }

        [Fact]
        public void PhotoBookExporter_TemplateWithoutBaseSheet_SaysTheCopyFailed()
        {
            // The only sheet is ひな形 and there is no BASE sheet, so the copy for 主桁G1 cannot be
            // made and OutputResults is expected to throw.
            string template = Template(book => book.AddWorksheet("ひな形"));
            var exporter = new PhotoBookExporter(template, Path.Combine(temp, "写真帳_Block1.xlsx"), temp)
            {
                dicPartsID2Name = new Dictionary<int, string> { { 1, "主桁G1" } },
                dicParts2Level = new Dictionary<string, string>(),
                dicParts2InspMemo = new Dictionary<string, string>(),
                dicParts2arPhotoFiles = new Dictionary<string, List<string>>(),
            };

            var e = Assert.ThrowsAny<Exception>(() => exporter.OutputResults());
            Assert.Contains("ひな形シートの複製に失敗しました。", e.Message);
        }

        [Fact]
        public void PartsInfoExporter_WritesThePartAndStacksItsPhotos()
        {
            string template = Template(book => book.AddWorksheet("部材属性").Column("D").Width = 50);
            var photos = new List<string>();
            for (int i = 1; i <= 2; i++)
            {
                string path = Path.Combine(temp, "photo" + i + ".png");
                // Each photo is a 500×270 PNG written to disk, since PartsInfo takes file paths
                // rather than streams.
                using (var png = Png(500, 270)) File.WriteAllBytes(path, png.ToArray());
                photos.Add(path);
            }
            string output = Path.Combine(temp, "部材属性_G1.xlsx");
            var parts = new PartsInfoExporter.PartsInfo
            {
                BlockNumber = 2,
                Name = "主桁G1",
                PartsTypeName = "梁部",
                InspectionDate = new DateTime(2024, 5, 6),
                Level = "b",
                Memo = "ひび割れ",
                ImagePaths = photos,
            };

            new PartsInfoExporter(template).Export(parts, output);

            using (var book = new XLWorkbook(output))
            {
                var sheet = book.Worksheet(1);
                // D3 to D8 hold, in order, the block number, name, type name, inspection date,
                // level and memo. The date in D6 is checked separately as a DateTime.
                Assert.Equal(new[] { "2", "主桁G1", "梁部", "b", "ひび割れ" }, new[] { "D3", "D4", "D5", "D7", "D8" }.Select(c => sheet.Cell(c).GetString()));
                Assert.Equal(new DateTime(2024, 5, 6), sheet.Cell("D6").GetValue<DateTime>());
                // The two photos are stacked in column D, the second nine rows below the first.
                Assert.Equal(new[] { "D14", "D23" }, Anchors(sheet));
                // Each picture is expected at 250×135, half the 500×270 source in both directions.
                Assert.All(sheet.Pictures, p => Assert.Equal(new[] { 250, 135 }, new[] { p.Width, p.Height }));
            }
        }
    }
}
