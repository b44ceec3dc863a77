//------------------------------------------------------------------------------
// InspectionDataSet: typed DataSet in the shape of the Visual Studio DataSet generator,
// with only the tables, columns and members that this program uses.
//------------------------------------------------------------------------------

namespace FacilityInspection {

    /// <summary>
    /// 点検データ（ブロック・部材・断面毎の劣化度、変状箇所、写真）。BlockTree_N.xml として保存し、集計機能(001)が読み込む。
    /// </summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("InspectionDataSet")]
    public partial class InspectionDataSet : global::System.Data.DataSet {

        private BlockDataTableDataTable tableBlockDataTable;

        private PartsTypeDataTableDataTable tablePartsTypeDataTable;

        private SectionDataTableDataTable tableSectionDataTable;

        private PartsDataTableDataTable tablePartsDataTable;

        private InspectionDataTableDataTable tableInspectionDataTable;

        private DeformationDataTableDataTable tableDeformationDataTable;

        private UserImagesTableDataTable tableUserImagesTable;

        private global::System.Data.DataRelation relationFK_BlockDataTable_PartsDataTable;

        private global::System.Data.DataRelation relationFK_PartsTypeDataTable_PartsDataTable;

        private global::System.Data.DataRelation relationFK_PartsTypeDataTable_SectionDataTable;

        private global::System.Data.DataRelation relationFK_PartsDataTable_InspectionDataTable;

        private global::System.Data.DataRelation relationFK_SectionDataTable_InspectionDataTable;

        private global::System.Data.DataRelation relationFK_PartsDataTable_DeformationDataTable;

        private global::System.Data.DataRelation relationFK_SectionDataTable_DeformationDataTable;

        private global::System.Data.DataRelation relationFK_InspectionDataTable_DeformationDataTable;

