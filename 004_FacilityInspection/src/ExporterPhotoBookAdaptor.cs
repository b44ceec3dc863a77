/*
 * Fills a photo-book exporter with per-part name, level letter, memo and photo lists, then asks it
 * to write the output. A part is kept only if it has inspections, at least one of them marked
 * EditDamageInput, and at least one non-empty photo file name. Parts that fail a test are removed
 * from dicPartsID2Name, and if none remain an exception is thrown before any output is written.
 */
using Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace FacilityInspection
{
    class ExporterPhotoBookAdaptor
    {
        InspectionDataSet inspectionDataSet;
        string photoImagePath;
        readonly Dictionary<int, string> levelTitles = new Dictionary<int, string> { { InspectionDataSetUtils.LEVEL_a, "a" }, { InspectionDataSetUtils.LEVEL_b, "b" }, { InspectionDataSetUtils.LEVEL_c, "c" }, { InspectionDataSetUtils.LEVEL_d, "d" }, { InspectionDataSetUtils.LEVEL_none, "-" } };

        public ExporterPhotoBookAdaptor(InspectionDataSet inspectionDataSet, string photoImagePath)
        {
            this.inspectionDataSet = inspectionDataSet;
            this.photoImagePath = photoImagePath;
        }

        public void Export(string templateFile, string outputFile)
        {
            var exp = new XlsxExporterLibrary.PhotoBookExporter( templateFile, outputFile,photoImagePath);

            // The block number is always taken from the first block row, and an empty block table
            // throws here.
            exp.BlockNumber = inspectionDataSet.BlockDataTable[0].Number;
            // The exporter starts with every part that has at least one inspection row, and the
            // loop then removes the parts that fail its tests.
            exp.dicPartsID2Name = inspectionDataSet.PartsDataTable.Where(x => inspectionDataSet.InspectionDataTable.Any(i => i.Parts == x.Id)).ToDictionary(x => x.Id, y => y.Name);

            var groupedInspectionData = inspectionDataSet.InspectionDataTable.GroupBy(x => x.Parts);
            exp.dicParts2Level = new Dictionary<string, string>();
            exp.dicParts2InspMemo = new Dictionary<string, string>();
            exp.dicParts2arPhotoFiles = new Dictionary<string, List<string>>();
            foreach (var g in groupedInspectionData)
            {
                // A part whose inspections are all without EditDamageInput is dropped.
                if (!g.Any(x => x.EditDamageInput))
                {
                    exp.dicPartsID2Name.Remove(g.Key);
                    continue;
                }
                if (!exp.dicPartsID2Name.ContainsKey(g.Key))
                {
                    continue;
                }

                var partsName = exp.dicPartsID2Name[g.Key];
                var inspectionIds = g.Select(x => x.Id).ToArray();
                // Photos from all of the part's inspections are collected in image Id order, and
                // empty file names are left out.
                var arPhotoFiles = inspectionDataSet.UserImagesTable
                    .Where(x => inspectionIds.Contains(x.Inspection))
                    .OrderBy(x => x.Id)
                    .Select(x => x.FileName)
                    .Where(x => !string.IsNullOrEmpty(x))
                    .ToList(); //ここの並びが写真台帳に記載される順番になる
                if (arPhotoFiles.Count() == 0)
                {
                    exp.dicPartsID2Name.Remove(g.Key);
                    continue;
                }
                exp.dicParts2arPhotoFiles[partsName] = arPhotoFiles;

                // The lowest level above LEVEL_none is taken. For example, levels 3 and 5, both
                // above LEVEL_none, give 3; if every level is LEVEL_none or below, the lowest of
                // all of them is used.
                var partsLevel = g.Any(x => x.Level > InspectionDataSetUtils.LEVEL_none)
                    ?
                    g.Where(x => x.Level > InspectionDataSetUtils.LEVEL_none).Min(x => x.Level)
                    :
                    g.Min(x => x.Level);

                // A level with no letter leaves the part without a level entry.
                if (levelTitles.ContainsKey(partsLevel))
                {
                    exp.dicParts2Level[partsName] = levelTitles[partsLevel];
                }
                // Only memos from rows marked EditDamageInput are joined, one per line.
                var inspMemo = g.Where(x => x.EditDamageInput && !x.IsMemoNull()).ToList();
                if (inspMemo != null && inspMemo.Any())
                {
                    exp.dicParts2InspMemo[partsName] = string.Join(Environment.NewLine, inspMemo.Select(x => x.Memo).ToArray());
                }
            }

            if (!exp.dicPartsID2Name.Any())
            {
                throw new Exception("写真がある部材は存在しませんでした。");
            }

            exp.OutputResults();
        }

    }
}
