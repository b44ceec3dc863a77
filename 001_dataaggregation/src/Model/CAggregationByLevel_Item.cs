/*
 * Builds one row of a per-level tally for a single block and parts type, plus a summed row across
 * blocks. The first constructor takes the inspection rows already chosen for that block and parts
 * type, totals their area and counts their levels. The second constructor adds up a list of such
 * items into a block-0 row that carries the same fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using dataaggregation.DataSet;
using dataaggregation.DataSet.InspectionDataSetTableAdapters;

namespace dataaggregation.Model
{
    public class CAggregationByLevel_Item
    {
        public int BlockNumber;
        public int PartsTypeId;
        public double AreaValue;
        public int Level1Count;
        public int Level2Count;
        public int Level3Count;
        public int Level4Count;
        public int Level5Count;

        public CAggregationByLevel_Item(int nBlockNumber, int nPartsTypeID, List<InspectionDataSet.InspectionDataTableRow> arSectionInspData)
        {
            BlockNumber = nBlockNumber;
            PartsTypeId = nPartsTypeID;
            // Rows with a null AreaValue are skipped, and an empty list gives 0.
            AreaValue = arSectionInspData.Where(x => !x.IsAreaValueNull()).Sum(x => x.AreaValue);

            // Types other than Beam_Parts count once per row by level, with -1 going to
            // Level5Count. Beam_Parts instead counts each Parts value once at its smallest set
            // level, so a part with rows at levels 4 and 2 adds one to Level2Count.
            if (nPartsTypeID != (int)DataSetAccess.EPartsType.Beam_Parts)
            {
                Level1Count = arSectionInspData.Where(x => x.Level == 1).Count();
                Level2Count = arSectionInspData.Where(x => x.Level == 2).Count();
                Level3Count = arSectionInspData.Where(x => x.Level == 3).Count();
                Level4Count = arSectionInspData.Where(x => x.Level == 4).Count();
                Level5Count = arSectionInspData.Where(x => x.Level == -1).Count();
            }
            else
            {   // 梁健の時は最小値
                Level1Count = 0;
                Level2Count = 0;
                Level3Count = 0;
                Level4Count = 0;
                Level5Count = 0;

                foreach (var grpPart in arSectionInspData.GroupBy(x => x.Parts))
                {
                    // NULLをの時は飛ばして良い
                    var nMinLevel = grpPart.Any(x => x.Level != -1) ? grpPart.Where(x => x.Level != -1).Min(x => x.Level) : -1;
                    switch (nMinLevel)
                    {
                        case 1: Level1Count++; break;
                        case 2: Level2Count++; break;
                        case 3: Level3Count++; break;
                        case 4: Level4Count++; break;
                        // Parts whose rows are all unset fall here, as do parts whose smallest
                        // level is above 4.
                        default: Level5Count++; break;
                    }
                }
            }
        }

        /// <summary>
        /// 追加機能[BlockNumber=0]のものに関しては合計値を出す
        /// </summary>
        /// <param name="nPartsTypeID"></param>
        /// <param name="arAggregationByLevel"></param>
        public CAggregationByLevel_Item(int nPartsTypeID, List<CAggregationByLevel_Item> arAggregationByLevel)
        {
            BlockNumber = 0;
            PartsTypeId = nPartsTypeID;
            // The list is summed as given, whatever each item's PartsTypeId or BlockNumber, and an
            // empty list yields all zeros.
            AreaValue = arAggregationByLevel.Sum(x => x.AreaValue);
            Level1Count = arAggregationByLevel.Sum(x => x.Level1Count);
            Level2Count = arAggregationByLevel.Sum(x => x.Level2Count);
            Level3Count = arAggregationByLevel.Sum(x => x.Level3Count);
            Level4Count = arAggregationByLevel.Sum(x => x.Level4Count);
            Level5Count = arAggregationByLevel.Sum(x => x.Level5Count);
        }
    }
}