        private global::System.Data.DataRelation relationFK_InspectionDataTable_UserImagesTable;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        public InspectionDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
            this.InitExpressions();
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
        public InspectionDataTableDataTable InspectionDataTable {
            get {
                return this.tableInspectionDataTable;
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DeformationDataTableDataTable DeformationDataTable {
            get {
                return this.tableDeformationDataTable;
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public UserImagesTableDataTable UserImagesTable {
            get {
                return this.tableUserImagesTable;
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
            InspectionDataSet cln = ((InspectionDataSet)(base.Clone()));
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
            this.tableInspectionDataTable = ((InspectionDataTableDataTable)(base.Tables["InspectionDataTable"]));
            if ((this.tableInspectionDataTable != null)) {
                this.tableInspectionDataTable.InitVars();
            }
            this.tableDeformationDataTable = ((DeformationDataTableDataTable)(base.Tables["DeformationDataTable"]));
            if ((this.tableDeformationDataTable != null)) {
                this.tableDeformationDataTable.InitVars();
            }
            this.tableUserImagesTable = ((UserImagesTableDataTable)(base.Tables["UserImagesTable"]));
            if ((this.tableUserImagesTable != null)) {
                this.tableUserImagesTable.InitVars();
            }
            this.relationFK_BlockDataTable_PartsDataTable = this.Relations["FK_BlockDataTable_PartsDataTable"];
            this.relationFK_PartsTypeDataTable_PartsDataTable = this.Relations["FK_PartsTypeDataTable_PartsDataTable"];
            this.relationFK_PartsTypeDataTable_SectionDataTable = this.Relations["FK_PartsTypeDataTable_SectionDataTable"];
            this.relationFK_PartsDataTable_InspectionDataTable = this.Relations["FK_PartsDataTable_InspectionDataTable"];
            this.relationFK_SectionDataTable_InspectionDataTable = this.Relations["FK_SectionDataTable_InspectionDataTable"];
            this.relationFK_PartsDataTable_DeformationDataTable = this.Relations["FK_PartsDataTable_DeformationDataTable"];
            this.relationFK_SectionDataTable_DeformationDataTable = this.Relations["FK_SectionDataTable_DeformationDataTable"];
            this.relationFK_InspectionDataTable_DeformationDataTable = this.Relations["FK_InspectionDataTable_DeformationDataTable"];
            this.relationFK_InspectionDataTable_UserImagesTable = this.Relations["FK_InspectionDataTable_UserImagesTable"];
        }

        private void InitClass() {
            this.DataSetName = "InspectionDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/InspectionDataSet.xsd";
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
            this.tableInspectionDataTable = new InspectionDataTableDataTable();
            base.Tables.Add(this.tableInspectionDataTable);
            this.tableDeformationDataTable = new DeformationDataTableDataTable();
            base.Tables.Add(this.tableDeformationDataTable);
            this.tableUserImagesTable = new UserImagesTableDataTable();
            base.Tables.Add(this.tableUserImagesTable);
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
            this.relationFK_PartsDataTable_InspectionDataTable = new global::System.Data.DataRelation("FK_PartsDataTable_InspectionDataTable", new global::System.Data.DataColumn[] {
                        this.tablePartsDataTable.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableInspectionDataTable.PartsColumn}, false);
            this.Relations.Add(this.relationFK_PartsDataTable_InspectionDataTable);
            this.relationFK_SectionDataTable_InspectionDataTable = new global::System.Data.DataRelation("FK_SectionDataTable_InspectionDataTable", new global::System.Data.DataColumn[] {
                        this.tableSectionDataTable.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableInspectionDataTable.SectionColumn}, false);
            this.Relations.Add(this.relationFK_SectionDataTable_InspectionDataTable);
            this.relationFK_PartsDataTable_DeformationDataTable = new global::System.Data.DataRelation("FK_PartsDataTable_DeformationDataTable", new global::System.Data.DataColumn[] {
                        this.tablePartsDataTable.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDeformationDataTable.PartsColumn}, false);
            this.Relations.Add(this.relationFK_PartsDataTable_DeformationDataTable);
            this.relationFK_SectionDataTable_DeformationDataTable = new global::System.Data.DataRelation("FK_SectionDataTable_DeformationDataTable", new global::System.Data.DataColumn[] {
                        this.tableSectionDataTable.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDeformationDataTable.SectionColumn}, false);
            this.Relations.Add(this.relationFK_SectionDataTable_DeformationDataTable);
            this.relationFK_InspectionDataTable_DeformationDataTable = new global::System.Data.DataRelation("FK_InspectionDataTable_DeformationDataTable", new global::System.Data.DataColumn[] {
                        this.tableInspectionDataTable.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDeformationDataTable.InspectionColumn}, false);
            this.Relations.Add(this.relationFK_InspectionDataTable_DeformationDataTable);
            this.relationFK_InspectionDataTable_UserImagesTable = new global::System.Data.DataRelation("FK_InspectionDataTable_UserImagesTable", new global::System.Data.DataColumn[] {
                        this.tableInspectionDataTable.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableUserImagesTable.InspectionColumn}, false);
            this.Relations.Add(this.relationFK_InspectionDataTable_UserImagesTable);
        }

        private void InitExpressions() {
            this.PartsDataTable.PartsTypeNameColumn.Expression = "Parent(FK_PartsTypeDataTable_PartsDataTable).Name";
            this.InspectionDataTable.SectionNameColumn.Expression = "Parent(FK_SectionDataTable_InspectionDataTable).Name";
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class BlockDataTableDataTable : global::System.Data.TypedTableBase<BlockDataTableRow> {

            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnNumber;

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
            }

            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnNumber = new global::System.Data.DataColumn("Number", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber);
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

            private global::System.Data.DataColumn columnPartsTypeName;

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

            public global::System.Data.DataColumn PartsTypeNameColumn {
                get {
                    return this.columnPartsTypeName;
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
                this.columnPartsTypeName = base.Columns["PartsTypeName"];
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
                this.columnPartsTypeName = new global::System.Data.DataColumn("PartsTypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPartsTypeName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = 1;
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
                this.columnBlock.AllowDBNull = false;
                this.columnPartsType.AllowDBNull = false;
                this.columnPartsTypeName.ReadOnly = true;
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
        public partial class InspectionDataTableDataTable : global::System.Data.TypedTableBase<InspectionDataTableRow> {

            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnParts;

            private global::System.Data.DataColumn columnSection;

            private global::System.Data.DataColumn columnLevel;

            private global::System.Data.DataColumn columnAreaValue;

            private global::System.Data.DataColumn columnMemo;

            private global::System.Data.DataColumn columnBrightness;

            private global::System.Data.DataColumn columnEditDamageInput;

            private global::System.Data.DataColumn columnSectionName;

            public InspectionDataTableDataTable() {
                this.TableName = "InspectionDataTable";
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

            public global::System.Data.DataColumn LevelColumn {
                get {
                    return this.columnLevel;
                }
            }

            public global::System.Data.DataColumn AreaValueColumn {
                get {
                    return this.columnAreaValue;
                }
            }

            public global::System.Data.DataColumn MemoColumn {
                get {
                    return this.columnMemo;
                }
            }

            public global::System.Data.DataColumn BrightnessColumn {
                get {
                    return this.columnBrightness;
                }
            }

            public global::System.Data.DataColumn EditDamageInputColumn {
                get {
                    return this.columnEditDamageInput;
                }
            }

            public global::System.Data.DataColumn SectionNameColumn {
                get {
                    return this.columnSectionName;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public InspectionDataTableRow this[int index] {
                get {
                    return ((InspectionDataTableRow)(this.Rows[index]));
                }
            }

            public override global::System.Data.DataTable Clone() {
                InspectionDataTableDataTable cln = ((InspectionDataTableDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new InspectionDataTableDataTable();
            }

            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnParts = base.Columns["Parts"];
                this.columnSection = base.Columns["Section"];
                this.columnLevel = base.Columns["Level"];
                this.columnAreaValue = base.Columns["AreaValue"];
                this.columnMemo = base.Columns["Memo"];
                this.columnBrightness = base.Columns["Brightness"];
                this.columnEditDamageInput = base.Columns["EditDamageInput"];
                this.columnSectionName = base.Columns["SectionName"];
            }

            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnParts = new global::System.Data.DataColumn("Parts", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParts);
                this.columnSection = new global::System.Data.DataColumn("Section", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection);
                this.columnLevel = new global::System.Data.DataColumn("Level", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevel);
                this.columnAreaValue = new global::System.Data.DataColumn("AreaValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAreaValue);
                this.columnMemo = new global::System.Data.DataColumn("Memo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMemo);
                this.columnBrightness = new global::System.Data.DataColumn("Brightness", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBrightness);
                this.columnEditDamageInput = new global::System.Data.DataColumn("EditDamageInput", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEditDamageInput);
                this.columnSectionName = new global::System.Data.DataColumn("SectionName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSectionName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = 1;
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
                this.columnParts.AllowDBNull = false;
                this.columnSection.AllowDBNull = false;
                this.columnLevel.DefaultValue = ((int)(-1));
                this.columnEditDamageInput.DefaultValue = ((bool)(false));
                this.columnSectionName.ReadOnly = true;
            }

            public InspectionDataTableRow NewInspectionDataTableRow() {
                return ((InspectionDataTableRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new InspectionDataTableRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(InspectionDataTableRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class DeformationDataTableDataTable : global::System.Data.TypedTableBase<DeformationDataTableRow> {

            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnParts;

            private global::System.Data.DataColumn columnSection;

            private global::System.Data.DataColumn columnInspection;

            private global::System.Data.DataColumn columnNumber;

            private global::System.Data.DataColumn columnCrack;

            private global::System.Data.DataColumn columnSeparation;

            private global::System.Data.DataColumn columnExposed;

            private global::System.Data.DataColumn columnFreeLime;

            private global::System.Data.DataColumn columnLeakage;

            private global::System.Data.DataColumn columnLifting;

            private global::System.Data.DataColumn columnOther;

            private global::System.Data.DataColumn columnRustLeachate;

            private global::System.Data.DataColumn columnCenterPositionX;

            private global::System.Data.DataColumn columnCenterPositionY;

            private global::System.Data.DataColumn columnSizeX;

            private global::System.Data.DataColumn columnSizeY;

            private global::System.Data.DataColumn columnAngle;

            private global::System.Data.DataColumn columnCrackWidth;

            public DeformationDataTableDataTable() {
                this.TableName = "DeformationDataTable";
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

            public global::System.Data.DataColumn InspectionColumn {
                get {
                    return this.columnInspection;
                }
            }

            public global::System.Data.DataColumn NumberColumn {
                get {
                    return this.columnNumber;
                }
            }

            public global::System.Data.DataColumn CrackColumn {
                get {
                    return this.columnCrack;
                }
            }

            public global::System.Data.DataColumn SeparationColumn {
                get {
                    return this.columnSeparation;
                }
            }

            public global::System.Data.DataColumn ExposedColumn {
                get {
                    return this.columnExposed;
                }
            }

            public global::System.Data.DataColumn FreeLimeColumn {
                get {
                    return this.columnFreeLime;
                }
            }

            public global::System.Data.DataColumn LeakageColumn {
                get {
                    return this.columnLeakage;
                }
            }

            public global::System.Data.DataColumn LiftingColumn {
                get {
                    return this.columnLifting;
                }
            }

            public global::System.Data.DataColumn OtherColumn {
                get {
                    return this.columnOther;
                }
            }

            public global::System.Data.DataColumn RustLeachateColumn {
                get {
                    return this.columnRustLeachate;
                }
            }

            public global::System.Data.DataColumn CenterPositionXColumn {
                get {
                    return this.columnCenterPositionX;
                }
            }

            public global::System.Data.DataColumn CenterPositionYColumn {
                get {
                    return this.columnCenterPositionY;
                }
            }

            public global::System.Data.DataColumn SizeXColumn {
                get {
                    return this.columnSizeX;
                }
            }

            public global::System.Data.DataColumn SizeYColumn {
                get {
                    return this.columnSizeY;
                }
            }

            public global::System.Data.DataColumn AngleColumn {
                get {
                    return this.columnAngle;
                }
            }

            public global::System.Data.DataColumn CrackWidthColumn {
                get {
                    return this.columnCrackWidth;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public DeformationDataTableRow this[int index] {
                get {
                    return ((DeformationDataTableRow)(this.Rows[index]));
                }
            }

            public DeformationDataTableRow AddDeformationDataTableRow(PartsDataTableRow parentPartsDataTableRowByFK_PartsDataTable_DeformationDataTable, SectionDataTableRow parentSectionDataTableRowByFK_SectionDataTable_DeformationDataTable, InspectionDataTableRow parentInspectionDataTableRowByFK_InspectionDataTable_DeformationDataTable, int Number, bool Crack, bool Separation, bool Exposed, bool FreeLime, bool Leakage, bool Lifting, bool Other, bool RustLeachate, int CenterPositionX, int CenterPositionY, int SizeX, int SizeY, int Angle, string CrackWidth) {
                DeformationDataTableRow rowDeformationDataTableRow = ((DeformationDataTableRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        null,
                        null,
                        null,
                        Number,
                        Crack,
                        Separation,
                        Exposed,
                        FreeLime,
                        Leakage,
                        Lifting,
                        Other,
                        RustLeachate,
                        CenterPositionX,
                        CenterPositionY,
                        SizeX,
                        SizeY,
                        Angle,
                        CrackWidth};
                if ((parentPartsDataTableRowByFK_PartsDataTable_DeformationDataTable != null)) {
                    columnValuesArray[1] = parentPartsDataTableRowByFK_PartsDataTable_DeformationDataTable[0];
                }
                if ((parentSectionDataTableRowByFK_SectionDataTable_DeformationDataTable != null)) {
                    columnValuesArray[2] = parentSectionDataTableRowByFK_SectionDataTable_DeformationDataTable[0];
                }
                if ((parentInspectionDataTableRowByFK_InspectionDataTable_DeformationDataTable != null)) {
                    columnValuesArray[3] = parentInspectionDataTableRowByFK_InspectionDataTable_DeformationDataTable[0];
                }
                rowDeformationDataTableRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDeformationDataTableRow);
                return rowDeformationDataTableRow;
            }

            public override global::System.Data.DataTable Clone() {
                DeformationDataTableDataTable cln = ((DeformationDataTableDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new DeformationDataTableDataTable();
            }

            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnParts = base.Columns["Parts"];
                this.columnSection = base.Columns["Section"];
                this.columnInspection = base.Columns["Inspection"];
                this.columnNumber = base.Columns["Number"];
                this.columnCrack = base.Columns["Crack"];
                this.columnSeparation = base.Columns["Separation"];
                this.columnExposed = base.Columns["Exposed"];
                this.columnFreeLime = base.Columns["FreeLime"];
                this.columnLeakage = base.Columns["Leakage"];
                this.columnLifting = base.Columns["Lifting"];
                this.columnOther = base.Columns["Other"];
                this.columnRustLeachate = base.Columns["RustLeachate"];
                this.columnCenterPositionX = base.Columns["CenterPositionX"];
                this.columnCenterPositionY = base.Columns["CenterPositionY"];
                this.columnSizeX = base.Columns["SizeX"];
                this.columnSizeY = base.Columns["SizeY"];
                this.columnAngle = base.Columns["Angle"];
                this.columnCrackWidth = base.Columns["CrackWidth"];
            }

            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnParts = new global::System.Data.DataColumn("Parts", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParts);
                this.columnSection = new global::System.Data.DataColumn("Section", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSection);
                this.columnInspection = new global::System.Data.DataColumn("Inspection", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInspection);
                this.columnNumber = new global::System.Data.DataColumn("Number", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber);
                this.columnCrack = new global::System.Data.DataColumn("Crack", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCrack);
                this.columnSeparation = new global::System.Data.DataColumn("Separation", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSeparation);
                this.columnExposed = new global::System.Data.DataColumn("Exposed", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExposed);
                this.columnFreeLime = new global::System.Data.DataColumn("FreeLime", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFreeLime);
                this.columnLeakage = new global::System.Data.DataColumn("Leakage", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLeakage);
                this.columnLifting = new global::System.Data.DataColumn("Lifting", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLifting);
                this.columnOther = new global::System.Data.DataColumn("Other", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOther);
                this.columnRustLeachate = new global::System.Data.DataColumn("RustLeachate", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRustLeachate);
                this.columnCenterPositionX = new global::System.Data.DataColumn("CenterPositionX", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenterPositionX);
                this.columnCenterPositionY = new global::System.Data.DataColumn("CenterPositionY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenterPositionY);
                this.columnSizeX = new global::System.Data.DataColumn("SizeX", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSizeX);
                this.columnSizeY = new global::System.Data.DataColumn("SizeY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSizeY);
                this.columnAngle = new global::System.Data.DataColumn("Angle", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAngle);
                this.columnCrackWidth = new global::System.Data.DataColumn("CrackWidth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCrackWidth);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = 1;
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
                this.columnParts.AllowDBNull = false;
                this.columnSection.AllowDBNull = false;
                this.columnInspection.AllowDBNull = false;
            }

            public DeformationDataTableRow NewDeformationDataTableRow() {
                return ((DeformationDataTableRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DeformationDataTableRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(DeformationDataTableRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class UserImagesTableDataTable : global::System.Data.TypedTableBase<UserImagesTableRow> {

            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnInspection;

            private global::System.Data.DataColumn columnFileName;

            public UserImagesTableDataTable() {
                this.TableName = "UserImagesTable";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }

            public global::System.Data.DataColumn InspectionColumn {
                get {
                    return this.columnInspection;
                }
            }

            public global::System.Data.DataColumn FileNameColumn {
                get {
                    return this.columnFileName;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public UserImagesTableRow this[int index] {
                get {
                    return ((UserImagesTableRow)(this.Rows[index]));
                }
            }

            public override global::System.Data.DataTable Clone() {
                UserImagesTableDataTable cln = ((UserImagesTableDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new UserImagesTableDataTable();
            }

            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnInspection = base.Columns["Inspection"];
                this.columnFileName = base.Columns["FileName"];
            }

            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnInspection = new global::System.Data.DataColumn("Inspection", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInspection);
                this.columnFileName = new global::System.Data.DataColumn("FileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFileName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = 1;
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
                this.columnInspection.AllowDBNull = false;
            }

            public UserImagesTableRow NewUserImagesTableRow() {
                return ((UserImagesTableRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new UserImagesTableRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(UserImagesTableRow);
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

            public string PartsTypeName {
                get {
                    try {
                        return ((string)(this[this.tablePartsDataTable.PartsTypeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'PartsDataTable' にある列 'PartsTypeName' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tablePartsDataTable.PartsTypeNameColumn] = value;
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

            public bool IsPartsTypeNameNull() {
                return this.IsNull(this.tablePartsDataTable.PartsTypeNameColumn);
            }

        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class InspectionDataTableRow : global::System.Data.DataRow {

            private InspectionDataTableDataTable tableInspectionDataTable;

            internal InspectionDataTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableInspectionDataTable = ((InspectionDataTableDataTable)(this.Table));
            }

            public int Id {
                get {
                    return ((int)(this[this.tableInspectionDataTable.IdColumn]));
                }
                set {
                    this[this.tableInspectionDataTable.IdColumn] = value;
                }
            }

            public int Parts {
                get {
                    return ((int)(this[this.tableInspectionDataTable.PartsColumn]));
                }
                set {
                    this[this.tableInspectionDataTable.PartsColumn] = value;
                }
            }

            public int Section {
                get {
                    return ((int)(this[this.tableInspectionDataTable.SectionColumn]));
                }
                set {
                    this[this.tableInspectionDataTable.SectionColumn] = value;
                }
            }

            public int Level {
                get {
                    try {
                        return ((int)(this[this.tableInspectionDataTable.LevelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'InspectionDataTable' にある列 'Level' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableInspectionDataTable.LevelColumn] = value;
                }
            }

            public double AreaValue {
                get {
                    try {
                        return ((double)(this[this.tableInspectionDataTable.AreaValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'InspectionDataTable' にある列 'AreaValue' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableInspectionDataTable.AreaValueColumn] = value;
                }
            }

            public string Memo {
                get {
                    try {
                        return ((string)(this[this.tableInspectionDataTable.MemoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'InspectionDataTable' にある列 'Memo' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableInspectionDataTable.MemoColumn] = value;
                }
            }

            public float Brightness {
                get {
                    try {
                        return ((float)(this[this.tableInspectionDataTable.BrightnessColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'InspectionDataTable' にある列 'Brightness' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableInspectionDataTable.BrightnessColumn] = value;
                }
            }

            public bool EditDamageInput {
                get {
                    try {
                        return ((bool)(this[this.tableInspectionDataTable.EditDamageInputColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'InspectionDataTable' にある列 'EditDamageInput' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableInspectionDataTable.EditDamageInputColumn] = value;
                }
            }

            public string SectionName {
                get {
                    try {
                        return ((string)(this[this.tableInspectionDataTable.SectionNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'InspectionDataTable' にある列 'SectionName' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableInspectionDataTable.SectionNameColumn] = value;
                }
            }

            public PartsDataTableRow PartsDataTableRow {
                get {
                    return ((PartsDataTableRow)(this.GetParentRow(this.Table.ParentRelations["FK_PartsDataTable_InspectionDataTable"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_PartsDataTable_InspectionDataTable"]);
                }
            }

            public SectionDataTableRow SectionDataTableRow {
                get {
                    return ((SectionDataTableRow)(this.GetParentRow(this.Table.ParentRelations["FK_SectionDataTable_InspectionDataTable"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_SectionDataTable_InspectionDataTable"]);
                }
            }

            public bool IsMemoNull() {
                return this.IsNull(this.tableInspectionDataTable.MemoColumn);
            }

            public bool IsBrightnessNull() {
                return this.IsNull(this.tableInspectionDataTable.BrightnessColumn);
            }

        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DeformationDataTableRow : global::System.Data.DataRow {

            private DeformationDataTableDataTable tableDeformationDataTable;

            internal DeformationDataTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDeformationDataTable = ((DeformationDataTableDataTable)(this.Table));
            }

            public int Id {
                get {
                    return ((int)(this[this.tableDeformationDataTable.IdColumn]));
                }
                set {
                    this[this.tableDeformationDataTable.IdColumn] = value;
                }
            }

            public int Parts {
                get {
                    return ((int)(this[this.tableDeformationDataTable.PartsColumn]));
                }
                set {
                    this[this.tableDeformationDataTable.PartsColumn] = value;
                }
            }

            public int Section {
                get {
                    return ((int)(this[this.tableDeformationDataTable.SectionColumn]));
                }
                set {
                    this[this.tableDeformationDataTable.SectionColumn] = value;
                }
            }

            public int Inspection {
                get {
                    return ((int)(this[this.tableDeformationDataTable.InspectionColumn]));
                }
                set {
                    this[this.tableDeformationDataTable.InspectionColumn] = value;
                }
            }

            public int Number {
                get {
                    try {
                        return ((int)(this[this.tableDeformationDataTable.NumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'Number' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.NumberColumn] = value;
                }
            }

            public bool Crack {
                get {
                    try {
                        return ((bool)(this[this.tableDeformationDataTable.CrackColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'Crack' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.CrackColumn] = value;
                }
            }

            public bool Separation {
                get {
                    try {
                        return ((bool)(this[this.tableDeformationDataTable.SeparationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'Separation' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.SeparationColumn] = value;
                }
            }

            public bool Exposed {
                get {
                    try {
                        return ((bool)(this[this.tableDeformationDataTable.ExposedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'Exposed' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.ExposedColumn] = value;
                }
            }

            public bool FreeLime {
                get {
                    try {
                        return ((bool)(this[this.tableDeformationDataTable.FreeLimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'FreeLime' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.FreeLimeColumn] = value;
                }
            }

            public bool Leakage {
                get {
                    try {
                        return ((bool)(this[this.tableDeformationDataTable.LeakageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'Leakage' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.LeakageColumn] = value;
                }
            }

            public bool Lifting {
                get {
                    try {
                        return ((bool)(this[this.tableDeformationDataTable.LiftingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'Lifting' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.LiftingColumn] = value;
                }
            }

            public bool Other {
                get {
                    try {
                        return ((bool)(this[this.tableDeformationDataTable.OtherColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'Other' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.OtherColumn] = value;
                }
            }

            public bool RustLeachate {
                get {
                    try {
                        return ((bool)(this[this.tableDeformationDataTable.RustLeachateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'RustLeachate' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.RustLeachateColumn] = value;
                }
            }

            public int CenterPositionX {
                get {
                    try {
                        return ((int)(this[this.tableDeformationDataTable.CenterPositionXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'CenterPositionX' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.CenterPositionXColumn] = value;
                }
            }

            public int CenterPositionY {
                get {
                    try {
                        return ((int)(this[this.tableDeformationDataTable.CenterPositionYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'CenterPositionY' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.CenterPositionYColumn] = value;
                }
            }

            public int SizeX {
                get {
                    try {
                        return ((int)(this[this.tableDeformationDataTable.SizeXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'SizeX' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.SizeXColumn] = value;
                }
            }

            public int SizeY {
                get {
                    try {
                        return ((int)(this[this.tableDeformationDataTable.SizeYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'SizeY' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.SizeYColumn] = value;
                }
            }

            public int Angle {
                get {
                    try {
                        return ((int)(this[this.tableDeformationDataTable.AngleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'Angle' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.AngleColumn] = value;
                }
            }

            public string CrackWidth {
                get {
                    try {
                        return ((string)(this[this.tableDeformationDataTable.CrackWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'DeformationDataTable' にある列 'CrackWidth' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.CrackWidthColumn] = value;
                }
            }

            public PartsDataTableRow PartsDataTableRow {
                get {
                    return ((PartsDataTableRow)(this.GetParentRow(this.Table.ParentRelations["FK_PartsDataTable_DeformationDataTable"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_PartsDataTable_DeformationDataTable"]);
                }
            }

            public SectionDataTableRow SectionDataTableRow {
                get {
                    return ((SectionDataTableRow)(this.GetParentRow(this.Table.ParentRelations["FK_SectionDataTable_DeformationDataTable"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_SectionDataTable_DeformationDataTable"]);
                }
            }

            public InspectionDataTableRow InspectionDataTableRow {
                get {
                    return ((InspectionDataTableRow)(this.GetParentRow(this.Table.ParentRelations["FK_InspectionDataTable_DeformationDataTable"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_InspectionDataTable_DeformationDataTable"]);
                }
            }

            public bool IsCrackNull() {
                return this.IsNull(this.tableDeformationDataTable.CrackColumn);
            }

            public bool IsSeparationNull() {
                return this.IsNull(this.tableDeformationDataTable.SeparationColumn);
            }

            public bool IsExposedNull() {
                return this.IsNull(this.tableDeformationDataTable.ExposedColumn);
            }

            public bool IsFreeLimeNull() {
                return this.IsNull(this.tableDeformationDataTable.FreeLimeColumn);
            }

            public bool IsLeakageNull() {
                return this.IsNull(this.tableDeformationDataTable.LeakageColumn);
            }

            public bool IsLiftingNull() {
                return this.IsNull(this.tableDeformationDataTable.LiftingColumn);
            }

            public bool IsOtherNull() {
                return this.IsNull(this.tableDeformationDataTable.OtherColumn);
            }

            public bool IsRustLeachateNull() {
                return this.IsNull(this.tableDeformationDataTable.RustLeachateColumn);
            }

            public bool IsCenterPositionXNull() {
                return this.IsNull(this.tableDeformationDataTable.CenterPositionXColumn);
            }

            public bool IsCenterPositionYNull() {
                return this.IsNull(this.tableDeformationDataTable.CenterPositionYColumn);
            }

            public bool IsSizeXNull() {
                return this.IsNull(this.tableDeformationDataTable.SizeXColumn);
            }

            public bool IsSizeYNull() {
                return this.IsNull(this.tableDeformationDataTable.SizeYColumn);
            }

            public bool IsAngleNull() {
                return this.IsNull(this.tableDeformationDataTable.AngleColumn);
            }

        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class UserImagesTableRow : global::System.Data.DataRow {

            private UserImagesTableDataTable tableUserImagesTable;

            internal UserImagesTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableUserImagesTable = ((UserImagesTableDataTable)(this.Table));
            }

            public int Id {
                get {
                    return ((int)(this[this.tableUserImagesTable.IdColumn]));
                }
                set {
                    this[this.tableUserImagesTable.IdColumn] = value;
                }
            }

            public int Inspection {
                get {
                    return ((int)(this[this.tableUserImagesTable.InspectionColumn]));
                }
                set {
                    this[this.tableUserImagesTable.InspectionColumn] = value;
                }
            }

            public string FileName {
                get {
                    try {
                        return ((string)(this[this.tableUserImagesTable.FileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'UserImagesTable' にある列 'FileName' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableUserImagesTable.FileNameColumn] = value;
                }
            }

            public InspectionDataTableRow InspectionDataTableRow {
                get {
                    return ((InspectionDataTableRow)(this.GetParentRow(this.Table.ParentRelations["FK_InspectionDataTable_UserImagesTable"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_InspectionDataTable_UserImagesTable"]);
                }
            }

        }

    }
}
