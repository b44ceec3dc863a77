/*
 * Fills a NetDataSet's fixed lookup tables and builds new rows that point at them by Id.
 * ReadFromJson seeds the parts-type table, then the section table, then passes the stream to
 * NetDataTableJsonSerializer, so the seeded rows are in place before any read data arrives. The
 * row factories turn readable names or numbers into Ids by scanning a lookup table and taking the
 * first match. They return rows not yet added to any table, so the caller must add them.
 */
using System.Data;
using System.IO;
using System.Linq;

namespace FacilityInspection
{
    public class NetDataSetUtils
    {
        /// <summary>
        /// NetDataSetの中味を、JSONから作成します。
        /// </summary>
        /// <param name="netDataSet">対象NetDataSet</param>
        /// <param name="stream">ストリーム</param>
        public static void ReadFromJson(NetDataSet netDataSet, Stream stream)
        {
            // Parts types must be seeded first, because PrepareSection looks up each section's
            // parts type by name in the table filled here.
            PreparePartsType(netDataSet);
            PrepareSection(netDataSet);
            NetDataTableJsonSerializer serializer = new NetDataTableJsonSerializer();
            serializer.ReadObject(netDataSet, stream);
        }

        /// <summary>
        /// 部材種Table準備
        /// </summary>
        /// <param name="netDataSet">対象NetDataSet</param>
        public static void PreparePartsType(NetDataSet netDataSet)
        {
            // These are the fixed parts types, and each Id is the key that section and parts rows
            // store.
            var names = new[]{
                new { Id = 1, Name = "床版" },
                new { Id = 2, Name = "梁部" },
                new { Id = 3, Name = "杭頭部" } };

            var partsTypeTable = netDataSet.PartsTypeDataTable;

            foreach (var name in names)
            {
                var partsTypeRow = partsTypeTable.NewPartsTypeDataTableRow();
                partsTypeRow.Id = name.Id;
                partsTypeRow.Name = name.Name;
                // Each call appends all three rows, so calling it on an already seeded table adds
                // them again.
                partsTypeRow.Table.Rows.Add(partsTypeRow);
            }
        }

        /// <summary>
        ///  断面Table準備
        /// </summary>
        /// <param name="netDataSet">対象NetDataSet</param>
        public static void PrepareSection(NetDataSet netDataSet)
        {
            // PartsType holds a parts-type Name, not an Id, and the loop below turns it into an
            // Id.
            var sections = new[]{
                new { Id = 1, PartsType = "床版", Name = "床版" },
                new { Id = 2, PartsType = "梁部", Name = "下面部" },
                new { Id = 3, PartsType = "梁部", Name = "左側側面" },
                new { Id = 4, PartsType = "梁部", Name = "右側側面" },
                new { Id = 5, PartsType = "杭頭部", Name = "杭頭部" }
                };

            for (int index = 0; index < sections.Length; ++index)
            {
                var section = sections[index];

                // Finds the parts-type rows whose Name equals this section's PartsType. For Id 3
                // (左側側面, 梁部) the match is the row with Id 2, so sectionRow.PartsType becomes 2.
                var partsTypeRows = (from partsTypeRow in netDataSet.PartsTypeDataTable.AsEnumerable()
                                     select new { partsTypeRow, partsType = partsTypeRow.Field<string>("Name") } into e
                                     where e.partsType == section.PartsType
                                     select e.partsTypeRow).ToArray();

                var sectionRow = netDataSet.SectionDataTable.NewSectionDataTableRow();
                sectionRow.Id = section.Id;
                sectionRow.Name = section.Name;
                // Uses the first match. If PreparePartsType has not run, the array is empty and
                // indexing throws IndexOutOfRangeException.
                sectionRow.PartsType = partsTypeRows[0].Id;
                sectionRow.Table.Rows.Add(sectionRow);
            }
        }

        /// <summary>
        /// 部材Tableの新規行を準備して返します。
        /// </summary>
        /// <param name="netDataSet">対象NetDataSet</param>
        /// <param name="block">ブロック番号</param>
        /// <param name="partsType">部材種名称</param>
        /// <param name="name">部材名称</param>
        /// <returns></returns>
        public static NetDataSet.PartsDataTableRow NewPartsDataTableRow(NetDataSet netDataSet
            , int block
            , string partsType
            , string name)
        {
            // Blocks are matched by their Number column, but the new row stores the block's Id,
            // which is a separate column.
            var blockRows = (from blockRow in netDataSet.BlockDataTable.AsEnumerable()
                             select new { blockRow, numberField = blockRow.Field<int>("Number") } into e
                             where e.numberField == block
                             select e.blockRow).ToArray();

            var partsTypeRows = (from partsTypeRow in netDataSet.PartsTypeDataTable.AsEnumerable()
                                 select new { partsTypeRow, partsTypeField = partsTypeRow.Field<string>("Name") } into e
                                 where e.partsTypeField == partsType
                                 select e.partsTypeRow).ToArray();

            // The row is created but not added to PartsDataTable, so the caller has to add it.
            var partsRow = netDataSet.PartsDataTable.NewPartsDataTableRow();
            // If either lookup finds nothing, its array is empty and [0] throws
            // IndexOutOfRangeException.
            partsRow.Block = blockRows[0].Id;
            partsRow.PartsType = partsTypeRows[0].Id;
            partsRow.Name = name;
            return partsRow;
        }

        /// <summary>
        /// 状況Tableの新規行を準備して返します。
        /// </summary>
        /// <param name="netDataSet">対象NetDataSet</param>
        /// <param name="partsType">部材種名称</param>
        /// <param name="section">断面名</param>
        /// <param name="name">部材名</param>
        /// <param name="filename">状況ファイル名</param>
        /// <returns></returns>
        public static NetDataSet.NetDataTableRow NewNetDataTableRow(NetDataSet netDataSet
            , string partsType
            , string section
            , string name
            , string filename)
        {
            // 対象の部材 
            var partsRows = (from partsRow in netDataSet.PartsDataTable.AsEnumerable()
                             select new { partsRow, partsField = partsRow.Field<string>("Name") } into e
                             where e.partsField == name
                             select e.partsRow).ToArray();

            // 対象の断面 
            var sectionRows = (from sectionRow in netDataSet.SectionDataTable.AsEnumerable()
                               select new { sectionRow, sectionField = sectionRow.Field<string>("Name") } into e
                               where e.sectionField == section
                               select e.sectionRow).ToArray();

            // Parts are matched by Name alone, so when names repeat the first row wins. With no
            // match, the [0] lookups below throw. The returned row is not yet in NetDataTable.
            var netRow = netDataSet.NetDataTable.NewNetDataTableRow();
            netRow.Parts = partsRows[0].Id;
            netRow.Section = sectionRows[0].Id;
            netRow.Filename = filename;
            return netRow;
        }


    }
}
