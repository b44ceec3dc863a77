//------------------------------------------------------------------------------
// NetDataSet: typed DataSet in the shape of the Visual Studio DataSet generator,
// with only the tables, columns and members that this program uses.
//------------------------------------------------------------------------------

namespace FacilityInspection {

    /// <summary>
    /// 展開図データ（BlockTree_N.json の内容：ブロック・部材・断面画像とその配置）。
    /// </summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("NetDataSet")]
    public partial class NetDataSet : global::System.Data.DataSet {

        private BlockDataTableDataTable tableBlockDataTable;

        private PartsTypeDataTableDataTable tablePartsTypeDataTable;

        private SectionDataTableDataTable tableSectionDataTable;

        private PartsDataTableDataTable tablePartsDataTable;

        private NetDataTableDataTable tableNetDataTable;

        private global::System.Data.DataRelation relationFK_BlockDataTable_PartsDataTable;

        private global::System.Data.DataRelation relationFK_PartsTypeDataTable_PartsDataTable;

        private global::System.Data.DataRelation relationFK_PartsTypeDataTable_SectionDataTable;

        private global::System.Data.DataRelation relationFK_PartsDataTable_NetDataTable;

        private global::System.Data.DataRelation relationFK_SectionDataTable_NetDataTable;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        public NetDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BlockDataTableDataTable BlockDataTable {
            get {
                return this.tableBlockDataTable;
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PartsTypeDataTableDataTable PartsTypeDataTable {
            get {
                return this.tablePartsTypeDataTable;
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SectionDataTableDataTable SectionDataTable {
            get {
                return this.tableSectionDataTable;
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PartsDataTableDataTable PartsDataTable {
            get {
                return this.tablePartsDataTable;
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public NetDataTableDataTable NetDataTable {
            get {
                return this.tableNetDataTable;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(true)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }

        public override global::System.Data.DataSet Clone() {
            NetDataSet cln = ((NetDataSet)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        internal void InitVars() {
            this.tableBlockDataTable = ((BlockDataTableDataTable)(base.Tables["BlockDataTable"]));
            if ((this.tableBlockDataTable != null)) {
                this.tableBlockDataTable.InitVars();
            }
            this.tablePartsTypeDataTable = ((PartsTypeDataTableDataTable)(base.Tables["PartsTypeDataTable"]));
            if ((this.tablePartsTypeDataTable != null)) {
                this.tablePartsTypeDataTable.InitVars();
            }
            this.tableSectionDataTable = ((SectionDataTableDataTable)(base.Tables["SectionDataTable"]));
            if ((this.tableSectionDataTable != null)) {
                this.tableSectionDataTable.InitVars();
            }
            this.tablePartsDataTable = ((PartsDataTableDataTable)(base.Tables["PartsDataTable"]));
            if ((this.tablePartsDataTable != null)) {
                this.tablePartsDataTable.InitVars();
            }
            this.tableNetDataTable = ((NetDataTableDataTable)(base.Tables["NetDataTable"]));
            if ((this.tableNetDataTable != null)) {
                this.tableNetDataTable.InitVars();
            }
            this.relationFK_BlockDataTable_PartsDataTable = this.Relations["FK_BlockDataTable_PartsDataTable"];
            this.relationFK_PartsTypeDataTable_PartsDataTable = this.Relations["FK_PartsTypeDataTable_PartsDataTable"];
            this.relationFK_PartsTypeDataTable_SectionDataTable = this.Relations["FK_PartsTypeDataTable_SectionDataTable"];
            this.relationFK_PartsDataTable_NetDataTable = this.Relations["FK_PartsDataTable_NetDataTable"];
            this.relationFK_SectionDataTable_NetDataTable = this.Relations["FK_SectionDataTable_NetDataTable"];
        }

        private void InitClass() {
            this.DataSetName = "NetDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/NetDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableBlockDataTable = new BlockDataTableDataTable();
            base.Tables.Add(this.tableBlockDataTable);
            this.tablePartsTypeDataTable = new PartsTypeDataTableDataTable();
            base.Tables.Add(this.tablePartsTypeDataTable);
            this.tableSectionDataTable = new SectionDataTableDataTable();
            base.Tables.Add(this.tableSectionDataTable);
            this.tablePartsDataTable = new PartsDataTableDataTable();
            base.Tables.Add(this.tablePartsDataTable);
            this.tableNetDataTable = new NetDataTableDataTable();
            base.Tables.Add(this.tableNetDataTable);
            this.relationFK_BlockDataTable_PartsDataTable = new global::System.Data.DataRelation("FK_BlockDataTable_PartsDataTable", new global::System.Data.DataColumn[] {
                        this.tableBlockDataTable.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablePartsDataTable.BlockColumn}, false);
            this.Relations.Add(this.relationFK_BlockDataTable_PartsDataTable);
            this.relationFK_PartsTypeDataTable_PartsDataTable = new global::System.Data.DataRelation("FK_PartsTypeDataTable_PartsDataTable", new global::System.Data.DataColumn[] {
                        this.tablePartsTypeDataTable.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablePartsDataTable.PartsTypeColumn}, false);
            this.Relations.Add(this.relationFK_PartsTypeDataTable_PartsDataTable);
            this.relationFK_PartsTypeDataTable_SectionDataTable = new global::System.Data.DataRelation("FK_PartsTypeDataTable_SectionDataTable", new global::System.Data.DataColumn[] {
                        this.tablePartsTypeDataTable.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableSectionDataTable.PartsTypeColumn}, false);
            this.Relations.Add(this.relationFK_PartsTypeDataTable_SectionDataTable);
            this.relationFK_PartsDataTable_NetDataTable = new global::System.Data.DataRelation("FK_PartsDataTable_NetDataTable", new global::System.Data.DataColumn[] {
                        this.tablePartsDataTable.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableNetDataTable.PartsColumn}, false);
            this.Relations.Add(this.relationFK_PartsDataTable_NetDataTable);
            this.relationFK_SectionDataTable_NetDataTable = new global::System.Data.DataRelation("FK_SectionDataTable_NetDataTable", new global::System.Data.DataColumn[] {
                        this.tableSectionDataTable.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableNetDataTable.SectionColumn}, false);
            this.Relations.Add(this.relationFK_SectionDataTable_NetDataTable);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class BlockDataTableDataTable : global::System.Data.TypedTableBase<BlockDataTableRow> {

            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnNumber;

            private global::System.Data.DataColumn columnFilename;

            private global::System.Data.DataColumn columnGeodeticValid;

            private global::System.Data.DataColumn columnGeodeticDirection;

            private global::System.Data.DataColumn columnGeodeticOriginLatitude;

            private global::System.Data.DataColumn columnGeodeticOriginLongitude;

            public BlockDataTableDataTable() {
                this.TableName = "BlockDataTable";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }

            public global::System.Data.DataColumn NumberColumn {
                get {
                    return this.columnNumber;
                }
            }

            public global::System.Data.DataColumn FilenameColumn {
                get {
                    return this.columnFilename;
                }
            }

            public global::System.Data.DataColumn GeodeticValidColumn {
                get {
                    return this.columnGeodeticValid;
                }
            }

            public global::System.Data.DataColumn GeodeticDirectionColumn {
                get {
                    return this.columnGeodeticDirection;
                }
            }

            public global::System.Data.DataColumn GeodeticOriginLatitudeColumn {
                get {
                    return this.columnGeodeticOriginLatitude;
                }
            }

            public global::System.Data.DataColumn GeodeticOriginLongitudeColumn {
                get {
                    return this.columnGeodeticOriginLongitude;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public BlockDataTableRow this[int index] {
                get {
                    return ((BlockDataTableRow)(this.Rows[index]));
                }
            }

            public override global::System.Data.DataTable Clone() {
                BlockDataTableDataTable cln = ((BlockDataTableDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new BlockDataTableDataTable();
            }

            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnNumber = base.Columns["Number"];
                this.columnFilename = base.Columns["Filename"];
                this.columnGeodeticValid = base.Columns["GeodeticValid"];
                this.columnGeodeticDirection = base.Columns["GeodeticDirection"];
                this.columnGeodeticOriginLatitude = base.Columns["GeodeticOriginLatitude"];
                this.columnGeodeticOriginLongitude = base.Columns["GeodeticOriginLongitude"];
            }

            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnNumber = new global::System.Data.DataColumn("Number", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber);
                this.columnFilename = new global::System.Data.DataColumn("Filename", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilename);
                this.columnGeodeticValid = new global::System.Data.DataColumn("GeodeticValid", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGeodeticValid);
                this.columnGeodeticDirection = new global::System.Data.DataColumn("GeodeticDirection", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGeodeticDirection);
                this.columnGeodeticOriginLatitude = new global::System.Data.DataColumn("GeodeticOriginLatitude", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGeodeticOriginLatitude);
                this.columnGeodeticOriginLongitude = new global::System.Data.DataColumn("GeodeticOriginLongitude", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGeodeticOriginLongitude);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = 1;
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
            }

            public BlockDataTableRow NewBlockDataTableRow() {
                return ((BlockDataTableRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new BlockDataTableRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(BlockDataTableRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PartsTypeDataTableDataTable : global::System.Data.TypedTableBase<PartsTypeDataTableRow> {

            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnName;

            public PartsTypeDataTableDataTable() {
                this.TableName = "PartsTypeDataTable";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }

            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public PartsTypeDataTableRow this[int index] {
                get {
                    return ((PartsTypeDataTableRow)(this.Rows[index]));
                }
            }

            public override global::System.Data.DataTable Clone() {
                PartsTypeDataTableDataTable cln = ((PartsTypeDataTableDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new PartsTypeDataTableDataTable();
            }

            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnName = base.Columns["Name"];
            }

            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
            }

            public PartsTypeDataTableRow NewPartsTypeDataTableRow() {
                return ((PartsTypeDataTableRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PartsTypeDataTableRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(PartsTypeDataTableRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SectionDataTableDataTable : global::System.Data.TypedTableBase<SectionDataTableRow> {

            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnName;

            private global::System.Data.DataColumn columnPartsType;

            public SectionDataTableDataTable() {
                this.TableName = "SectionDataTable";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }

            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }

            public global::System.Data.DataColumn PartsTypeColumn {
                get {
                    return this.columnPartsType;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public SectionDataTableRow this[int index] {
                get {
                    return ((SectionDataTableRow)(this.Rows[index]));
                }
            }

            public override global::System.Data.DataTable Clone() {
                SectionDataTableDataTable cln = ((SectionDataTableDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SectionDataTableDataTable();
            }

            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnName = base.Columns["Name"];
                this.columnPartsType = base.Columns["PartsType"];
            }

            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnPartsType = new global::System.Data.DataColumn("PartsType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPartsType);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
            }

            public SectionDataTableRow NewSectionDataTableRow() {
                return ((SectionDataTableRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SectionDataTableRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SectionDataTableRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PartsDataTableDataTable : global::System.Data.TypedTableBase<PartsDataTableRow> {

            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnBlock;

            private global::System.Data.DataColumn columnPartsType;

            private global::System.Data.DataColumn columnName;

            private global::System.Data.DataColumn columnX;

            private global::System.Data.DataColumn columnY;

            private global::System.Data.DataColumn columnWorldCoordMinX;

            private global::System.Data.DataColumn columnWorldCoordMinY;

            private global::System.Data.DataColumn columnWorldCoordMaxX;

            private global::System.Data.DataColumn columnWorldCoordMaxY;

            public PartsDataTableDataTable() {
                this.TableName = "PartsDataTable";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }

            public global::System.Data.DataColumn BlockColumn {
                get {
                    return this.columnBlock;
                }
            }

            public global::System.Data.DataColumn PartsTypeColumn {
                get {
                    return this.columnPartsType;
                }
            }

            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }

            public global::System.Data.DataColumn XColumn {
                get {
                    return this.columnX;
                }
            }

            public global::System.Data.DataColumn YColumn {
                get {
                    return this.columnY;
                }
            }

            public global::System.Data.DataColumn WorldCoordMinXColumn {
                get {
                    return this.columnWorldCoordMinX;
                }
            }

            public global::System.Data.DataColumn WorldCoordMinYColumn {
                get {
                    return this.columnWorldCoordMinY;
                }
            }

            public global::System.Data.DataColumn WorldCoordMaxXColumn {
                get {
                    return this.columnWorldCoordMaxX;
                }
            }

            public global::System.Data.DataColumn WorldCoordMaxYColumn {
                get {
                    return this.columnWorldCoordMaxY;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public PartsDataTableRow this[int index] {
                get {
                    return ((PartsDataTableRow)(this.Rows[index]));
                }
            }

            public override global::System.Data.DataTable Clone() {
                PartsDataTableDataTable cln = ((PartsDataTableDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new PartsDataTableDataTable();
            }

            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnBlock = base.Columns["Block"];
                this.columnPartsType = base.Columns["PartsType"];
                this.columnName = base.Columns["Name"];
                this.columnX = base.Columns["X"];
                this.columnY = base.Columns["Y"];
                this.columnWorldCoordMinX = base.Columns["WorldCoordMinX"];
                this.columnWorldCoordMinY = base.Columns["WorldCoordMinY"];
                this.columnWorldCoordMaxX = base.Columns["WorldCoordMaxX"];
                this.columnWorldCoordMaxY = base.Columns["WorldCoordMaxY"];
            }

            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnBlock = new global::System.Data.DataColumn("Block", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBlock);
                this.columnPartsType = new global::System.Data.DataColumn("PartsType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPartsType);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnX = new global::System.Data.DataColumn("X", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnX);
                this.columnY = new global::System.Data.DataColumn("Y", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnY);
                this.columnWorldCoordMinX = new global::System.Data.DataColumn("WorldCoordMinX", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorldCoordMinX);
                this.columnWorldCoordMinY = new global::System.Data.DataColumn("WorldCoordMinY", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorldCoordMinY);
                this.columnWorldCoordMaxX = new global::System.Data.DataColumn("WorldCoordMaxX", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorldCoordMaxX);
                this.columnWorldCoordMaxY = new global::System.Data.DataColumn("WorldCoordMaxY", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorldCoordMaxY);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = 1;
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
                this.columnBlock.AllowDBNull = false;
                this.columnPartsType.AllowDBNull = false;
            }

            public PartsDataTableRow NewPartsDataTableRow() {
                return ((PartsDataTableRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PartsDataTableRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(PartsDataTableRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class NetDataTableDataTable : global::System.Data.TypedTableBase<NetDataTableRow> {

            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnParts;

            private global::System.Data.DataColumn columnSection;

            private global::System.Data.DataColumn columnFilename;

            private global::System.Data.DataColumn columnWidth;

            private global::System.Data.DataColumn columnHeight;

            private global::System.Data.DataColumn columnRealWidth;

            private global::System.Data.DataColumn columnRealHeight;

            private global::System.Data.DataColumn columnNetX;

            private global::System.Data.DataColumn columnNetY;

            private global::System.Data.DataColumn columnNetWidth;

            private global::System.Data.DataColumn columnNetHeight;

            public NetDataTableDataTable() {
                this.TableName = "NetDataTable";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }

            public global::System.Data.DataColumn PartsColumn {
                get {
                    return this.columnParts;
                }
            }

            public global::System.Data.DataColumn SectionColumn {
                get {
                    return this.columnSection;
                }
            }

            public global::System.Data.DataColumn FilenameColumn {
                get {
                    return this.columnFilename;
                }
            }

            public global::System.Data.DataColumn WidthColumn {
                get {
                    return this.columnWidth;
                }
            }

            public global::System.Data.DataColumn HeightColumn {
                get {
                    return this.columnHeight;
                }
            }

            public global::System.Data.DataColumn RealWidthColumn {
                get {
                    return this.columnRealWidth;
                }
            }

            public global::System.Data.DataColumn RealHeightColumn {
                get {
                    return this.columnRealHeight;
                }
            }

            public global::System.Data.DataColumn NetXColumn {
                get {
                    return this.columnNetX;
                }
            }

            public global::System.Data.DataColumn NetYColumn {
                get {
                    return this.columnNetY;
                }
            }

            public global::System.Data.DataColumn NetWidthColumn {
                get {
                    return this.columnNetWidth;
                }
            }

            public global::System.Data.DataColumn NetHeightColumn {
                get {
                    return this.columnNetHeight;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public NetDataTableRow this[int index] {
                get {
                    return ((NetDataTableRow)(this.Rows[index]));
                }
            }

            public override global::System.Data.DataTable Clone() {
                NetDataTableDataTable cln = ((NetDataTableDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new NetDataTableDataTable();
            }

            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnParts = base.Columns["Parts"];
                this.columnSection = base.Columns["Section"];
                this.columnFilename = base.Columns["Filename"];
                this.columnWidth = base.Columns["Width"];
                this.columnHeight = base.Columns["Height"];
                this.columnRealWidth = base.Columns["RealWidth"];
                this.columnRealHeight = base.Columns["RealHeight"];
                this.columnNetX = base.Columns["NetX"];
                this.columnNetY = base.Columns["NetY"];
                this.columnNetWidth = base.Columns["NetWidth"];
                this.columnNetHeight = base.Columns["NetHeight"];
            }

            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnParts = new global::System.Data.DataColumn("Parts", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParts);
                this.columnSection = new global::System.Data.DataColumn("Section", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection);
                this.columnFilename = new global::System.Data.DataColumn("Filename", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFilename);
                this.columnWidth = new global::System.Data.DataColumn("Width", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWidth);
                this.columnHeight = new global::System.Data.DataColumn("Height", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHeight);
                this.columnRealWidth = new global::System.Data.DataColumn("RealWidth", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRealWidth);
                this.columnRealHeight = new global::System.Data.DataColumn("RealHeight", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRealHeight);
                this.columnNetX = new global::System.Data.DataColumn("NetX", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetX);
                this.columnNetY = new global::System.Data.DataColumn("NetY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetY);
                this.columnNetWidth = new global::System.Data.DataColumn("NetWidth", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetWidth);
                this.columnNetHeight = new global::System.Data.DataColumn("NetHeight", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNetHeight);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = 1;
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
                this.columnParts.AllowDBNull = false;
                this.columnSection.AllowDBNull = false;
            }

            public NetDataTableRow NewNetDataTableRow() {
                return ((NetDataTableRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new NetDataTableRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(NetDataTableRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class BlockDataTableRow : global::System.Data.DataRow {

            private BlockDataTableDataTable tableBlockDataTable;

            internal BlockDataTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableBlockDataTable = ((BlockDataTableDataTable)(this.Table));
            }

            public int Id {
                get {
                    return ((int)(this[this.tableBlockDataTable.IdColumn]));
                }
                set {
                    this[this.tableBlockDataTable.IdColumn] = value;
                }
            }

            public int Number {
                get {
                    try {
                        return ((int)(this[this.tableBlockDataTable.NumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'BlockDataTable' にある列 'Number' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableBlockDataTable.NumberColumn] = value;
                }
            }

            public string Filename {
                get {
                    try {
                        return ((string)(this[this.tableBlockDataTable.FilenameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'BlockDataTable' にある列 'Filename' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableBlockDataTable.FilenameColumn] = value;
                }
            }

            public bool GeodeticValid {
                get {
                    try {
                        return ((bool)(this[this.tableBlockDataTable.GeodeticValidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'BlockDataTable' にある列 'GeodeticValid' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableBlockDataTable.GeodeticValidColumn] = value;
                }
            }

            public double GeodeticDirection {
                get {
                    try {
                        return ((double)(this[this.tableBlockDataTable.GeodeticDirectionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'BlockDataTable' にある列 'GeodeticDirection' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableBlockDataTable.GeodeticDirectionColumn] = value;
                }
            }

            public double GeodeticOriginLatitude {
                get {
                    try {
                        return ((double)(this[this.tableBlockDataTable.GeodeticOriginLatitudeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'BlockDataTable' にある列 'GeodeticOriginLatitude' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableBlockDataTable.GeodeticOriginLatitudeColumn] = value;
                }
            }

            public double GeodeticOriginLongitude {
                get {
                    try {
                        return ((double)(this[this.tableBlockDataTable.GeodeticOriginLongitudeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'BlockDataTable' にある列 'GeodeticOriginLongitude' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableBlockDataTable.GeodeticOriginLongitudeColumn] = value;
                }
            }

        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class PartsTypeDataTableRow : global::System.Data.DataRow {

            private PartsTypeDataTableDataTable tablePartsTypeDataTable;

            internal PartsTypeDataTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePartsTypeDataTable = ((PartsTypeDataTableDataTable)(this.Table));
            }

            public int Id {
                get {
                    return ((int)(this[this.tablePartsTypeDataTable.IdColumn]));
                }
                set {
                    this[this.tablePartsTypeDataTable.IdColumn] = value;
                }
            }

            public string Name {
                get {
                    try {
                        return ((string)(this[this.tablePartsTypeDataTable.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'PartsTypeDataTable' にある列 'Name' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tablePartsTypeDataTable.NameColumn] = value;
                }
            }

        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SectionDataTableRow : global::System.Data.DataRow {

            private SectionDataTableDataTable tableSectionDataTable;

            internal SectionDataTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSectionDataTable = ((SectionDataTableDataTable)(this.Table));
            }

            public int Id {
                get {
                    return ((int)(this[this.tableSectionDataTable.IdColumn]));
                }
                set {
                    this[this.tableSectionDataTable.IdColumn] = value;
                }
            }

            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableSectionDataTable.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'SectionDataTable' にある列 'Name' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSectionDataTable.NameColumn] = value;
                }
            }

            public int PartsType {
                get {
                    try {
                        return ((int)(this[this.tableSectionDataTable.PartsTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'SectionDataTable' にある列 'PartsType' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableSectionDataTable.PartsTypeColumn] = value;
                }
            }

            public PartsTypeDataTableRow PartsTypeDataTableRow {
                get {
                    return ((PartsTypeDataTableRow)(this.GetParentRow(this.Table.ParentRelations["FK_PartsTypeDataTable_SectionDataTable"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_PartsTypeDataTable_SectionDataTable"]);
                }
            }

        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class PartsDataTableRow : global::System.Data.DataRow {

            private PartsDataTableDataTable tablePartsDataTable;

            internal PartsDataTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePartsDataTable = ((PartsDataTableDataTable)(this.Table));
            }

            public int Id {
                get {
                    return ((int)(this[this.tablePartsDataTable.IdColumn]));
                }
                set {
                    this[this.tablePartsDataTable.IdColumn] = value;
                }
            }

            public int Block {
                get {
                    return ((int)(this[this.tablePartsDataTable.BlockColumn]));
                }
                set {
                    this[this.tablePartsDataTable.BlockColumn] = value;
                }
            }

            public int PartsType {
                get {
                    return ((int)(this[this.tablePartsDataTable.PartsTypeColumn]));
                }
                set {
                    this[this.tablePartsDataTable.PartsTypeColumn] = value;
                }
            }

            public string Name {
                get {
                    try {
                        return ((string)(this[this.tablePartsDataTable.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'PartsDataTable' にある列 'Name' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tablePartsDataTable.NameColumn] = value;
                }
            }

            public int X {
                get {
                    try {
                        return ((int)(this[this.tablePartsDataTable.XColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'PartsDataTable' にある列 'X' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tablePartsDataTable.XColumn] = value;
                }
            }

            public int Y {
                get {
                    try {
                        return ((int)(this[this.tablePartsDataTable.YColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'PartsDataTable' にある列 'Y' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tablePartsDataTable.YColumn] = value;
                }
            }

            public double WorldCoordMinX {
                get {
                    try {
                        return ((double)(this[this.tablePartsDataTable.WorldCoordMinXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'PartsDataTable' にある列 'WorldCoordMinX' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tablePartsDataTable.WorldCoordMinXColumn] = value;
                }
            }

            public double WorldCoordMinY {
                get {
                    try {
                        return ((double)(this[this.tablePartsDataTable.WorldCoordMinYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'PartsDataTable' にある列 'WorldCoordMinY' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tablePartsDataTable.WorldCoordMinYColumn] = value;
                }
            }

            public double WorldCoordMaxX {
                get {
                    try {
                        return ((double)(this[this.tablePartsDataTable.WorldCoordMaxXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'PartsDataTable' にある列 'WorldCoordMaxX' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tablePartsDataTable.WorldCoordMaxXColumn] = value;
                }
            }

            public double WorldCoordMaxY {
                get {
                    try {
                        return ((double)(this[this.tablePartsDataTable.WorldCoordMaxYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'PartsDataTable' にある列 'WorldCoordMaxY' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tablePartsDataTable.WorldCoordMaxYColumn] = value;
                }
            }

            public BlockDataTableRow BlockDataTableRow {
                get {
                    return ((BlockDataTableRow)(this.GetParentRow(this.Table.ParentRelations["FK_BlockDataTable_PartsDataTable"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_BlockDataTable_PartsDataTable"]);
                }
            }

            public PartsTypeDataTableRow PartsTypeDataTableRow {
                get {
                    return ((PartsTypeDataTableRow)(this.GetParentRow(this.Table.ParentRelations["FK_PartsTypeDataTable_PartsDataTable"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_PartsTypeDataTable_PartsDataTable"]);
                }
            }

            public NetDataTableRow[] GetNetDataTableRows() {
                if ((this.Table.ChildRelations["FK_PartsDataTable_NetDataTable"] == null)) {
                    return new NetDataTableRow[0];
                }
                else {
                    return ((NetDataTableRow[])(base.GetChildRows(this.Table.ChildRelations["FK_PartsDataTable_NetDataTable"])));
                }
            }

        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class NetDataTableRow : global::System.Data.DataRow {

            private NetDataTableDataTable tableNetDataTable;

            internal NetDataTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableNetDataTable = ((NetDataTableDataTable)(this.Table));
            }

            public int Id {
                get {
                    return ((int)(this[this.tableNetDataTable.IdColumn]));
                }
                set {
                    this[this.tableNetDataTable.IdColumn] = value;
                }
            }

            public int Parts {
                get {
                    return ((int)(this[this.tableNetDataTable.PartsColumn]));
                }
                set {
                    this[this.tableNetDataTable.PartsColumn] = value;
                }
            }

            public int Section {
                get {
                    return ((int)(this[this.tableNetDataTable.SectionColumn]));
                }
                set {
                    this[this.tableNetDataTable.SectionColumn] = value;
                }
            }

            public string Filename {
                get {
                    try {
                        return ((string)(this[this.tableNetDataTable.FilenameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'NetDataTable' にある列 'Filename' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableNetDataTable.FilenameColumn] = value;
                }
            }

            public int Width {
                get {
                    try {
                        return ((int)(this[this.tableNetDataTable.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'NetDataTable' にある列 'Width' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableNetDataTable.WidthColumn] = value;
                }
            }

            public int Height {
                get {
                    try {
                        return ((int)(this[this.tableNetDataTable.HeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'NetDataTable' にある列 'Height' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableNetDataTable.HeightColumn] = value;
                }
            }

            public int RealWidth {
                get {
                    try {
                        return ((int)(this[this.tableNetDataTable.RealWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'NetDataTable' にある列 'RealWidth' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableNetDataTable.RealWidthColumn] = value;
                }
            }

            public int RealHeight {
                get {
                    try {
                        return ((int)(this[this.tableNetDataTable.RealHeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'NetDataTable' にある列 'RealHeight' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableNetDataTable.RealHeightColumn] = value;
                }
            }

            public int NetX {
                get {
                    try {
                        return ((int)(this[this.tableNetDataTable.NetXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'NetDataTable' にある列 'NetX' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableNetDataTable.NetXColumn] = value;
                }
            }

            public int NetY {
                get {
                    try {
                        return ((int)(this[this.tableNetDataTable.NetYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'NetDataTable' にある列 'NetY' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableNetDataTable.NetYColumn] = value;
                }
            }

            public int NetWidth {
                get {
                    try {
                        return ((int)(this[this.tableNetDataTable.NetWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'NetDataTable' にある列 'NetWidth' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableNetDataTable.NetWidthColumn] = value;
                }
            }

            public int NetHeight {
                get {
                    try {
                        return ((int)(this[this.tableNetDataTable.NetHeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'NetDataTable' にある列 'NetHeight' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableNetDataTable.NetHeightColumn] = value;
                }
            }

            public PartsDataTableRow PartsDataTableRow {
                get {
                    return ((PartsDataTableRow)(this.GetParentRow(this.Table.ParentRelations["FK_PartsDataTable_NetDataTable"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_PartsDataTable_NetDataTable"]);
                }
            }

            public SectionDataTableRow SectionDataTableRow {
                get {
                    return ((SectionDataTableRow)(this.GetParentRow(this.Table.ParentRelations["FK_SectionDataTable_NetDataTable"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_SectionDataTable_NetDataTable"]);
                }
            }

            public bool IsNetXNull() {
                return this.IsNull(this.tableNetDataTable.NetXColumn);
            }

            public bool IsNetYNull() {
                return this.IsNull(this.tableNetDataTable.NetYColumn);
            }

            public bool IsNetWidthNull() {
                return this.IsNull(this.tableNetDataTable.NetWidthColumn);
            }

            public bool IsNetHeightNull() {
                return this.IsNull(this.tableNetDataTable.NetHeightColumn);
            }

        }

    }
}
