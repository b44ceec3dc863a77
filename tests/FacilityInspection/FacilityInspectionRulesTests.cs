/*
 * Checks the inspection rules that sit below the form: writing the summary CSV from section
 * levels, zooming the damage picture control, recognizing damage marks in a picture, and replacing
 * a section's damage rows with detected ellipses. Each test builds a fresh block with TestBlocks,
 * reads its net, starts a new inspection dataset from it and then calls one utility directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using FacilityInspection;
using recognizeDamageLibrary;
using Xunit;
using static Tests.FacilityInspection.TestBlocks;

namespace Tests.FacilityInspection
{
    /// <summary>
    /// Tests in one xUnit collection don't run in parallel. This matters because the recognize test
    /// changes the process-wide Settings.Default.
    /// </summary>
    [Collection("FacilityInspection")]
    public class FacilityInspectionRulesTests
    {
        [Fact]
        public void Summary_JoinsLevelsByNameAndTakesThePartsWorstLevel()
        {
            string json = Create(NewDir());
            var insp = NewInspection(ReadNet(json));
            Inspection(insp, "B1", "下面部").Level = 2;
            Inspection(insp, "B1", "左側側面").Level = 1;
            Inspection(insp, "B1", "右側側面").Level = 7;   // no such grade: the row is left out
            Inspection(insp, "P1", "杭頭部").Level = 4;
            var orphan = insp.InspectionDataTable.NewInspectionDataTableRow();   // no such part: the row is left out
            orphan.Parts = 99;
            orphan.Section = 1;
            orphan.Level = 1;
            insp.InspectionDataTable.Rows.Add(orphan);
            string file = Path.Combine(Path.GetDirectoryName(json), "summary.csv");

            new ExportTextAdaptor(insp, Levels(), file).exportText();

            // Skip(1) drops the header and the empty-string filter drops the piece after the final
            // newline. B1's own row carries a, the grade set with Level 1, while its sections show
            // b and a. S1 has no level and shows -, and P1's Level 4 shows d.
            Assert.Equal(new[] { "S1,床版,-,0,-", "B1,梁,-,0,a", "B1,梁(部位),梁下面,0,b", "B1,梁(部位),梁側面L,0,a", "P1,杭頭部,-,0,d" },
                File.ReadAllText(file, Encoding.GetEncoding("Shift_JIS")).Split('\n').Skip(1).Where(l => l != ""));
        }

        [Fact]
        public void View_ZoomsWithoutASectionImageDrawer()
        {
            using (var control = new DamagePictureControl())
            {
                control.ViewScale = 2f;
                Assert.Equal(2f, control.ViewScale);
            }
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 2)]
        public void Recognize_MergesNestedDamageBoxesWhenComposing(bool compose, int expected)
        {
            string json = Create(NewDir());
            var insp = NewInspection(ReadNet(json));
            var settings = global::FacilityInspection.Properties.Settings.Default;
            // The setting is shared by the whole process, so it is saved here and restored in
            // finally even when an assertion fails.
            bool saved = settings.ComposeDamage;
            try
            {
                settings.ComposeDamage = compose;
                var bottom = Inspection(insp, "B1", "下面部");
                Assert.Equal(expected, DeformationUtils.RecognizeDamageData(Path.Combine(Path.GetDirectoryName(json), DamagedPicture), 0, bottom, insp.DeformationDataTable));
                // With composing on, the nested boxes in the picture become one mark, and with it
                // off they stay two. Either way the marks are numbered from 1 without gaps.
                Assert.Equal(Enumerable.Range(1, expected), Marks(insp, bottom).Select(m => m.Number));
            }
            finally
            {
                settings.ComposeDamage = saved;
            }
        }

        [Fact]
        public void Apply_ReplacesTheSectionsDamageWithTheDetectedOnes()
        {
            string json = Create(NewDir());
            var net = ReadNet(json);
            var insp = NewInspection(net);
            var bottom = Inspection(insp, "B1", "下面部");
            for (int n = 1; n <= 3; n++)
            {
                // Three rows at x 10, 20 and 30 stand for damage entered earlier, and Apply has to
                // drop them.
                insp.DeformationDataTable.AddDeformationDataTableRow(bottom.PartsDataTableRow, bottom.SectionDataTableRow, bottom, n,
                    true, true, false, false, false, false, false, false, 10 * n, 10, 5, 5, 0, "0.1");
            }
            var map = new Dictionary<NetDataSet.NetDataTableRow, List<DamageEllipse>>
            {
                { Net(net, "B1", "下面部"), new List<DamageEllipse> { new DamageEllipse(new System.Drawing.Rectangle(40, 40, 20, 10), 0), new DamageEllipse(new System.Drawing.Rectangle(100, 120, 30, 30), 0) } },
            };

            DeformationUtils.Apply(map, insp);

            // Each mark is centred on its rectangle: 40 + 20/2 = 50 and 40 + 10/2 = 45, then 100 +
            // 15 = 115 and 120 + 15 = 135. The detected marks carry no kind and an empty crack
            // width.
            Assert.Equal(new[] { "1:50,45,20,10 False ", "2:115,135,30,30 False " },
                Marks(insp, bottom).Select(m => $"{m.Number}:{m.CenterPositionX},{m.CenterPositionY},{m.SizeX},{m.SizeY} {m.Crack || m.Separation} {m.CrackWidth}"));
            // A count of 2 over the whole table shows that the three earlier rows are gone, not
            // just renumbered.
            Assert.Equal(2, insp.DeformationDataTable.Count);
        }
    }
}
