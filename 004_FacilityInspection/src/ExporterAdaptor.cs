/*
 * Builds a spreadsheet report from inspection data. Export first has DeformationDrawer render
 * seven PNG images into in-memory streams. It then fills an Exporter with those streams, a copy of
 * the legend bitmap and result-text rows from BuildResultText, and calls OutputResults to write
 * the output file from the template. Every stream must be filled by Save before OutputResults
 * runs. The streams are disposed once the using blocks end.
 */
namespace FacilityInspection {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using XlsxExporterLibrary;
    using System.Drawing;
    using System.Data;
    using System.IO;
    using System.Drawing.Imaging;

    /// <summary>
    /// Holds the data sets, paths and legend bitmap given to the constructor, which Export and
    /// BuildResultText read but never reassign.
    /// </summary>
    class ExporterAdaptor {
        InspectionDataSet inspectionDataSet;
        NetDataSet        netDataSet;
        ViewDataSet       viewDataSet;
        String            netPath;
        String            blockImagePath;
        Bitmap            legendBmp;

      public ExporterAdaptor(
          InspectionDataSet inspectionDataSet,
          NetDataSet        netDataSet,
          ViewDataSet       viewDataSet,
          String            netPath, 
          String            blockImagePath, 
          Bitmap            legendBmp
      ) {
          this.inspectionDataSet = inspectionDataSet;
          this.netDataSet        = netDataSet;
          this.viewDataSet       = viewDataSet;
          this.netPath           = netPath;
          this.blockImagePath    = blockImagePath;
          this.legendBmp         = legendBmp;
      }

      public void Export(
          String templateFile, 
          String outputFile, 
          Boolean showPictureFlag,
          Boolean update2021Plugin
      ) {
          // Passed unchanged to DeformationDrawer.Save as its scale argument.
          var scale = 24f;


        // The seven streams stay open only until OutputResults returns and are disposed
        // afterwards, so the exporter can read them only during that call.
        using (var henjo_HariSlab = new System.IO.MemoryStream())
        using (var evaluationList_HariSlab = new System.IO.MemoryStream()) 
        using (var hariPosition_HariSlab = new System.IO.MemoryStream()) 
        using (var syobanPosition_HariSlab = new System.IO.MemoryStream()) 
        using (var henjo_PileHead = new System.IO.MemoryStream())
        using (var pileHeadPosition_PileHead = new System.IO.MemoryStream())
        using (var evaluationList_PileHead = new System.IO.MemoryStream()) {

            // Built in the Excel drawer status; the two null arguments are passed as they stand.
            var printerImage = new DeformationDrawer(
                inspectionDataSet,
                null, 
                netDataSet,
                viewDataSet,
                netPath,
                blockImagePath, 
                DeformationDrawer.DrawerStatus.Excel,
                null);

            // Fills each stream with a PNG image. All seven arguments are MemoryStreams, so the
            // compiler will not catch a swapped order; it must match Save's parameter order
            // exactly.
            printerImage.Save(
                henjo_HariSlab,
                evaluationList_HariSlab,
                hariPosition_HariSlab,
                syobanPosition_HariSlab, 
                henjo_PileHead, 
                pileHeadPosition_PileHead, 
                evaluationList_PileHead,
                ImageFormat.Png, showPictureFlag, scale, update2021Plugin);

            // The exporter gets a clone that is disposed after export, so the legendBmp field
            // itself is never disposed here and can be reused by later Export calls.
            using (var legendClone = (Bitmap)legendBmp.Clone()) {
                var exporter = new Exporter {
                    Templatefile = templateFile,
                    Outputfile   = outputFile
                };

                // Part type names are matched exactly against PartsTypeDataTableRow.Name. The
                // HariSlab list covers two types and the PileHead list covers one. The query is
                // deferred and is only evaluated when AddRange enumerates it.
                exporter.TextListHariSlab.AddRange(
                    BuildResultText(new String[] { "梁部", "床版" })
                );
                exporter.TextListPileHead.AddRange(
                    BuildResultText(new String[] { "杭頭部" })
                );

                exporter.Henjo_HariSlab             = henjo_HariSlab;
                exporter.EvaluationList_HariSlab    = evaluationList_HariSlab;
                exporter.HariPosition_HariSlab      = hariPosition_HariSlab;
                exporter.SyobanPosition_HariSlab    = syobanPosition_HariSlab;

                exporter.Henjo_PileHead             = henjo_PileHead;
                exporter.PileHeadPosition_PileHead  = pileHeadPosition_PileHead;
                exporter.EvaluationList_PileHead    = evaluationList_PileHead;
                exporter.LegendMap                  = legendClone;

                exporter.OutputResults();                 
            }
          }
      }

