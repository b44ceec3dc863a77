/*
 * Exports an inspection summary as a Shift-JIS comma-separated text file. The constructor stores
 * the inspection data set, the view data set and the output path. exportText builds intermediate
 * rows by joining inspection, parts, level and deformation tables, and passes them to
 * SummaryDataCreater to get summary rows. It then formats those rows as a header line plus one
 * line per row and writes the text, replacing any existing file.
 */
using FacilityInspection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace FacilityInspection
{
    class ExportTextAdaptor
    {
        private string ExportFilePath;
        private InspectionDataSet inspectionDataSet;  
        private ViewDataSet viewDataSet;
        private string delimiter = ",";
        /// <summary>
        /// The order of these header names must match the order in which createExportText appends
        /// each row's five fields.
        /// </summary>
        private List<string> columnNames = new List<string>() { "部材番号", "部材種類", "部位", "変状数", "劣化度" };

        public ExportTextAdaptor(InspectionDataSet InspectionDataSet, ViewDataSet ViewDataSet, string Filename)
        {
            this.inspectionDataSet = InspectionDataSet;
            this.viewDataSet = ViewDataSet;
            this.ExportFilePath = Filename;
        }
        public void exportText()
        {
            // A new creator is used on each call, so rows from an earlier export do not carry
            // over.
            SummaryDataCreater summaryDataCreater = new SummaryDataCreater();
            // BuildPreSummaryData returns a deferred query, so all its joins actually run here,
            // when AddRange enumerates them.
            summaryDataCreater.PreSummaryDataList.AddRange(BuildPreSummaryData());
            List<SummaryData> summaryDataList = summaryDataCreater.createSummaryData();
            string exportText = this.createExportText(summaryDataList);
            this.exportToFile(exportText);            
        }

        private void exportToFile(String ExportText)
        {
            // Passing false for append truncates an existing file rather than adding to it.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ExportFilePath, false, Encoding.GetEncoding("shift_jis")))
            {
                try
                {
                    sw.Write(ExportText);
                    sw.Close();
                }
                finally
                {
                    sw.Close();
                }
            }            
        }

        private string createExportText(List<SummaryData> dataList)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string columnName in columnNames)
            {
                // The last name is detected by comparing text, so with these five names the header
                // is 部材番号,部材種類,部位,変状数,劣化度 with no trailing delimiter.
                if(columnName.CompareTo(columnNames.Last()) == 0)
                {
                    sb.Append(columnName);
                }
                else
                {
                    sb.Append(columnName);
                    sb.Append(delimiter);
                }
                
            }
            // Lines end with a bare line feed, not a carriage return plus line feed.
            sb.Append("\n");
            foreach (SummaryData summaryData in dataList)
            {
                sb.Append(summaryData.partsName);
                sb.Append(delimiter);
                sb.Append(summaryData.partsType);
                sb.Append(delimiter);
                sb.Append(summaryData.sectionName);
                sb.Append(delimiter);
                sb.Append(summaryData.deformationNumber);
                sb.Append(delimiter);
                sb.Append(summaryData.deformationLevel);
                sb.Append("\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Produces one PreSummaryData per inspection row that has a matching part and level. Each
        /// carries the page's deformation count, the part's total deformation count and the part's
        /// overall level name.
        /// </summary>
        private IEnumerable<PreSummaryData> BuildPreSummaryData()
        {
            // Each part's level is whichever of its inspection levels levelComparer sorts first,
            // so the comparer's ordering decides which level counts as the maximum.
            LevelComparer levelComparer = new LevelComparer();

            //部材ごとのレベル
            var inspectionPartsQuery = from partsInspectionRow in
                                       (from inspectionRow in this.inspectionDataSet.InspectionDataTable.AsEnumerable()
                                        where inspectionRow.PartsDataTableRow != null
                                        group inspectionRow by inspectionRow.PartsDataTableRow)
                                       select new { Key = partsInspectionRow.Key, PartsName = partsInspectionRow.Key.Name, Level = partsInspectionRow.OrderBy(item => item.Level, levelComparer).First().Level };

            //1ページの画像単位で計算
            var deformationS_Query = from deformationInspectionRow in (from deformationRow in this.inspectionDataSet.DeformationDataTable.AsEnumerable().Where(x => x.RowState != System.Data.DataRowState.Deleted) group deformationRow by deformationRow.Inspection)
                                     select new { Id = deformationInspectionRow.Key, deformationNum = deformationInspectionRow.Count() };
            //部材単位で計算
            var deformationP_Query = from deformationPartsRow in (from deformationRow in this.inspectionDataSet.DeformationDataTable.AsEnumerable().Where(x => x.RowState != System.Data.DataRowState.Deleted) group deformationRow by deformationRow.Parts)
                                     select new { Id = deformationPartsRow.Key, deformationNum = deformationPartsRow.Count() };

            // Deformation counts are left-joined and default to 0, while parts and levels are
            // inner joins, so an inspection row without a matching part or level is dropped.
            // Deleted deformation rows are excluded from both counts. For example, a page with 2
            // deformations, on a part that has 5 across all its pages, yields counts 2 and 5.
            var query = from inspectionRow in this.inspectionDataSet.InspectionDataTable.AsEnumerable()
                        //1ページの画像の変状
                        join deformationS in deformationS_Query.AsEnumerable()
                        on inspectionRow.Id equals deformationS.Id into defRows
                        from defRow in defRows.DefaultIfEmpty()

                        join partsRow in this.inspectionDataSet.PartsDataTable.AsEnumerable()
                        on inspectionRow.Parts equals partsRow.Id
                        join levelRow in this.viewDataSet.LevelDataTable.AsEnumerable()
                        on inspectionRow.Level equals levelRow.Id
                        //部材ごとの変状数
                        join deformationP in deformationP_Query.AsEnumerable()
                        on partsRow.Id equals deformationP.Id into defPartsRows
                        from defPartsRow in defPartsRows.DefaultIfEmpty()

                        //部位ごとに調査が複数ページある場合に最大レベルを取り出す
                        join maxLevelInParts in inspectionPartsQuery.AsEnumerable()
                        on partsRow.Id equals maxLevelInParts.Key.Id into levelPartsRows
                        from levelPartsRow in levelPartsRows.DefaultIfEmpty()

                        join maxLevelRow in this.viewDataSet.LevelDataTable.AsEnumerable()
                        on levelPartsRow.Level equals maxLevelRow.Id

                        select new PreSummaryData(partsRow.Name, partsRow.PartsTypeName, inspectionRow.SectionName,
                        defRow != null ? defRow.deformationNum : 0, levelRow.Name, defPartsRow != null ? defPartsRow.deformationNum : 0, maxLevelRow != null ? maxLevelRow.Name : "-");

            // The query is returned unevaluated, so it reads the tables' contents at the moment it
            // is enumerated, not when this method runs.
            return query;
        }

    }
}
