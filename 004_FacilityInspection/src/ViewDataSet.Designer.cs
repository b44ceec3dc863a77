//------------------------------------------------------------------------------
// ViewDataSet: typed DataSet in the shape of the Visual Studio DataSet generator,
// with only the tables, columns and members that this program uses.
//------------------------------------------------------------------------------

namespace FacilityInspection {

    /// <summary>
    /// 画面表示用の一覧（劣化度の名称、表示倍率）。
    /// </summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("ViewDataSet")]
    public partial class ViewDataSet : global::System.Data.DataSet {

        private LevelDataTableDataTable tableLevelDataTable;

        private ScaleDataTableDataTable tableScaleDataTable;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        public ViewDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LevelDataTableDataTable LevelDataTable {
            get {
                return this.tableLevelDataTable;
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ScaleDataTableDataTable ScaleDataTable {
            get {
                return this.tableScaleDataTable;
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
            ViewDataSet cln = ((ViewDataSet)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        internal void InitVars() {
            this.tableLevelDataTable = ((LevelDataTableDataTable)(base.Tables["LevelDataTable"]));
            if ((this.tableLevelDataTable != null)) {
                this.tableLevelDataTable.InitVars();
            }
            this.tableScaleDataTable = ((ScaleDataTableDataTable)(base.Tables["ScaleDataTable"]));
            if ((this.tableScaleDataTable != null)) {
                this.tableScaleDataTable.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "ViewDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/ViewDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableLevelDataTable = new LevelDataTableDataTable();
            base.Tables.Add(this.tableLevelDataTable);
            this.tableScaleDataTable = new ScaleDataTableDataTable();
            base.Tables.Add(this.tableScaleDataTable);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class LevelDataTableDataTable : global::System.Data.TypedTableBase<LevelDataTableRow> {

            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnName;

            public LevelDataTableDataTable() {
                this.TableName = "LevelDataTable";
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

            public LevelDataTableRow this[int index] {
                get {
                    return ((LevelDataTableRow)(this.Rows[index]));
                }
            }

            public override global::System.Data.DataTable Clone() {
                LevelDataTableDataTable cln = ((LevelDataTableDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new LevelDataTableDataTable();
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

            public LevelDataTableRow NewLevelDataTableRow() {
                return ((LevelDataTableRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LevelDataTableRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(LevelDataTableRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ScaleDataTableDataTable : global::System.Data.TypedTableBase<ScaleDataTableRow> {

            private global::System.Data.DataColumn columnName;

            private global::System.Data.DataColumn columnScale;

            public ScaleDataTableDataTable() {
                this.TableName = "ScaleDataTable";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }

            public global::System.Data.DataColumn ScaleColumn {
                get {
                    return this.columnScale;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public ScaleDataTableRow this[int index] {
                get {
                    return ((ScaleDataTableRow)(this.Rows[index]));
                }
            }

            public override global::System.Data.DataTable Clone() {
                ScaleDataTableDataTable cln = ((ScaleDataTableDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new ScaleDataTableDataTable();
            }

            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnScale = base.Columns["Scale"];
            }

            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnScale = new global::System.Data.DataColumn("Scale", typeof(float), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScale);
            }

            public ScaleDataTableRow NewScaleDataTableRow() {
                return ((ScaleDataTableRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ScaleDataTableRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(ScaleDataTableRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class LevelDataTableRow : global::System.Data.DataRow {

            private LevelDataTableDataTable tableLevelDataTable;

            internal LevelDataTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLevelDataTable = ((LevelDataTableDataTable)(this.Table));
            }

            public int Id {
                get {
                    return ((int)(this[this.tableLevelDataTable.IdColumn]));
                }
                set {
                    this[this.tableLevelDataTable.IdColumn] = value;
                }
            }

            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableLevelDataTable.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'LevelDataTable' にある列 'Name' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableLevelDataTable.NameColumn] = value;
                }
            }

        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ScaleDataTableRow : global::System.Data.DataRow {

            private ScaleDataTableDataTable tableScaleDataTable;

            internal ScaleDataTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableScaleDataTable = ((ScaleDataTableDataTable)(this.Table));
            }

            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableScaleDataTable.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'ScaleDataTable' にある列 'Name' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableScaleDataTable.NameColumn] = value;
                }
            }

            public float Scale {
                get {
                    try {
                        return ((float)(this[this.tableScaleDataTable.ScaleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル 'ScaleDataTable' にある列 'Scale' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableScaleDataTable.ScaleColumn] = value;
                }
            }

        }

    }
}
