/*
 * Counts inspection rows by level for one block in three groups (slab, beam and pile) and derives
 * a letter rank for the block from those counts. The constructor walks each parts type ID in
 * ConstInspectionDataSet, collects the sections mapped to it, filters the rows to those sections
 * and fills one group of five counters. The total and per-level getters add these counters, and
 * CalculationBlockRank turns their shares into a key of dicLevelDispPos2Name. Unset levels (-1)
 * land in the Level5 counters, which the totals leave out unless asked.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using dataaggregation.DataSet;
using dataaggregation.DataSet.InspectionDataSetTableAdapters;

namespace dataaggregation.Model
{
    public class CAggregationByCIMBlock_Item
    {
        public int BlockNumber;
        public int SlabLevel1Count;
        public int SlabLevel2Count;
        public int SlabLevel3Count;
        public int SlabLevel4Count;
        /// <summary>
        /// The Level5 fields hold unset counts (Level -1), not a fifth grade.
        /// </summary>
        public int SlabLevel5Count;
        public int BeamLevel1Count;
        public int BeamLevel2Count;
        public int BeamLevel3Count;
        public int BeamLevel4Count;
        public int BeamLevel5Count;
        public int PileLevel1Count;
        public int PileLevel2Count;
        public int PileLevel3Count;
        public int PileLevel4Count;
        public int PileLevel5Count;

        /// <summary>
        /// A row is counted only if its Section maps, through dicSection2Parts, to the parts type
        /// being handled; rows with any other Section value are counted nowhere.
        /// </summary>
        public CAggregationByCIMBlock_Item(int nBlockNumber, List<InspectionDataSet.InspectionDataTableRow> arInspectionData)
        {
            BlockNumber = nBlockNumber;

            foreach (var nPartsTypeID in ConstInspectionDataSet.dicParts2Name.Select(x => x.Key))
            {
                // For parts type 2 this yields sections 2, 3 and 4.
                int[] nSection = ConstInspectionDataSet.dicSection2Parts.Where(x => x.Value.Key == nPartsTypeID).Select(x => x.Key).ToArray();
                var arInspSection = arInspectionData.Where(x=>nSection.Contains(x.Section)).ToList();

                // The Slab_Parts and Column_Parts branches count once per row, so a part inspected
                // in several rows counts several times; rows with a level other than 1 to 4 or -1
                // are not counted.
                if (nPartsTypeID == (int)DataSetAccess.EPartsType.Slab_Parts)
                {
                    SlabLevel1Count = arInspSection.Where(x => x.Level == 1).Count();
                    SlabLevel2Count = arInspSection.Where(x => x.Level == 2).Count();
                    SlabLevel3Count = arInspSection.Where(x => x.Level == 3).Count();
                    SlabLevel4Count = arInspSection.Where(x => x.Level == 4).Count();
                    SlabLevel5Count = arInspSection.Where(x => x.Level == -1).Count();
                }
                else if (nPartsTypeID == (int)DataSetAccess.EPartsType.Column_Parts)
                {
                    PileLevel1Count = arInspSection.Where(x => x.Level == 1).Count();
                    PileLevel2Count = arInspSection.Where(x => x.Level == 2).Count();
                    PileLevel3Count = arInspSection.Where(x => x.Level == 3).Count();
                    PileLevel4Count = arInspSection.Where(x => x.Level == 4).Count();
                    PileLevel5Count = arInspSection.Where(x => x.Level == -1).Count();
                }
                else
                {   // 梁部計算
                    BeamLevel1Count = 0;
                    BeamLevel2Count = 0;
                    BeamLevel3Count = 0;
                    BeamLevel4Count = 0;
                    BeamLevel5Count = 0;

                    // Beams count parts instead of rows: each Parts value takes its smallest set
                    // level, and -1 entries are ignored. Example: a part with rows at levels 3, 2
                    // and -1 adds one to BeamLevel2Count.
                    foreach (var grpPart in arInspSection.GroupBy(x => x.Parts))
                    {
                        // NULLをの時は飛ばして良い
                        var nMinLevel = grpPart.Any(x => x.Level != -1) ? grpPart.Where(x => x.Level != -1).Min(x => x.Level) : -1;
                        switch (nMinLevel)
                        {
                            case 1: BeamLevel1Count++; break;
                            case 2: BeamLevel2Count++; break;
                            case 3: BeamLevel3Count++; break;
                            case 4: BeamLevel4Count++; break;
                            // A part whose rows are all -1 counts here as unset, as does a part
                            // whose smallest level is above 4.
                            default: BeamLevel5Count++; break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unset counts are left out by default, so CalculationBlockRank divides only by graded
        /// entries; pass true to include them.
        /// </summary>
        public int getSlabAllNum(bool bIncludeNone = false)
        {
            int nTtlNum = SlabLevel1Count + SlabLevel2Count + SlabLevel3Count + SlabLevel4Count;
            if (bIncludeNone)
                nTtlNum += SlabLevel5Count;

            return nTtlNum;
        }
        public int getBeamAllNum(bool bIncludeNone = false)
        {
            int nTtlNum = BeamLevel1Count + BeamLevel2Count + BeamLevel3Count + BeamLevel4Count;
            if (bIncludeNone)
                nTtlNum += BeamLevel5Count;

            return nTtlNum;
        }
        public int getPileAllNum(bool bIncludeNone = false)
        {
            int nTtlNum = PileLevel1Count + PileLevel2Count + PileLevel3Count + PileLevel4Count;
            if (bIncludeNone)
                nTtlNum += PileLevel5Count;

            return nTtlNum;
        }

        public int getLevel1Num()
        {
            return SlabLevel1Count + BeamLevel1Count + PileLevel1Count;
        }
        public int getLevel2Num()
        {
            return SlabLevel2Count + BeamLevel2Count + PileLevel2Count;
        }
        public int getLevel3Num()
        {
            return SlabLevel3Count + BeamLevel3Count + PileLevel3Count;
        }
        public int getLevel4Num()
        {
            return SlabLevel4Count + BeamLevel4Count + PileLevel4Count;
        }
        public int getLevel5Num()
        {
            return SlabLevel5Count + BeamLevel5Count + PileLevel5Count;
        }

        /// <summary>
        /// Rules are checked in order: a level 1 share of at least 0.3 gives key 1, a level 1 plus
        /// level 2 share of at least 0.3 gives key 2, a level 4 share under 0.7 gives key 3, and
        /// otherwise key 4. Example: counts 1, 1, 1, 7 give 0.1, then 0.2, then 0.7, which is not
        /// under 0.7, so the key is 4.
        /// </summary>
        public string CalculationBlockRank()
        {
            int nLevel = -1;
            int nAllParts = this.getSlabAllNum() + this.getBeamAllNum() + this.getPileAllNum();
            // With no graded entries the rank stays -1, which maps to the unset entry, and the
            // division by zero is never reached.
            if (nAllParts > 0)
            {
                if ((double)this.getLevel1Num() / nAllParts >= 0.3)
                    nLevel = 1;
                else if ((double)(this.getLevel1Num() + this.getLevel2Num()) / nAllParts >= 0.3)
                    nLevel = 2;
                else if ((double)this.getLevel4Num() / nAllParts < 0.7)
                    nLevel = 3;
                else
                    nLevel = 4;
            }
            return ConstInspectionDataSet.dicLevelDispPos2Name[nLevel];
        }
    }
}
