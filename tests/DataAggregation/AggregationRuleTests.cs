using System.Collections.Generic;
using System.Linq;
using dataaggregation.DataSet;
using dataaggregation.Model;
using Xunit;

namespace Tests.DataAggregation
{
    /// <summary>The rules the five totals rest on, on inspection rows of one block.</summary>
    public class AggregationRuleTests
    {
        private readonly InspectionDataSet ds = new InspectionDataSet();

        /// <summary>One inspection row per "parts:level" item, all in <paramref name="section"/>.</summary>
        private List<InspectionDataSet.InspectionDataTableRow> Rows(int section, string partsLevels)
        {
            foreach (var pl in partsLevels.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split(':').Select(int.Parse).ToArray()))
            {
                var row = ds.InspectionDataTable.NewInspectionDataTableRow();
                row.Id = ds.InspectionDataTable.Count + 1;
                row.Parts = pl[0];
                row.Section = section;
                row.Level = pl[1];
                ds.InspectionDataTable.AddInspectionDataTableRow(row);
            }
            return ds.InspectionDataTable.ToList();
        }

        private void Deformation(int inspection, bool? crack, string crackWidth, bool? leakage = null, bool? separation = null)
        {
            var row = ds.DeformationDataTable.NewDeformationDataTableRow();
            row.Id = ds.DeformationDataTable.Count + 1;
            row.Inspection = inspection;
            if (crack != null) row.Crack = crack.Value;
            if (crackWidth != null) row.CrackWidth = crackWidth;
            if (leakage != null) row.Leakage = leakage.Value;
            if (separation != null) row.Separation = separation.Value;
            ds.DeformationDataTable.AddDeformationDataTableRow(row);
        }

        [Theory]
        [InlineData(1, 1, "1:1 1:1 2:3 3:-1", "2,0,1,0,1")]          // slab: every row counts
        [InlineData(2, 2, "1:3 1:1 1:-1 2:-1 2:-1 3:4", "1,0,0,1,1")] // beam: one per part, at its worst grade
        public void LevelCounts(int partsType, int section, string partsLevels, string aBcdUnset)
        {
            var item = new CAggregationByLevel_Item(2, partsType, Rows(section, partsLevels));
            Assert.Equal(aBcdUnset, string.Join(",", item.Level1Count, item.Level2Count, item.Level3Count, item.Level4Count, item.Level5Count));
        }

        [Fact]
        public void DeformationKinds_CountEachFlagSetOfTheRowsDamages()
        {
            var rows = Rows(1, "1:1");
            Deformation(1, true, "0.2", leakage: true);
            Deformation(1, null, null, separation: true);
            Deformation(1, false, null, leakage: false);
            Deformation(2, true, "0.2");  // another inspection's damage
            var item = new CAggregationByDeformationType_Item(2, 1, rows);
            Assert.Equal("1,1,0,0,1,0,0", string.Join(",", item.CrackCount, item.SeparationCount, item.ExposedCount, item.FreeLimeCount, item.LeakageCount, item.LiftingCount, item.OtherCount));
        }

        [Theory]
        [InlineData(true, "2.9", 1, 0)]
        [InlineData(true, "3", 0, 1)]
        [InlineData(true, "", 0, 0)]
        [InlineData(true, null, 0, 0)]
        [InlineData(false, "5", 0, 0)]
        [InlineData(null, "5", 0, 0)]
        public void CrackWidths_SplitAt3mm(bool? crack, string width, int under3, int from3)
        {
            var rows = Rows(1, "1:1");
            Deformation(1, crack, width);
            var item = new CAggregationByCrackWidth_Item(2, 1, rows);
            Assert.Equal((under3, from3), (item.CrackWidth3LessThanCount, item.CrackWidth3OrMoreCount));
        }

        [Theory]
        [InlineData("1:-1 2:-1", "未設定")]
        [InlineData("1:1 2:1 3:1 4:3 5:3 6:3 7:3 8:3 9:3 10:3", "a")]  // a reaches 30%
        [InlineData("1:1 2:1 3:2 4:3 5:3 6:3 7:3 8:3 9:3 10:-1", "b")] // a+b reach 30% of the graded
        [InlineData("1:4 2:4 3:4 4:4 5:4 6:4 7:3 8:3 9:3 10:3", "c")]  // d under 70%
        [InlineData("1:4 2:4 3:4 4:4 5:4 6:4 7:4 8:3 9:3 10:3", "d")]
        public void BlockRank(string partsLevels, string rank)
        {
            Assert.Equal(rank, new CAggregationByCIMBlock_Item(2, Rows(1, partsLevels)).CalculationBlockRank());
        }
    }
}
