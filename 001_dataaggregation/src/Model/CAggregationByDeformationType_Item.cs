/*
 * Counts deformations by type for report rows. The first constructor flattens the deformation rows
 * of a block's inspections for one part type. For each type, it counts the rows whose flag is
 * non-null and true. The second constructor sums those counts over several items into one total
 * row. A single deformation row can set several flags, so it may add to more than one count.
 */
using System.Collections.Generic;
using System.Linq;
using dataaggregation.DataSet;

namespace dataaggregation.Model
{
    public class CAggregationByDeformationType_Item
    {
        public int BlockNumber;
        public int PartsTypeId;
        public int CrackCount;
        public int SeparationCount;
        public int ExposedCount;
        public int FreeLimeCount;
        public int LeakageCount;
        public int LiftingCount;
        public int OtherCount;

        public CAggregationByDeformationType_Item(int nBlockNumber, int nPartsTypeID, List<InspectionDataSet.InspectionDataTableRow> arSectionInspData)
        {
            this.BlockNumber = nBlockNumber;
            this.PartsTypeId = nPartsTypeID;

            // ToList evaluates the flattening once, so the seven counts below reuse the same list
            // instead of fetching each inspection's deformation rows again.
            var deformationTypes = arSectionInspData.SelectMany(x => x.GetDeformationDataTableRows()).ToList();
            // A null flag counts as false. The null check comes first because reading a null typed
            // DataSet column throws.
            this.CrackCount = deformationTypes.Where(x => x.IsCrackNull() == false && x.Crack == true).Count();
            this.SeparationCount = deformationTypes.Where(x => x.IsSeparationNull() == false && x.Separation == true).Count();
            this.ExposedCount = deformationTypes.Where(x => x.IsExposedNull() == false && x.Exposed == true).Count();
            this.FreeLimeCount = deformationTypes.Where(x => x.IsFreeLimeNull() == false && x.FreeLime == true).Count();
            this.LeakageCount = deformationTypes.Where(x => x.IsLeakageNull() == false && x.Leakage == true).Count();
            this.LiftingCount = deformationTypes.Where(x => x.IsLiftingNull() == false && x.Lifting == true).Count();
            this.OtherCount = deformationTypes.Where(x => x.IsOtherNull() == false && x.Other == true).Count();
        }

        /// <summary>
        /// Total row: sums each count across the items. For example, CrackCount values of 2 and 5
        /// give 7. An empty list gives zeros.
        /// </summary>
        public CAggregationByDeformationType_Item(int nPartsTypeID, List<CAggregationByDeformationType_Item> arAggregationByDeformationType)
        {
            this.BlockNumber = 0;           // 未使用
            this.PartsTypeId = nPartsTypeID;
            this.CrackCount = arAggregationByDeformationType.Sum(x => x.CrackCount);
            this.SeparationCount = arAggregationByDeformationType.Sum(x => x.SeparationCount);
            this.ExposedCount = arAggregationByDeformationType.Sum(x => x.ExposedCount);
            this.FreeLimeCount = arAggregationByDeformationType.Sum(x => x.FreeLimeCount);
            this.LeakageCount = arAggregationByDeformationType.Sum(x => x.LeakageCount);
            this.LiftingCount = arAggregationByDeformationType.Sum(x => x.LiftingCount);
            this.OtherCount = arAggregationByDeformationType.Sum(x => x.OtherCount);
        }
    }
}
