/*
 * Counts cracks by width for report rows. The first constructor scans the deformation rows of a
 * block's inspections for one part type. The second totals several such items into one row for
 * that part type. Widths are split at 3 into a below-3 count and a 3-or-more count.
 */
using System.Collections.Generic;
using System.Linq;
using dataaggregation.DataSet;

namespace dataaggregation.Model
{
    public class CAggregationByCrackWidth_Item
    {
        public int BlockNumber;
        public int PartsTypeId;
        public int CrackWidth3LessThanCount;
        public int CrackWidth3OrMoreCount;

        public CAggregationByCrackWidth_Item(int nBlockNumber, int nPartsTypeID, List<InspectionDataSet.InspectionDataTableRow> arSectionInspData)
        {
            this.BlockNumber = nBlockNumber;
            this.PartsTypeId = nPartsTypeID;


            // Only deformations whose Crack flag is set and whose CrackWidth parses as a double
            // are kept. For example, widths "0.2", "3" and "abc" give one below-3, one 3-or-more,
            // and "abc" is dropped.
            var crackWidths = arSectionInspData.SelectMany(x => x.GetDeformationDataTableRows())
                                                .Where(x => x.IsCrackNull() == false && x.Crack == true)
                                                .Where(x =>
                                                {
                                                    double dmy;
                                                    return (x.IsCrackWidthNull() == false && double.TryParse(x.CrackWidth, out dmy));
                                                })
                                                .Select(x => double.Parse(x.CrackWidth))
                                                .ToList();

            this.CrackWidth3LessThanCount = crackWidths.Where(x => x < 3).Count();
            this.CrackWidth3OrMoreCount = crackWidths.Where(x => 3 <= x).Count();
        }

        /// <summary>
        /// Total row: sums both counts across the items. For example, below-3 counts of 2 and 4
        /// give 6. An empty list gives zeros.
        /// </summary>
        public CAggregationByCrackWidth_Item(int nPartsTypeID, List<CAggregationByCrackWidth_Item> arAggregationByCrackWidth)
        {
            this.BlockNumber = 0;           // 未使用
            this.PartsTypeId = nPartsTypeID;

            this.CrackWidth3LessThanCount = arAggregationByCrackWidth.Sum(x => x.CrackWidth3LessThanCount);
            this.CrackWidth3OrMoreCount = arAggregationByCrackWidth.Sum(x => x.CrackWidth3OrMoreCount);
        }
    }
}
