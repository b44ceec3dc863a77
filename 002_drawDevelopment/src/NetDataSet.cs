// NetDataSet: typed DataSet in the shape the Visual Studio DataSet generator gives (table property X,
// table class XDataTable : TypedTableBase<XRow>, row class XRow, NewXRow, IsYNull), with only the
// tables, columns and members that 002 uses.
using System;
using System.Data;

namespace drawDevelopment
{
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class NetDataSet : DataSet
    {
        public BlockDataTableDataTable BlockDataTable { get; private set; }
        public PartsTypeDataTableDataTable PartsTypeDataTable { get; private set; }
        public SectionDataTableDataTable SectionDataTable { get; private set; }
        public PartsDataTableDataTable PartsDataTable { get; private set; }
        public NetDataTableDataTable NetDataTable { get; private set; }

        /// <summary>
        /// Builds all five tables empty and adds them to Tables, then links PartsDataTable to
        /// NetDataTable. That relation is the only link between the tables, so Block, PartsType and
        /// Section values elsewhere are plain integers with no checked reference.
        /// </summary>
        public NetDataSet()
        {
            // DataSetName becomes the root element name when the set is written as XML.
            this.DataSetName = "NetDataSet";
            this.BlockDataTable = new BlockDataTableDataTable();
            // Each table must already be in Tables when the relation is created at the end,
            // because Relations.Add requires both of its tables to belong to this DataSet.
            this.Tables.Add(this.BlockDataTable);
            this.PartsTypeDataTable = new PartsTypeDataTableDataTable();
            this.Tables.Add(this.PartsTypeDataTable);
            this.SectionDataTable = new SectionDataTableDataTable();
            this.Tables.Add(this.SectionDataTable);
            this.PartsDataTable = new PartsDataTableDataTable();
            this.Tables.Add(this.PartsDataTable);
            this.NetDataTable = new NetDataTableDataTable();
            this.Tables.Add(this.NetDataTable);
            // Passing true creates constraints: a unique constraint on PartsDataTable.Id and a
            // foreign key on NetDataTable.Parts. The foreign key's default rules cascade deletes
            // and key changes to the child rows, so deleting the parts row with Id 3 also deletes
            // every net row whose Parts is 3. While EnforceConstraints is on, adding a net row
            // whose non-null Parts matches no parts Id throws, so parts rows have to be added
            // first. GetNetDataTableRows looks this relation up by the same name string.
            this.Relations.Add(new DataRelation("FK_PartsDataTable_NetDataTable", this.PartsDataTable.IdColumn, this.NetDataTable.PartsColumn, true));
        }

        public partial class BlockDataTableDataTable : TypedTableBase<BlockDataTableRow>
        {
            /// <summary>
            /// Column objects are kept so that the row accessors index by DataColumn instead of
            /// looking a column up by name.
            /// </summary>
            public DataColumn IdColumn { get; private set; }
            public DataColumn NumberColumn { get; private set; }
            public DataColumn FilenameColumn { get; private set; }
            public DataColumn GeodeticValidColumn { get; private set; }
            public DataColumn GeodeticDirectionColumn { get; private set; }
            public DataColumn GeodeticOriginLatitudeColumn { get; private set; }
            public DataColumn GeodeticOriginLongitudeColumn { get; private set; }

            public BlockDataTableDataTable()
            {
                // The table name is the key in the DataSet's Tables collection and the element
                // name in XML, so it must stay unique within the set.
                this.TableName = "BlockDataTable";
                this.IdColumn = this.Columns.Add("Id", typeof(int));
                // Ids come from a counter that starts at 1 and steps by the default of 1, so the
                // first three rows created get Ids 1, 2 and 3.
                this.IdColumn.AutoIncrement = true;
                this.IdColumn.AutoIncrementSeed = 1;
                this.IdColumn.AllowDBNull = false;
                // With Unique set, a repeated Id throws ConstraintException when the row is added
                // or the value is changed.
                this.IdColumn.Unique = true;
                // All columns after Id allow DBNull and have no default value, so they hold DBNull
                // until they are set. Their typed getters throw InvalidCastException on such a
                // row.
                this.NumberColumn = this.Columns.Add("Number", typeof(int));
                this.FilenameColumn = this.Columns.Add("Filename", typeof(string));
                this.GeodeticValidColumn = this.Columns.Add("GeodeticValid", typeof(bool));
                this.GeodeticDirectionColumn = this.Columns.Add("GeodeticDirection", typeof(double));
                this.GeodeticOriginLatitudeColumn = this.Columns.Add("GeodeticOriginLatitude", typeof(double));
                this.GeodeticOriginLongitudeColumn = this.Columns.Add("GeodeticOriginLongitude", typeof(double));
            }

            /// <summary>
            /// The returned row is detached and becomes part of the table only after Rows.Add. The
            /// cast is valid because NewRow builds its rows through NewRowFromBuilder below.
            /// </summary>
            public BlockDataTableRow NewBlockDataTableRow()
            {
                return (BlockDataTableRow)this.NewRow();
            }

            /// <summary>
            /// DataTable calls this whenever it creates a row, which makes every row of this table
            /// a BlockDataTableRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BlockDataTableRow(builder);
            }

            /// <summary>
            /// DataTable uses this type to allocate the typed row arrays it returns, so arrays from
            /// methods such as Select can be cast to BlockDataTableRow[].
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(BlockDataTableRow);
            }
        }

        public partial class PartsTypeDataTableDataTable : TypedTableBase<PartsTypeDataTableRow>
        {
            public DataColumn IdColumn { get; private set; }
            public DataColumn NameColumn { get; private set; }

            public PartsTypeDataTableDataTable()
            {
                this.TableName = "PartsTypeDataTable";
                // Unlike the Block and Parts tables, Id here is not auto-increment. The caller
                // supplies each Id, and the null and unique rules make a missing or repeated Id
                // fail.
                this.IdColumn = this.Columns.Add("Id", typeof(int));
                this.IdColumn.AllowDBNull = false;
                this.IdColumn.Unique = true;
                this.NameColumn = this.Columns.Add("Name", typeof(string));
            }

            public PartsTypeDataTableRow NewPartsTypeDataTableRow()
            {
                return (PartsTypeDataTableRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PartsTypeDataTableRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PartsTypeDataTableRow);
            }
        }

        public partial class SectionDataTableDataTable : TypedTableBase<SectionDataTableRow>
        {
            public DataColumn IdColumn { get; private set; }
            public DataColumn NameColumn { get; private set; }
            public DataColumn PartsTypeColumn { get; private set; }

            public SectionDataTableDataTable()
            {
                this.TableName = "SectionDataTable";
                // As in PartsTypeDataTable, the caller must set a unique, non-null Id on every
                // row.
                this.IdColumn = this.Columns.Add("Id", typeof(int));
                this.IdColumn.AllowDBNull = false;
                this.IdColumn.Unique = true;
                this.NameColumn = this.Columns.Add("Name", typeof(string));
                // PartsType is a plain integer. No relation ties it to PartsTypeDataTable, so a
                // value with no matching row is accepted.
                this.PartsTypeColumn = this.Columns.Add("PartsType", typeof(int));
            }

            public SectionDataTableRow NewSectionDataTableRow()
            {
                return (SectionDataTableRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SectionDataTableRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(SectionDataTableRow);
            }
        }

        public partial class PartsDataTableDataTable : TypedTableBase<PartsDataTableRow>
        {
            public DataColumn IdColumn { get; private set; }
            public DataColumn BlockColumn { get; private set; }
            public DataColumn PartsTypeColumn { get; private set; }
            public DataColumn NameColumn { get; private set; }
            public DataColumn XColumn { get; private set; }
            public DataColumn YColumn { get; private set; }
            public DataColumn WorldCoordMinXColumn { get; private set; }
            public DataColumn WorldCoordMinYColumn { get; private set; }
            public DataColumn WorldCoordMaxXColumn { get; private set; }
            public DataColumn WorldCoordMaxYColumn { get; private set; }

            public PartsDataTableDataTable()
            {
                this.TableName = "PartsDataTable";
                // Id is the parent key of FK_PartsDataTable_NetDataTable, so its value decides
                // which net rows belong to a parts row.
                this.IdColumn = this.Columns.Add("Id", typeof(int));
                this.IdColumn.AutoIncrement = true;
                // The counter works as in BlockDataTable: the first row created gets 1, the next
                // gets 2.
                this.IdColumn.AutoIncrementSeed = 1;
                this.IdColumn.AllowDBNull = false;
                this.IdColumn.Unique = true;
                // Block and PartsType are stored as plain integers, with no relation to
                // BlockDataTable or PartsTypeDataTable.
                this.BlockColumn = this.Columns.Add("Block", typeof(int));
                this.PartsTypeColumn = this.Columns.Add("PartsType", typeof(int));
                this.NameColumn = this.Columns.Add("Name", typeof(string));
                // X and Y are integers, while the four world bounds are doubles. The bounds are
                // independent columns, and nothing here checks that a minimum is below its
                // maximum.
                this.XColumn = this.Columns.Add("X", typeof(int));
                this.YColumn = this.Columns.Add("Y", typeof(int));
                this.WorldCoordMinXColumn = this.Columns.Add("WorldCoordMinX", typeof(double));
                this.WorldCoordMinYColumn = this.Columns.Add("WorldCoordMinY", typeof(double));
                this.WorldCoordMaxXColumn = this.Columns.Add("WorldCoordMaxX", typeof(double));
                this.WorldCoordMaxYColumn = this.Columns.Add("WorldCoordMaxY", typeof(double));
            }

            public PartsDataTableRow NewPartsDataTableRow()
            {
                return (PartsDataTableRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PartsDataTableRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PartsDataTableRow);
            }
        }

        public partial class NetDataTableDataTable : TypedTableBase<NetDataTableRow>
        {
            public DataColumn PartsColumn { get; private set; }
            public DataColumn SectionColumn { get; private set; }
            public DataColumn FilenameColumn { get; private set; }
            public DataColumn WidthColumn { get; private set; }
            public DataColumn HeightColumn { get; private set; }
            public DataColumn RealWidthColumn { get; private set; }
            public DataColumn RealHeightColumn { get; private set; }
            public DataColumn NetXColumn { get; private set; }
            public DataColumn NetYColumn { get; private set; }
            public DataColumn NetWidthColumn { get; private set; }
            public DataColumn NetHeightColumn { get; private set; }

            public NetDataTableDataTable()
            {
                // The table has no primary key and no unique column, so two identical net rows are
                // both accepted.
                this.TableName = "NetDataTable";
                // Parts is the child side of the relation. The foreign key accepts a null Parts,
                // which leaves the row without a parent.
                this.PartsColumn = this.Columns.Add("Parts", typeof(int));
                this.SectionColumn = this.Columns.Add("Section", typeof(int));
                this.FilenameColumn = this.Columns.Add("Filename", typeof(string));
                this.WidthColumn = this.Columns.Add("Width", typeof(int));
                this.HeightColumn = this.Columns.Add("Height", typeof(int));
                this.RealWidthColumn = this.Columns.Add("RealWidth", typeof(int));
                this.RealHeightColumn = this.Columns.Add("RealHeight", typeof(int));
                // NetX to NetHeight are the only columns whose row class offers IsNull tests, so
                // code can check them before reading instead of catching the cast failure.
                this.NetXColumn = this.Columns.Add("NetX", typeof(int));
                this.NetYColumn = this.Columns.Add("NetY", typeof(int));
                this.NetWidthColumn = this.Columns.Add("NetWidth", typeof(int));
                this.NetHeightColumn = this.Columns.Add("NetHeight", typeof(int));
            }

            public NetDataTableRow NewNetDataTableRow()
            {
                return (NetDataTableRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new NetDataTableRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(NetDataTableRow);
            }
        }

        public partial class BlockDataTableRow : DataRow
        {
            /// <summary>
            /// Cached at construction, because the accessors need the typed column properties that
            /// the base DataRow.Table does not expose.
            /// </summary>
            private readonly BlockDataTableDataTable table;

            internal BlockDataTableRow(DataRowBuilder rb) : base(rb)
            {
                // The cast holds when the row is built by
                // BlockDataTableDataTable.NewRowFromBuilder, which passes a builder of that table.
                this.table = (BlockDataTableDataTable)this.Table;
            }

            /// <summary>
            /// Each getter unboxes the stored object with a direct cast, so a DBNull value throws
            /// InvalidCastException. A setter on an attached row is checked against the
            /// constraints, so setting Id to a value already used throws ConstraintException.
            /// </summary>
            public int Id { get { return (int)this[this.table.IdColumn]; } set { this[this.table.IdColumn] = value; } }
            public int Number { get { return (int)this[this.table.NumberColumn]; } set { this[this.table.NumberColumn] = value; } }
            public string Filename { get { return (string)this[this.table.FilenameColumn]; } set { this[this.table.FilenameColumn] = value; } }
            public bool GeodeticValid { get { return (bool)this[this.table.GeodeticValidColumn]; } set { this[this.table.GeodeticValidColumn] = value; } }
            public double GeodeticDirection { get { return (double)this[this.table.GeodeticDirectionColumn]; } set { this[this.table.GeodeticDirectionColumn] = value; } }
            public double GeodeticOriginLatitude { get { return (double)this[this.table.GeodeticOriginLatitudeColumn]; } set { this[this.table.GeodeticOriginLatitudeColumn] = value; } }
            public double GeodeticOriginLongitude { get { return (double)this[this.table.GeodeticOriginLongitudeColumn]; } set { this[this.table.GeodeticOriginLongitudeColumn] = value; } }
        }

        public partial class PartsTypeDataTableRow : DataRow
        {
            private readonly PartsTypeDataTableDataTable table;

            internal PartsTypeDataTableRow(DataRowBuilder rb) : base(rb)
            {
                // The cast holds because the builder comes from
                // PartsTypeDataTableDataTable.NewRowFromBuilder.
                this.table = (PartsTypeDataTableDataTable)this.Table;
            }

            /// <summary>
            /// Id has no IsNull test; a caller-created row whose Id was never set throws here.
            /// </summary>
            public int Id { get { return (int)this[this.table.IdColumn]; } set { this[this.table.IdColumn] = value; } }
            public string Name { get { return (string)this[this.table.NameColumn]; } set { this[this.table.NameColumn] = value; } }
        }

        public partial class SectionDataTableRow : DataRow
        {
            private readonly SectionDataTableDataTable table;

            internal SectionDataTableRow(DataRowBuilder rb) : base(rb)
            {
                // The cast holds because the builder comes from
                // SectionDataTableDataTable.NewRowFromBuilder.
                this.table = (SectionDataTableDataTable)this.Table;
            }

            public int Id { get { return (int)this[this.table.IdColumn]; } set { this[this.table.IdColumn] = value; } }
            public string Name { get { return (string)this[this.table.NameColumn]; } set { this[this.table.NameColumn] = value; } }
            public int PartsType { get { return (int)this[this.table.PartsTypeColumn]; } set { this[this.table.PartsTypeColumn] = value; } }
        }

        public partial class PartsDataTableRow : DataRow
        {
            private readonly PartsDataTableDataTable table;

            internal PartsDataTableRow(DataRowBuilder rb) : base(rb)
            {
                // The cast holds because the builder comes from
                // PartsDataTableDataTable.NewRowFromBuilder.
                this.table = (PartsDataTableDataTable)this.Table;
            }

            /// <summary>
            /// Changing Id on an attached row cascades the new value into the Parts column of its
            /// net rows through the relation's update rule.
            /// </summary>
            public int Id { get { return (int)this[this.table.IdColumn]; } set { this[this.table.IdColumn] = value; } }
            public int Block { get { return (int)this[this.table.BlockColumn]; } set { this[this.table.BlockColumn] = value; } }
            public int PartsType { get { return (int)this[this.table.PartsTypeColumn]; } set { this[this.table.PartsTypeColumn] = value; } }
            public string Name { get { return (string)this[this.table.NameColumn]; } set { this[this.table.NameColumn] = value; } }
            public int X { get { return (int)this[this.table.XColumn]; } set { this[this.table.XColumn] = value; } }
            public int Y { get { return (int)this[this.table.YColumn]; } set { this[this.table.YColumn] = value; } }
            public double WorldCoordMinX { get { return (double)this[this.table.WorldCoordMinXColumn]; } set { this[this.table.WorldCoordMinXColumn] = value; } }
            public double WorldCoordMinY { get { return (double)this[this.table.WorldCoordMinYColumn]; } set { this[this.table.WorldCoordMinYColumn] = value; } }
            public double WorldCoordMaxX { get { return (double)this[this.table.WorldCoordMaxXColumn]; } set { this[this.table.WorldCoordMaxXColumn] = value; } }
            public double WorldCoordMaxY { get { return (double)this[this.table.WorldCoordMaxYColumn]; } set { this[this.table.WorldCoordMaxYColumn] = value; } }

            /// <summary>
            /// Looks the relation up by name, so this string must match the one given in the
            /// NetDataSet constructor. When no net row has this Id in Parts, the result is an empty
            /// array.
            /// </summary>
            public NetDataTableRow[] GetNetDataTableRows()
            {
                // The array cast succeeds because the child table allocates the array with the row
                // type from NetDataTableDataTable.GetRowType.
                return (NetDataTableRow[])this.GetChildRows("FK_PartsDataTable_NetDataTable");
            }
        }

        public partial class NetDataTableRow : DataRow
        {
            private readonly NetDataTableDataTable table;

            internal NetDataTableRow(DataRowBuilder rb) : base(rb)
            {
                // The cast holds because the builder comes from
                // NetDataTableDataTable.NewRowFromBuilder.
                this.table = (NetDataTableDataTable)this.Table;
            }

            /// <summary>
            /// Parts has no IsNull test, so reading it on a net row left without a parent throws
            /// InvalidCastException.
            /// </summary>
            public int Parts { get { return (int)this[this.table.PartsColumn]; } set { this[this.table.PartsColumn] = value; } }
            public int Section { get { return (int)this[this.table.SectionColumn]; } set { this[this.table.SectionColumn] = value; } }
            public string Filename { get { return (string)this[this.table.FilenameColumn]; } set { this[this.table.FilenameColumn] = value; } }
            public int Width { get { return (int)this[this.table.WidthColumn]; } set { this[this.table.WidthColumn] = value; } }
            public int Height { get { return (int)this[this.table.HeightColumn]; } set { this[this.table.HeightColumn] = value; } }
            public int RealWidth { get { return (int)this[this.table.RealWidthColumn]; } set { this[this.table.RealWidthColumn] = value; } }
            public int RealHeight { get { return (int)this[this.table.RealHeightColumn]; } set { this[this.table.RealHeightColumn] = value; } }
            /// <summary>
            /// Reading NetX while IsNetXNull returns true throws InvalidCastException, so callers
            /// test first; the same holds for NetY, NetWidth and NetHeight.
            /// </summary>
            public int NetX { get { return (int)this[this.table.NetXColumn]; } set { this[this.table.NetXColumn] = value; } }
            public int NetY { get { return (int)this[this.table.NetYColumn]; } set { this[this.table.NetYColumn] = value; } }
            public int NetWidth { get { return (int)this[this.table.NetWidthColumn]; } set { this[this.table.NetWidthColumn] = value; } }
            public int NetHeight { get { return (int)this[this.table.NetHeightColumn]; } set { this[this.table.NetHeightColumn] = value; } }
            /// <summary>
            /// Each test checks the stored value for DBNull. A freshly created row holds DBNull in
            /// these columns until they are set.
            /// </summary>
            public bool IsNetXNull() { return this.IsNull(this.table.NetXColumn); }
            public bool IsNetYNull() { return this.IsNull(this.table.NetYColumn); }
            public bool IsNetWidthNull() { return this.IsNull(this.table.NetWidthColumn); }
            public bool IsNetHeightNull() { return this.IsNull(this.table.NetHeightColumn); }
        }
    }
}
