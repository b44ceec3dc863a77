using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Tests.DataAggregation
{
    /// <summary>
    /// BlockTree_NNN.xml files in the form FacilityInspection saves them (InspectionDataSet.WriteXml, no
    /// schema), with tables and columns the aggregation does not read (PartsType, Section, Brightness...).
    /// </summary>
    internal static class BlockTreeFiles
    {
        private static readonly XNamespace Ns = "http://tempuri.org/InspectionDataSet.xsd";

        public static void Write(string path, int? blockNumber, params XElement[] rows)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var root = new XElement(Ns + "InspectionDataSet");
            if (blockNumber != null) root.Add(Row("BlockDataTable", "Id", 0, "Number", blockNumber));
            foreach (var t in new[] { "床版", "梁部", "杭頭部" }.Select((n, i) => Row("PartsTypeDataTable", "Id", i + 1, "Name", n))) root.Add(t);
            root.Add(Row("SectionDataTable", "Id", 1, "PartsType", 1, "Name", "床版"));
            root.Add(rows);
            new XDocument(root).Save(path);
        }

        public static XElement Parts(int id, int partsType, string name) => Row("PartsDataTable", "Id", id, "Block", 0, "PartsType", partsType, "Name", name);

        public static XElement Insp(int id, int parts, int section, int level, double? area, string memo = null) =>
            Row("InspectionDataTable", "Id", id, "Parts", parts, "Section", section, "Level", level, "AreaValue", area, "Memo", memo, "Brightness", 1.5, "EditDamageInput", false);

        /// <summary>A deformation row; <paramref name="kinds"/> names the flags set, e.g. "Crack Leakage".</summary>
        public static XElement Def(int id, int insp, string kinds, string crackWidth)
        {
            var row = Row("DeformationDataTable", "Id", id, "Parts", 0, "Section", 1, "Inspection", insp, "Number", id);
            foreach (var k in new[] { "Crack", "Separation", "Exposed", "FreeLime", "Leakage", "Lifting", "Other", "RustLeachate" })
                row.Add(new XElement(Ns + k, kinds.Split(' ').Contains(k) ? "true" : "false"));
            row.Add(new XElement(Ns + "CenterPositionX", 10), new XElement(Ns + "CrackWidth", crackWidth));
            return row;
        }

        private static XElement Row(string table, params object[] nameValues)
        {
            var row = new XElement(Ns + table);
            for (int i = 0; i < nameValues.Length; i += 2)
                if (nameValues[i + 1] != null) row.Add(new XElement(Ns + (string)nameValues[i], nameValues[i + 1]));
            return row;
        }
    }

    /// <summary>Reaches the forms' private controls (the licence check keeps MainForm from being shown).</summary>
    internal static class FormAccess
    {
        public static T Get<T>(object o, string field)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, field);
        }

        public static void Set(object o, string field, object value) =>
            o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);

        /// <summary>Raises the control's Click (PerformClick does nothing on a form that is not shown).</summary>
        public static void Click(object form, string button) => Raise(Get<Control>(form, button), "OnClick");

        public static void Raise(Control control, string onEvent) =>
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty });

        public static string[] GridRows(Form tab, string grid) =>
            Get<DataGridView>(tab, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();

        /// <summary>Selects <paramref name="path"/> in Mono's folder browser (Desktop > My Computer > / > ...) and presses OK.</summary>
        public static void ChooseFolder(Form dialog, string path)
        {
            var tree = dialog.Controls.OfType<TreeView>().Single();
            TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer");
            string prefix = "";
            foreach (string part in new[] { "" }.Concat(path.Trim('/').Split('/')))
            {
                prefix = part == "" ? "/" : prefix.TrimEnd('/') + "/" + part;
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().Single(n => RealPath(n) == prefix);
            }
            tree.SelectedNode = node;
            dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        }

        private static string RealPath(TreeNode n) =>
            n.GetType().GetField("realPath", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(n) as string;
    }
}
