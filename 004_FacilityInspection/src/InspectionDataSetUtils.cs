/*
 * Fills an InspectionDataSet with fixed parts types and sections. It then copies the blocks, parts
 * and measured records of a NetDataSet into it, matching types, parts and sections by name rather
 * than by Id. AddPartsTypes and AddSections need to run before NewInspectionDataSet, because its
 * name joins only find rows already in the inspection tables. LevelComparer gives a sort order for
 * level values.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace FacilityInspection {
    public class InspectionDataSetUtils {
        /// <summary>
        /// LEVEL_a to LEVEL_d run from 1 to 4, and LevelComparer sorts them in that order;
        /// LEVEL_none sorts after all of them.
        /// </summary>
        public static int LEVEL_none = -1;
        public static int LEVEL_a = 1;
        public static int LEVEL_b = 2;
        public static int LEVEL_c = 3;
        public static int LEVEL_d = 4;

        /// <summary>
        /// Adds three parts types with fixed Ids 1 to 3; the PartsType values in AddSections refer
        /// to these Ids.
        /// </summary>
        public static void AddPartsTypes(InspectionDataSet inspectionDataSet) {
            var defaultPartsTypes = new[] {
                            new { Id = 1, Name = "床版" },
                            new { Id = 2, Name = "梁部" },
                            new { Id = 3, Name = "杭頭部" },
                        };
            var inspectionPartsTypeDataTable = inspectionDataSet.PartsTypeDataTable;
            foreach (var partsType in defaultPartsTypes) {
                var row = inspectionPartsTypeDataTable.NewPartsTypeDataTableRow();
                row.Id = partsType.Id;
                row.Name = partsType.Name;
                row.Table.Rows.Add(row);
            }


        }
        /// <summary>
        /// Adds five sections, each linked to one of the parts type Ids from AddPartsTypes; type 2
        /// has three of them.
        /// </summary>
        public static void AddSections(InspectionDataSet inspectionDataSet) {
            var defaultSections = new[] {
                            new { Id = 1, PartsType = 1, Name = "床版" },
                            new { Id = 2, PartsType = 2, Name = "下面部" },
                            new { Id = 3, PartsType = 2, Name = "左側側面" },
                            new { Id = 4, PartsType = 2, Name = "右側側面" },
                            new { Id = 5, PartsType = 3, Name = "杭頭部" },
                        };

            foreach (var section in defaultSections) {
                var row = inspectionDataSet.SectionDataTable.NewSectionDataTableRow();
                row.Id = section.Id;
                row.Name = section.Name;
                row.PartsType = section.PartsType;
                row.Table.Rows.Add(row);
            }
        }

        /// <summary>
        /// For each block of netDataSet, adds a new block, copies of its parts, and one inspection
        /// record per measured net record, starting every record at initLevel.
        /// </summary>
        public static void NewInspectionDataSet(NetDataSet netDataSet, InspectionDataSet inspectionDataSet, int initLevel) {

            // 部材の一致
            var partsTypeDictionary = (from partsTypeRow in netDataSet.PartsTypeDataTable.AsEnumerable()
                                       join inspectionPartsTypeRow in inspectionDataSet.PartsTypeDataTable.AsEnumerable()
                on partsTypeRow.Name equals inspectionPartsTypeRow.Name
                                       select new { From = partsTypeRow.Id, FromName = partsTypeRow.Name, To = inspectionPartsTypeRow.Id, ToName = inspectionPartsTypeRow.Name }).ToDictionary(item => item.From);
            // 部材区分の一致
            var sectionDictionary = (from sectionRow in netDataSet.SectionDataTable.AsEnumerable()
                                     join inspectionSectionRow in inspectionDataSet.SectionDataTable.AsEnumerable()
                on sectionRow.Name equals inspectionSectionRow.Name
                                     select new { From = sectionRow.Id, FromName = sectionRow.Name, To = inspectionSectionRow.Id, ToName = inspectionSectionRow.Name }).ToDictionary(item => item.From);
            // 橋ブロックとして保存。

            foreach (var netBlockRow in netDataSet.BlockDataTable.AsEnumerable()) {
                // Each block gets its own copy of the source block's parts.
                var blockRow = inspectionDataSet.BlockDataTable.NewBlockDataTableRow();
                blockRow.Number = netBlockRow.Number;
                // The block row is added before its Id is read below, since Id is not set here and
                // every copied part links to it.
                blockRow.Table.Rows.Add(blockRow);

                /// 部材単位で保存。
                foreach (var netRow in netDataSet.PartsDataTable.AsEnumerable().Where(p => p.Block == netBlockRow.Id)) {
                    var partsRow = inspectionDataSet.PartsDataTable.NewPartsDataTableRow();
                    partsRow.Block = blockRow.Id;
                    // Throws KeyNotFoundException when the part's type found no name match in the
                    // inspection parts types.
                    partsRow.PartsType = partsTypeDictionary[netRow.PartsType].To;
                    partsRow.Name = netRow.Name;
                    partsRow.Table.Rows.Add(partsRow);
                }
                /// 点検データ保存。
                var inspectionDataRows = from netRow in netDataSet.NetDataTable.AsEnumerable()
                                         join partsRow in netDataSet.PartsDataTable.AsEnumerable().Where(p => p.Block == netBlockRow.Id)
                                                 on netRow.Parts equals partsRow.Id
                                         join sectionRow in netDataSet.SectionDataTable.AsEnumerable()
                                                 on netRow.Section equals sectionRow.Id
                                         join inspectionPartsRow in inspectionDataSet.PartsDataTable.AsEnumerable().Where(p => p.Block == blockRow.Id)
                                                 on partsRow.Name equals inspectionPartsRow.Name
                                         join inspectionSectionRow in inspectionDataSet.SectionDataTable.AsEnumerable()
                                                 on sectionRow.Name equals inspectionSectionRow.Name
                                         select new {
                                             Section = inspectionSectionRow.Id,
                                             Parts = inspectionPartsRow.Id,
                                             AreaValue = (netRow.RealHeight * netRow.RealWidth),
                                         };
                ;
                // The query runs here, after this block's parts rows were added, so the join by
                // part name can find them; the inner joins drop any net record whose part or
                // section name has no inspection match, and a name matching two rows yields two
                // records.
                foreach (var dataRow in inspectionDataRows) {
                    var inspectionDataRow = inspectionDataSet.InspectionDataTable.NewInspectionDataTableRow();
                    inspectionDataRow.Parts = dataRow.Parts;
                    inspectionDataRow.Section = dataRow.Section;
                    inspectionDataRow.Level = initLevel;
                    // Area is the real height times the real width, so a 2.0 by 1.5 record stores
                    // 3.0.
                    inspectionDataRow.AreaValue = dataRow.AreaValue;
                    inspectionDataRow.Table.Rows.Add(inspectionDataRow);
                }
            }
        }

    }

    /// <summary>
    /// Sorts level values from 0 to 5 in ascending order and puts negative values such as
    /// LEVEL_none after them.
    /// </summary>
    class LevelComparer : IComparer<int> {

        public int Compare(int a, int b) {
            // A value of zero or more is turned into the rank 5 minus that value, so level 1
            // becomes 4 and level 4 becomes 1; a negative value keeps its own value as its rank.
            var rankA = (a >= 0 ? 5 - a : a);
            var rankB = (b >= 0 ? 5 - b : b);
            // Returns rankB minus rankA. Compare(1, 4) gives 1 − 4 = −3, so 1 comes first.
            // Compare(−1, 4) gives 1 − (−1) = 2, so −1 comes after 4.
            return (rankA - rankB) * -1;
        }
    }

}
