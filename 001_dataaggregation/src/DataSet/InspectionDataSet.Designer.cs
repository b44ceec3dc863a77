// InspectionDataSet: the typed DataSet of the inspection results (BlockTree_NNN.xml), written by hand in
// the shape that Visual Studio's DataSet generator gives, with only the tables, columns and members that
// this program reads. DataSetName, XML namespace, table and column names are those of FacilityInspection's
// InspectionDataSet, which writes the files; elements of other tables and columns in a file are skipped.
#pragma warning disable 1591

namespace dataaggregation.DataSet {


    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class InspectionDataSet : global::System.Data.DataSet {

        private BlockDataTableDataTable tableBlockDataTable;

        private PartsDataTableDataTable tablePartsDataTable;

        private InspectionDataTableDataTable tableInspectionDataTable;

        private DeformationDataTableDataTable tableDeformationDataTable;

        private global::System.Data.DataRelation relationFK_InspectionDataTable_DeformationDataTable;

        public InspectionDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BlockDataTableDataTable BlockDataTable {
            get {
                return this.tableBlockDataTable;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PartsDataTableDataTable PartsDataTable {
            get {
                return this.tablePartsDataTable;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public InspectionDataTableDataTable InspectionDataTable {
            get {
                return this.tableInspectionDataTable;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DeformationDataTableDataTable DeformationDataTable {
            get {
                return this.tableDeformationDataTable;
            }
        }

        private void InitClass() {
            this.DataSetName = "InspectionDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/InspectionDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableBlockDataTable = new BlockDataTableDataTable();
            base.Tables.Add(this.tableBlockDataTable);
            this.tablePartsDataTable = new PartsDataTableDataTable();
            base.Tables.Add(this.tablePartsDataTable);
            this.tableInspectionDataTable = new InspectionDataTableDataTable();
            base.Tables.Add(this.tableInspectionDataTable);
            this.tableDeformationDataTable = new DeformationDataTableDataTable();
            base.Tables.Add(this.tableDeformationDataTable);
            this.relationFK_InspectionDataTable_DeformationDataTable = new global::System.Data.DataRelation("FK_InspectionDataTable_DeformationDataTable", new global::System.Data.DataColumn[] {
                        this.tableInspectionDataTable.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDeformationDataTable.InspectionColumn}, false);
            this.Relations.Add(this.relationFK_InspectionDataTable_DeformationDataTable);
        }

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

            protected override global::System.Data.DataTable CreateInstance() {
                return new BlockDataTableDataTable();
            }

            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnNumber = new global::System.Data.DataColumn("Number", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumber);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new BlockDataTableRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(BlockDataTableRow);
            }
        }

        public partial class PartsDataTableDataTable : global::System.Data.TypedTableBase<PartsDataTableRow> {

            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnPartsType;

            private global::System.Data.DataColumn columnName;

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

            protected override global::System.Data.DataTable CreateInstance() {
                return new PartsDataTableDataTable();
            }

            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnPartsType = new global::System.Data.DataColumn("PartsType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPartsType);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
                this.columnPartsType.AllowDBNull = false;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PartsDataTableRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(PartsDataTableRow);
            }
        }

        public partial class InspectionDataTableDataTable : global::System.Data.TypedTableBase<InspectionDataTableRow> {

            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnParts;

            private global::System.Data.DataColumn columnSection;

            private global::System.Data.DataColumn columnLevel;

            private global::System.Data.DataColumn columnAreaValue;

            private global::System.Data.DataColumn columnMemo;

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

            public void AddInspectionDataTableRow(InspectionDataTableRow row) {
                this.Rows.Add(row);
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new InspectionDataTableDataTable();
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
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
                this.columnParts.AllowDBNull = false;
                this.columnSection.AllowDBNull = false;
                this.columnLevel.DefaultValue = ((int)(-1));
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

        public partial class DeformationDataTableDataTable : global::System.Data.TypedTableBase<DeformationDataTableRow> {

            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnInspection;

            private global::System.Data.DataColumn columnCrack;

            private global::System.Data.DataColumn columnSeparation;

            private global::System.Data.DataColumn columnExposed;

            private global::System.Data.DataColumn columnFreeLime;

            private global::System.Data.DataColumn columnLeakage;

            private global::System.Data.DataColumn columnLifting;

            private global::System.Data.DataColumn columnOther;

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

            public global::System.Data.DataColumn InspectionColumn {
                get {
                    return this.columnInspection;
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

            public void AddDeformationDataTableRow(DeformationDataTableRow row) {
                this.Rows.Add(row);
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new DeformationDataTableDataTable();
            }

            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnInspection = new global::System.Data.DataColumn("Inspection", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInspection);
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
                this.columnCrackWidth = new global::System.Data.DataColumn("CrackWidth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCrackWidth);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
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
                        throw new global::System.Data.StrongTypingException("テーブル \'BlockDataTable\' にある列 \'Number\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableBlockDataTable.NumberColumn] = value;
                }
            }

        }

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
                        throw new global::System.Data.StrongTypingException("テーブル \'PartsDataTable\' にある列 \'Name\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tablePartsDataTable.NameColumn] = value;
                }
            }

        }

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
                        throw new global::System.Data.StrongTypingException("テーブル \'InspectionDataTable\' にある列 \'Level\' の値は DBNull です。", e);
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
                        throw new global::System.Data.StrongTypingException("テーブル \'InspectionDataTable\' にある列 \'AreaValue\' の値は DBNull です。", e);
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
                        throw new global::System.Data.StrongTypingException("テーブル \'InspectionDataTable\' にある列 \'Memo\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableInspectionDataTable.MemoColumn] = value;
                }
            }

            public bool IsAreaValueNull() {
                return this.IsNull(this.tableInspectionDataTable.AreaValueColumn);
            }

            public bool IsMemoNull() {
                return this.IsNull(this.tableInspectionDataTable.MemoColumn);
            }

            public DeformationDataTableRow[] GetDeformationDataTableRows() {
                if ((this.Table.ChildRelations["FK_InspectionDataTable_DeformationDataTable"] == null)) {
                    return new DeformationDataTableRow[0];
                }
                else {
                    return ((DeformationDataTableRow[])(base.GetChildRows(this.Table.ChildRelations["FK_InspectionDataTable_DeformationDataTable"])));
                }
            }

        }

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

            public int Inspection {
                get {
                    return ((int)(this[this.tableDeformationDataTable.InspectionColumn]));
                }
                set {
                    this[this.tableDeformationDataTable.InspectionColumn] = value;
                }
            }

            public bool Crack {
                get {
                    try {
                        return ((bool)(this[this.tableDeformationDataTable.CrackColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'DeformationDataTable\' にある列 \'Crack\' の値は DBNull です。", e);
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
                        throw new global::System.Data.StrongTypingException("テーブル \'DeformationDataTable\' にある列 \'Separation\' の値は DBNull です。", e);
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
                        throw new global::System.Data.StrongTypingException("テーブル \'DeformationDataTable\' にある列 \'Exposed\' の値は DBNull です。", e);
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
                        throw new global::System.Data.StrongTypingException("テーブル \'DeformationDataTable\' にある列 \'FreeLime\' の値は DBNull です。", e);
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
                        throw new global::System.Data.StrongTypingException("テーブル \'DeformationDataTable\' にある列 \'Leakage\' の値は DBNull です。", e);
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
                        throw new global::System.Data.StrongTypingException("テーブル \'DeformationDataTable\' にある列 \'Lifting\' の値は DBNull です。", e);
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
                        throw new global::System.Data.StrongTypingException("テーブル \'DeformationDataTable\' にある列 \'Other\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.OtherColumn] = value;
                }
            }

            public string CrackWidth {
                get {
                    try {
                        return ((string)(this[this.tableDeformationDataTable.CrackWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("テーブル \'DeformationDataTable\' にある列 \'CrackWidth\' の値は DBNull です。", e);
                    }
                }
                set {
                    this[this.tableDeformationDataTable.CrackWidthColumn] = value;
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

            public bool IsCrackWidthNull() {
                return this.IsNull(this.tableDeformationDataTable.CrackWidthColumn);
            }

        }

    }
}

namespace dataaggregation.DataSet.InspectionDataSetTableAdapters {
}

#pragma warning restore 1591