      /// <summary>
      /// Returns one row per part of the given types: the part name, its level name and a
      /// space-joined list of the deformation kinds recorded on that part.
      /// </summary>
      public IEnumerable<ResultText> BuildResultText(String[] targetPartsType) {
          var levelComparer = new LevelComparer();

          // Groups inspection rows by part. GroupBy yields only non-empty groups, so First cannot
          // fail. The level kept is whichever one LevelComparer sorts first.
          var tempPartSelect = 
            inspectionDataSet.InspectionDataTable.AsEnumerable()
                .Where(inspectionRow =>
                    targetPartsType.Contains(inspectionRow.PartsDataTableRow.PartsTypeDataTableRow.Name)
                )
                .GroupBy(inspectionRow => inspectionRow.PartsDataTableRow)
                .Select(partsInspectionRow => new { 
                                           PartsDTRow = partsInspectionRow.Key, 
                                           Name       = partsInspectionRow.Key.Name,
                                           Level      = partsInspectionRow.OrderBy(item => item.Level, levelComparer).First().Level
                                       });
          
          // Deleted rows are filtered out first because reading a deleted DataRow's fields throws.
          // Each flag adds its label if any of the part's rows has a non-null true value. The
          // labels then follow the array order, not the row order. For example, one row with
          // Leakage set and another with Crack set gives "ひび割れ", then "漏水".
          var comments = 
            inspectionDataSet.DeformationDataTable.Where(x => x.RowState != DataRowState.Deleted).AsEnumerable()
                             .Where(deformationRow =>
                                 targetPartsType.Contains(deformationRow.PartsDataTableRow.PartsTypeDataTableRow.Name)
                             )
                             .GroupBy(deformationRow => deformationRow.PartsDataTableRow)
                             .Select(row => new {
                                         Key      = row.Key, 
                                         Comments = new String[] {
                                             row.Any(item => !item.IsCrackNull()          && item.Crack)       ? "ひび割れ"    : null,
                                             row.Any(item => !item.IsSeparationNull()     && item.Separation)  ? "剥離"        : null,
                                             row.Any(item => !item.IsExposedNull()        && item.Exposed)     ? "鉄筋露出"    : null,
                                             row.Any(item => !item.IsFreeLimeNull()       && item.FreeLime)    ? "遊離石灰"    : null,
                                             row.Any(item => !item.IsLeakageNull()        && item.Leakage)     ? "漏水"        : null,
                                             row.Any(item => !item.IsLiftingNull()        && item.Lifting)     ? "うき"        : null,
                                             row.Any(item => !item.IsOtherNull()          && item.Other)       ? "その他"      : null,
                                             row.Any(item => !item.IsRustLeachateNull()   && item.RustLeachate)? "錆汁"        : null,
                                         }.Where(item => item != null)
                                     });

          // The level join is an inner join, so a part whose level id has no LevelDataTable row is
          // dropped. The comment join is a left join, so a part without deformation rows still
          // appears with an empty string. Parts at LEVEL_d or LEVEL_none are excluded.
          return
            from tempPart in tempPartSelect
            join level in viewDataSet.LevelDataTable.AsEnumerable()
                on tempPart.Level equals level.Id
            join deformation in comments
                on tempPart.PartsDTRow equals deformation.Key
                    into commentsRows
                from commentsRow in commentsRows.DefaultIfEmpty()
                where level.Id != InspectionDataSetUtils.LEVEL_d && level.Id != InspectionDataSetUtils.LEVEL_none
                select new ResultText(
                    tempPart.Name, level.Name,
                    commentsRow != null ? String.Join(" ", commentsRow.Comments) : ""
                );
      }
    }
}
