/*
 * Writes part attributes to a Shift_JIS CSV and writes each part's details through an Excel
 * template exporter. Both outputs draw on the inspection data set, and the CSV also looks up
 * world-coordinate bounds in the net data set. The constructor computes, for every part that has
 * inspections, the level that comes first under LevelComparer. It also creates the template
 * exporter from a path beside the executing assembly. Both exports turn that level into a letter
 * through levelTitles, and the geodetic plugin turns a part's centre into latitude and longitude.
 */
using Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace FacilityInspection
{
    public class ExportPartsAdaptor
    {
        InspectionDataSet inspectionDataset;
        NetDataSet netDataset;

        /// <summary>
        /// Fields are joined with commas and rows end with CRLF, because NewLine is set on the
        /// writer.
        /// </summary>
        string delimiter = ",";
        string rowDelimiter = "\r\n";
        string imageDir = "";
        const string BUZAI_EXCEL_TEMPLATE_PATH = @"Resources\部材属性テンプレート.xlsx";
        /// <summary>
        /// Each {0} is replaced by the delimiter, giving nine header columns that match the nine
        /// values added for every row.
        /// </summary>
        const string PARTS_ATTRIBUTE_CSV_HEADER = @"部材名称{0}劣化度{0}診断日{0}部材中心の緯度{0}部材中心の経度{0}部材中心のX座標{0}部材中心のY座標{0}属性情報ファイル名称{0}変換先部材名称";
        /// <summary>
        /// Latitude and longitude get eight decimal places and X/Y coordinates get three, and both
        /// always use the invariant culture's decimal point.
        /// </summary>
        const string DECIMAL_NUMBER_FORMAT_LATLON = "0.00000000";
        const string DECIMAL_NUMBER_FORMAT_COORD = "0.000";

        public ExportPartsAdaptor(InspectionDataSet inspectionDataset, NetDataSet netDataset, Plugin.IPlugin geodeticPlugin, string imageDir, DateTime? inspectionDate)
        {
            this.inspectionDataset = inspectionDataset;
            this.netDataset = netDataset;
            this.geodeticPlugin = geodeticPlugin;
            this.imageDir = imageDir;
            this.inspectionDate = inspectionDate;

            // Parts with no inspection rows get no entry here. Which level counts as the first for
            // a part is decided entirely by LevelComparer's order.
            maxLevelInParts = inspectionDataset.InspectionDataTable.GroupBy(i => i.PartsDataTableRow).ToDictionary(parts => parts.Key.Id,
                parts => parts.OrderBy(item => item.Level, new LevelComparer()).First().Level);

            string exeDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The template path is relative to the program's folder, and backslashes are turned
            // into the platform separator so that it also resolves where '/' is used.
            partsInfoExporter = new XlsxExporterLibrary.PartsInfoExporter(Path.Combine(exeDirectory, BUZAI_EXCEL_TEMPLATE_PATH.Replace('\\', Path.DirectorySeparatorChar)));
        }
        
        /// <summary>
        /// 属性情報csv出力
        /// </summary>
        /// <param name="path"></param>
        /// <param name="partsFilenameGetter"></param>
        public void ExportAttributesCsv(string path, Func<InspectionDataSet.PartsDataTableRow, string> partsFilenameGetter)
        {
            // The file is overwritten, not appended to.
            using (var attrCsvSw = new StreamWriter(path, false, Encoding.GetEncoding("Shift_JIS")))
            {
                attrCsvSw.NewLine = rowDelimiter;

                attrCsvSw.WriteLine(string.Format(PARTS_ATTRIBUTE_CSV_HEADER, delimiter));

                foreach (InspectionDataSet.PartsDataTableRow parts in inspectionDataset.PartsDataTable)
                {
                    var row = new List<string>();
                    row.Add($"\"{parts.Name}\"");

                    //部材単位の最小劣化点
                    string degreesStr = "";
                    // A part with no inspections, or with a level not found in levelTitles, writes
                    // an empty quoted field.
                    if (maxLevelInParts.ContainsKey(parts.Id))
                    {
                        int degrees = maxLevelInParts[parts.Id];
                        levelTitles.TryGetValue(degrees, out degreesStr);
                    }
                    row.Add($"\"{degreesStr}\"");

                    // The date comes from the constructor field, and a null date makes .Value
                    // throw here on the first part.
                    row.Add($"\"{inspectionDate.Value.ToString("yyyy/MM/dd")}\"");

                    string latStr = "", lonStr = "";
                    string xCoord = "", yCoord = "";
                    PointD latLon = new PointD();
                    PointD coordXY = new PointD();
                    // If the plugin or either matching row is missing, the latitude, longitude and
                    // X/Y columns stay empty. These four columns are written unquoted, while the
                    // others are quoted.
                    if (getPartsLatLon(parts, ref latLon, ref coordXY))
                    {
                        // Latitude is taken from y and longitude from x of the point returned by
                        // the plugin.
                        latStr = string.Format(CultureInfo.InvariantCulture, "{0:" + DECIMAL_NUMBER_FORMAT_LATLON + "}", latLon.y);
                        lonStr = string.Format(CultureInfo.InvariantCulture, "{0:" + DECIMAL_NUMBER_FORMAT_LATLON + "}", latLon.x);

                        //小数点以下3桁まで0で埋める
                        xCoord = string.Format(CultureInfo.InvariantCulture, "{0:" + DECIMAL_NUMBER_FORMAT_COORD + "}", coordXY.x);
                        yCoord = string.Format(CultureInfo.InvariantCulture, "{0:" + DECIMAL_NUMBER_FORMAT_COORD + "}", coordXY.y);
                    }
                    row.Add(latStr);
                    row.Add(lonStr);
                    row.Add(xCoord);
                    row.Add(yCoord);

                    // A null file name from the caller becomes an empty quoted field.
                    string partsfileName = partsFilenameGetter.Invoke(parts) ?? "";
                    row.Add($"\"{partsfileName}\"");    //属性情報ファイル名称
                    row.Add($"\"{parts.Name}\"");     //変換先部材名称


                    attrCsvSw.WriteLine(string.Join(delimiter, row));
                }
            }
        }

        /// <summary>
        /// 部材の中心実空間によりX,Y座標とを取得
        /// </summary>
        private bool getPartsLatLon(InspectionDataSet.PartsDataTableRow parts, ref PointD latlon, ref PointD coordXY)
        {
            // The part's block and the part itself are matched by Id against the net data set's
            // tables.
            var blockRow = netDataset.BlockDataTable.FirstOrDefault(b => b.Id == parts.BlockDataTableRow.Id);
            var partsRow = netDataset.PartsDataTable.FirstOrDefault(p => p.Id == parts.Id);

            if (geodeticPlugin != null && blockRow != null && partsRow != null)
            {
                try
                {
                    // The centre is the midpoint of the world bounds divided by 1000; for example,
                    // a minimum of 2000 and a maximum of 4000 give 3.000.
                    coordXY.x = (partsRow.WorldCoordMinX + partsRow.WorldCoordMaxX) / 2.0 / 1000.0;
                    coordXY.y = (partsRow.WorldCoordMinY + partsRow.WorldCoordMaxY) / 2.0 / 1000.0;
                    // The conversion uses the block's direction and origin latitude and longitude.
                    latlon = PluginUtility.Rotate2Laton(
                        geodeticPlugin, coordXY.x, coordXY.y,
                        blockRow.GeodeticDirection,
                        blockRow.GeodeticOriginLatitude,
                        blockRow.GeodeticOriginLongitude);
                    return true;
                }
                catch (System.Runtime.Serialization.SerializationException e)
                {
                    throw new ApplicationException("世界測地系算出プラグインの実行中に問題が発生しました。", e);
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the inspectionDate passed in here, not the one given to the constructor.
        /// </summary>
        public void ExportPartsInfoExcel(InspectionDataSet.PartsDataTableRow parts, DateTime? inspectionDate, string path)
        {

            var info = new XlsxExporterLibrary.PartsInfoExporter.PartsInfo();

            info.BlockNumber = parts.BlockDataTableRow.Number;
            info.Name = parts.Name ?? string.Empty;
            info.PartsTypeName = parts.IsPartsTypeNameNull() ? string.Empty : parts.PartsTypeName;
            info.InspectionDate = inspectionDate;

            string levelStr;
            // If the part has no inspections, Level is left unset on the info object.
            if (maxLevelInParts.ContainsKey(parts.Id))
            {
                int degrees = maxLevelInParts[parts.Id];
                levelTitles.TryGetValue(degrees, out levelStr);
                info.Level = levelStr;
            }

            // Only the first inspection row for the part supplies the memo and the images.
            InspectionDataSet.InspectionDataTableRow inspection = 
                inspectionDataset.InspectionDataTable.FirstOrDefault(i => i.Parts == parts.Id);

            if (inspection != null)
            {
                info.Memo = inspection.IsMemoNull() ? "" : inspection.Memo;

                var images = inspectionDataset.UserImagesTable.Where(im => im.Inspection == inspection.Id);
                // Image file names are joined to imageDir to form full paths.
                info.ImagePaths = images.Select(img=>System.IO.Path.Combine(imageDir, img.FileName)).ToList();
            }

            try
            {
                partsInfoExporter.Export(info, path);
            }
            catch (System.IO.FileNotFoundException e)
            {
                throw new ApplicationException("部材情報ファイルの出力中に問題が発生しました。", e);
            }
        }

        Plugin.IPlugin geodeticPlugin;


        /// <summary>
        /// Shared by every instance, this maps level constants to the letters that are written to
        /// the outputs.
        /// </summary>
        private static Dictionary<int, string> levelTitles = new Dictionary<int, string> { { InspectionDataSetUtils.LEVEL_a, "a" }, { InspectionDataSetUtils.LEVEL_b, "b" }, { InspectionDataSetUtils.LEVEL_c, "c" }, { InspectionDataSetUtils.LEVEL_d, "d" }, { InspectionDataSetUtils.LEVEL_none, "-" } };
        /// <summary>
        /// 部材単位に利用できる最悪の点検結果を記録するための辞書
        /// </summary>
        private Dictionary<int, int> maxLevelInParts;
        /// <summary>
        /// 属性情報Excel出力[更新時注意]
        /// </summary>
        private XlsxExporterLibrary.PartsInfoExporter partsInfoExporter;

        private DateTime? inspectionDate;
    }
}
