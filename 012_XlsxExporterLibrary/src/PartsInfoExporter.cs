/*
 * Fills the first sheet of a template workbook with one part's details and photos, and saves it to
 * a given path. Export writes the fields into column D, rows 3 to 8. It then places each image in
 * its own nine-row band starting at row 14, sizes it with getAdjustedImageSize to fit 250 by 135
 * pixels, and draws borders around the band. A left border and a bottom border then close the
 * image area. The template is opened afresh on each Export call.
 */
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace XlsxExporterLibrary
{
    public class PartsInfoExporter
    {
        private string templatePath;
        /// <summary>
        /// Image bounding box in pixels; IMAGE_CELL_ROWS is the height of each image band in rows,
        /// and IMAGE_MARGIN the pixel inset from the band's D cell.
        /// </summary>
        const int IMAGE_MAX_WIDTH = 250;
        const int IMAGE_MAX_HEIGHT = 135;
        const int IMAGE_MARGIN = 10;
        const int IMAGE_CELL_ROWS = 9;
        public PartsInfoExporter(string templatePath)
        {
            this.templatePath = templatePath;
        }

        /// <summary>
        /// InspectionDate is written only when it has a value, and a null ImagePaths adds no
        /// images.
        /// </summary>
        public class PartsInfo
        {
            public int? BlockNumber { get; set; }
            public string Name { get; set; }
            public string PartsTypeName { get; set; }
            public DateTime? InspectionDate { get; set; }
            public string Level { get; set; }
            public string Memo { get; set; }
            public List<string> ImagePaths { get; set; }
        }

        private static string stringForExcel(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return value ?? "";
        }

        /// <summary>
        /// Marks the cell as text so the value is kept as typed, and returns the cell so the value
        /// can be assigned in the same expression.
        /// </summary>
        private static IXLCell setStringFormat(IXLCell cell)
        {
            cell.Style.NumberFormat.Format = "@";
            return cell;
        }
        public void Export(PartsInfo parts, string outPath)
        {
            using (var book = new XLWorkbook(this.templatePath))
            {
                // Only the first worksheet is filled; other sheets are saved unchanged.
                var sheet = book.Worksheets.First<IXLWorksheet>();

                sheet.Cell("D3").Value = parts?.BlockNumber;

                setStringFormat(sheet.Cell("D4")).Value = parts?.Name;

                sheet.Cell("D5").Value = parts?.PartsTypeName;

                if (parts != null && parts.InspectionDate.HasValue)
                {
                    // Formatted with the invariant culture, so the slash separator does not depend
                    // on the current culture.
                    sheet.Cell("D6").Value = parts.InspectionDate.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
                }

                setStringFormat(sheet.Cell("D7")).Value = parts?.Level;

                setStringFormat(sheet.Cell("D8")).Value = parts?.Memo;

                // 画像を追記する
                int imageCount = 0;
                parts?.ImagePaths?.ForEach((p) =>
                {
                    // Bands start at row 14 and step 9 rows, so the third image (imageCount 2)
                    // goes to row 32.
                    var cellRow = 14 + (imageCount * IMAGE_CELL_ROWS);
                    var cell = sheet.Cell("D" + cellRow);
                    
                    // 画像を挿入する
                    var image = sheet.AddPicture(p).WithPlacement(XLPicturePlacement.FreeFloating);
                    // 画像を縮小する
                    var newSize = getAdjustedImageSize(image.OriginalWidth, image.OriginalHeight);
                    image.WithSize(newSize.Item1, newSize.Item2);
                    // 自セル左上にマージンをもって画像を移動させる
                    image.MoveTo(cell, IMAGE_MARGIN, IMAGE_MARGIN);

                    // Outlines columns B-C and column D of the band separately, for example rows
                    // 14 to 22 for the first image.
                    var box = sheet.Range("B" + cellRow + ":C" + (cellRow + IMAGE_CELL_ROWS - 1));
                    box.Style.Border.OutsideBorder = XLBorderStyleValues.Thin;

                    var leftLine = sheet.Range("D" + cellRow + ":D" + (cellRow + IMAGE_CELL_ROWS - 1));
                    leftLine.Style.Border.OutsideBorder = XLBorderStyleValues.Thin;

                    imageCount++;

                });

                // 一番下の左と下を下線でケアする
                var lastRow = imageCount > 0 ? 14 + (imageCount * IMAGE_CELL_ROWS) - 1 : 22;
                // lastRow is the bottom of the last band: two images end at 14 + 18 - 1 = 31, and
                // with no images the empty band ending at row 22 is still closed.
                var bottomLine = sheet.Range("A14:A" + lastRow);
                bottomLine.Style.Border.LeftBorder = XLBorderStyleValues.Thin;

                var lastCell = sheet.Cell("A" + lastRow);
                lastCell.Style.Border.BottomBorder = XLBorderStyleValues.Thin;

                // 保存
                book.SaveAs(outPath);
            }
        }

        /// <summary>
        /// Scales by the smaller ratio so the result fits both limits and keeps its aspect ratio,
        /// enlarging small images too: 1000x500 gives ratios 0.25 and 0.27, hence 250x125, and
        /// 100x50 gives 2.5 and 2.7, also 250x125; results are truncated to whole pixels.
        /// </summary>
        private Tuple<int, int> getAdjustedImageSize(int originWidth, int originHeight)
        {
            var widthRatio = (double)IMAGE_MAX_WIDTH / originWidth;
            var heightRatio = (double)IMAGE_MAX_HEIGHT / originHeight;
            var ratio = widthRatio < heightRatio ? widthRatio : heightRatio;

            var width = (int)(originWidth * ratio);
            var height = (int)(originHeight * ratio);

            return new Tuple<int, int>(width, height);
        }
    }
}
