/*
 * Drives the main inspection form end to end through its own menu items, while a ModalDialogs
 * helper answers each modal window those menus open. Each test gets a fresh working folder with a
 * generated block. NewInspection creates the form the way the program does and runs the
 * new-inspection command on the block's JSON. Tests then pick parts and sections in the list
 * boxes, set controls and click menus. Private fields and methods are reached through reflection,
 * and common file and folder dialogs are filled through their inner controls. Results are checked
 * in the form's datasets, in the written files and in the message texts the helper collected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using FacilityInspection;
using Tests.Common;
using Xunit;

namespace Tests.FacilityInspection
{
    /// <summary>
    /// 004 の Form1 を Program と同じく new Form1(作業フォルダ) で作り（表示しないので Load のライセンス確認は通らない）、
    /// その仕事を Form1 自身のメニューから動かす。
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder and block,
        /// and Dispose removes that folder afterwards.
        /// </summary>
        private readonly string root = TestBlocks.NewDir();
        private readonly string json;
        private readonly string blockDir;

        public Form1Tests()
        {
            json = TestBlocks.Create(root);
            blockDir = Path.GetDirectoryName(json);
        }

        public void Dispose()
        {
            // Deletion errors are ignored so that a file still held open cannot fail a test that
            // otherwise passed.
            try { Directory.Delete(root, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        private static T Field<T>(object o, string name)
        {
            // Type.GetField does not return private fields declared on a base type, so the lookup
            // walks up the hierarchy. This is how it reaches fields of Form1's base classes and of
            // dialog internals. A name found on no type throws MissingFieldException.
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        private static void Click(Form1 form, string item) => Field<ToolStripMenuItem>(form, item).PerformClick();

        /// <summary>Mono のファイル・フォルダ選択ダイアログに path を入れて OK する。</summary>
        private static void Pick(Form dialog, string path)
        {
            // The window handed to the answer is the dialog's form; the dialog object itself sits
            // in its owner field. A file dialog is filled the way a user would fill it: the path
            // goes into its name box and its open/save button is clicked. A folder dialog only
            // needs the path set and an OK result.
            var owner = Field<object>(dialog, "owner");
            if (owner is FileDialog)
            {
                Field<ComboBox>(owner, "fileNameComboBox").Text = path;
                Field<Button>(owner, "openSaveButton").PerformClick();
            }
            else
            {
                ((FolderBrowserDialog)owner).SelectedPath = path;
                dialog.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Matches on the type's full-name prefix, so any window whose type name starts this way
        /// counts as a file or folder dialog and is given a path.
        /// </summary>
        private static bool IsCommonDialog(Form f) => f.GetType().FullName.StartsWith("System.Windows.Forms.CommonDialog");

        /// <summary>Program と同じに作り、部材情報から新規作成したフォーム。</summary>
        private Form1 NewInspection(ModalDialogs dialogs = null)
        {
            var form = new Form1(root);
            // When the caller passes no helper, one is made here and disposed at the end of the
            // block. A caller's helper is left alive so its Seen texts can be checked later, and
            // using simply skips the null.
            using (var own = dialogs == null ? new ModalDialogs() : null)
            {
                var d = dialogs ?? own;
                // Every common dialog is given the block JSON, and every other window, such as a
                // message box, is closed.
                d.Answer = f => { if (IsCommonDialog(f)) Pick(f, json); else f.Close(); };
                Click(form, "newMenuItem");
            }
            return form;
        }

        private static void Select(Form1 form, string parts, string section)
        {
            var partsList = Field<ListBox>(form, "partsListBox");
            // Single throws when no item, or more than one, has the name, so a wrong name fails
            // the test instead of keeping the previous selection.
            partsList.SelectedItem = partsList.Items.Cast<InspectionDataSet.PartsDataTableRow>().Single(p => p.Name == parts);
            var sectionList = Field<ListBox>(form, "sectionListBox");
            sectionList.SelectedItem = sectionList.Items.Cast<InspectionDataSet.InspectionDataTableRow>().Single(s => s.SectionName == section);
        }

        private static InspectionDataSet Inspection(Form1 form) => Field<InspectionDataSet>(form, "inspectionDataSet");

        [Fact]
        public void New_MakesOneInspectionPerSectionAndListsTheParts()
        {
            using (var form = NewInspection())
            {
                // Five rows match the five sections the tests use: 床版 on S1, 下面部, 左側側面 and 右側側面 on
                // B1, and 杭頭部 on P1.
                Assert.Equal(5, Inspection(form).InspectionDataTable.Count);
                Assert.All(Inspection(form).InspectionDataTable, i => Assert.Equal(InspectionDataSetUtils.LEVEL_none, i.Level));
                Assert.Equal(new[] { "S1", "B1", "P1" }, Field<ListBox>(form, "partsListBox").Items.Cast<InspectionDataSet.PartsDataTableRow>().Select(p => p.Name));
            }
        }

        [Fact]
        public void New_PartThatFailsToLoadIsReportedAndTheRestLoads()
        {
            // Renaming P1's only section to 不明 makes P1 fail to load, while the other four
            // sections still get rows.
            File.WriteAllText(json, File.ReadAllText(json).Replace("\"section\": \"杭頭部\"", "\"section\": \"不明\""));
            using (var d = new ModalDialogs())
            using (var form = NewInspection(d))
            {
                Assert.Contains(d.Seen, s => s.Contains("部材の読込に失敗しました") && s.Contains("P1"));
                Assert.Equal(4, Inspection(form).InspectionDataTable.Count);
            }
        }

        [Fact]
        public void Save_WritesBlockTreeXmlBesideTheJsonAndOpenReadsItBack()
        {
            using (var form = NewInspection())
            {
                Select(form, "B1", "左側側面");
                // Setting the level through the combo box marks the dataset as changed, and saving
                // must accept those changes so that HasChanges turns false.
                Field<ComboBox>(form, "levelComboBox").SelectedValue = InspectionDataSetUtils.LEVEL_b;
                Click(form, "saveMenuItem");
                Assert.False(Inspection(form).HasChanges());
            }
            var xml = Path.Combine(blockDir, "BlockTree_1.xml");
            // 001（集計機能）が読むとおりに読める
            var aggregation = new dataaggregation.DataSet.InspectionDataSet();
            aggregation.ReadXml(xml);
            // The file holds all five rows and exactly one with level b, the one set above.
            Assert.Equal(5, aggregation.InspectionDataTable.Count);
            Assert.Single(aggregation.InspectionDataTable, i => i.Level == InspectionDataSetUtils.LEVEL_b);

            using (var form = new Form1(root))
            using (var d = new ModalDialogs())
            {
                // Null means the answer never ran; Assert.False fails on null as well.
                bool? openEnabledAtFirst = null;
                d.Answer = f =>
                {
                    var open = (OpenInspectionForm)f;
                    // The open button is read before any file is chosen and must start disabled.
                    openEnabledAtFirst = f.Controls.Find("openButton", true).Single().Enabled;
                    open.NetFileDialog.FileName = json;
                    open.InspectionFileDialog.FileName = xml;
                    // Using the same XML as the previous inspection is enough to show that
                    // previousInspectionDataSet gets loaded.
                    open.PreviousFileDialog.FileName = xml;
                    f.DialogResult = DialogResult.OK;
                };
                Click(form, "openMenuItem");
                Assert.False(openEnabledAtFirst);
                Assert.Equal(5, Inspection(form).InspectionDataTable.Count);
                Assert.Equal(InspectionDataSetUtils.LEVEL_b, Inspection(form).InspectionDataTable.Single(i => i.SectionName == "左側側面").Level);
                Assert.NotNull(Field<InspectionDataSet>(form, "previousInspectionDataSet"));
            }
        }

        [Fact]
        public void View_DrawsTheBlockAndAClickSelectsPartAndSection()
        {
            using (var form = NewInspection())
            {
                var canvas = Field<Control>(form, "canvas");
                // 部材 S1 の名札 (50,50) と、梁 B1 の下面部 (110,30)-(190,70) の中ほど
                var points = new[] { new PointF(50, 50), new PointF(150, 50) };
                // ViewMatrix maps block coordinates to canvas pixels. Transforming the two points
                // gives the pixel to check and the spot to click, whatever zoom and offset the
                // form chose. The matrix is disposed after use.
                using (var matrix = (Matrix)typeof(Form1).GetMethod("ViewMatrix", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null))
                    matrix.TransformPoints(points);
                using (var bitmap = new Bitmap(canvas.Width, canvas.Height))
                {
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(Color.White);
                        // OnPaint is protected, so it is invoked through reflection with a
                        // Graphics on an off-screen bitmap. The form is never shown, so nothing
                        // else paints the canvas.
                        typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(canvas, new object[] { new PaintEventArgs(g, new Rectangle(Point.Empty, bitmap.Size)) });
                    }
                    // Any non-white pixel at S1's label shows that the block was drawn.
                    Assert.NotEqual(Color.White.ToArgb(), bitmap.GetPixel((int)points[0].X, (int)points[0].Y).ToArgb());
                }

                // OnMouseClick is also invoked through reflection, at the transformed middle of
                // B1's 下面部, and must select both the part and the section in the lists.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(canvas, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)points[1].X, (int)points[1].Y, 0) });
                Assert.Equal("B1", ((InspectionDataSet.PartsDataTableRow)Field<ListBox>(form, "partsListBox").SelectedItem).Name);
                Assert.Equal("下面部", ((InspectionDataSet.InspectionDataTableRow)Field<ListBox>(form, "sectionListBox").SelectedItem).SectionName);
            }
        }

        [Fact]
        public void Edit_LevelMemoAndBrightnessGoToTheSelectedSection()
        {
            using (var form = NewInspection())
            {
                Select(form, "S1", "床版");
                // No save step follows. The changes in the controls must reach the selected
                // section's row straight away, including the EditDamageInput flag.
                Field<ComboBox>(form, "levelComboBox").SelectedValue = InspectionDataSetUtils.LEVEL_c;
                Field<TextBox>(form, "memoTextBox").Text = "剥離あり";
                Field<NumericUpDown>(form, "brightnessUpDown").Value = 4;
                var row = Inspection(form).InspectionDataTable.Single(i => i.SectionName == "床版");
                Assert.Equal(InspectionDataSetUtils.LEVEL_c, row.Level);
                Assert.Equal("剥離あり", row.Memo);
                Assert.True(row.EditDamageInput);
                // 4 × 0.05 = 0.2, compared to three decimals because the value is a float.
                Assert.Equal(4 * 0.05f, row.Brightness, 3); // BrightnessRate 0.05
            }
        }

        [Fact]
        public void Damage_ImportThenSetKindsAndCrackWidthThenDelete()
        {
            var damage = Path.Combine(root, "damage.json");
            // Two entries of kinds ひび割れ and 剥落, the second rotated 45 degrees. The import must
            // report 2 and list both.
            File.WriteAllText(damage, "{\"henjyou\":[{\"kind\":\"ひび割れ\",\"location\":{\"centerX\":50,\"centerY\":60,\"width\":30,\"height\":20,\"angle\":0}}," +
                                      "{\"kind\":\"剥落\",\"location\":{\"centerX\":120,\"centerY\":100,\"width\":40,\"height\":40,\"angle\":45}}]}");
            using (var form = NewInspection())
            using (var d = new ModalDialogs())
            {
                Select(form, "B1", "下面部");
                // The import's file dialog gets the damage JSON, and the result message is closed.
                d.Answer = f => { if (IsCommonDialog(f)) Pick(f, damage); else f.Close(); };
                Click(form, "importMenuItem");
                Assert.Contains(d.Seen, s => s.Contains("2件の変状を取り込みました"));
                var deformations = Field<ListBox>(form, "deformationListBox");
                Assert.Equal(2, deformations.Items.Count);

                deformations.SelectedIndex = 1;
                // Checking the first kind and typing a width on entry 2 writes both into its row
                // at once; the first kind appears on the row as Crack.
                Field<CheckedListBox>(form, "kindsCheckedListBox").SetItemChecked(0, true);
                Field<TextBox>(form, "crackWidthTextBox").Text = "0.3";
                var row = Inspection(form).DeformationDataTable.Single(r => r.Number == 2);
                Assert.True(row.Crack);
                Assert.Equal("0.3", row.CrackWidth);
                // 変状のない区分に移ると種類とひび割れ幅の表示が消える
                Select(form, "S1", "床版");
                Assert.Empty(Field<CheckedListBox>(form, "kindsCheckedListBox").CheckedItems);
                Assert.Equal("", Field<TextBox>(form, "crackWidthTextBox").Text);
                Select(form, "B1", "下面部");
                // Coming back reselects entry 2 so that Delete removes that row. The row object
                // taken before the move then reports Detached.
                deformations.SelectedIndex = 1;

                Click(form, "deleteMenuItem");
                Assert.Equal(DataRowState.Detached, row.RowState);
                Assert.Single(deformations.Items);
            }
        }

        [Fact]
        public void Detect_FindsTheMarksOnTheSectionPicture()
        {
            using (var form = NewInspection())
            using (var d = new ModalDialogs())
            {
                Select(form, "B1", "下面部");
                Click(form, "detectMenuItem");
                // The count in the message isn't fixed here, so only the text after it is matched.
                Assert.Contains(d.Seen, s => s.Contains("件の変状を検出しました"));
                Assert.NotEmpty(Field<ListBox>(form, "deformationListBox").Items);
                // Every row belongs to 下面部, so detection added nothing to other sections.
                Assert.All(Inspection(form).DeformationDataTable, r => Assert.Equal("下面部", r.SectionDataTableRow.Name));
            }
        }

        [Fact]
        public void Wizard_ApplyReplacesTheDamageWithTheDetectedOne()
        {
            using (var form = NewInspection())
            using (var d = new ModalDialogs())
            {
                var slab = TestBlocks.Inspection(Inspection(form), "S1", "床版");
                // A row on S1's 床版 stands for earlier damage. Afterwards only 下面部 rows may remain,
                // so this row has to be gone.
                Inspection(form).DeformationDataTable.AddDeformationDataTableRow(slab.PartsDataTableRow, slab.SectionDataTableRow, slab, 1, true, false, false, false, false, false, false, false, 40, 40, 20, 10, 0, "");
                d.Answer = f =>
                {
                    // Windows other than the wizard, such as the closing message, are closed.
                    if (!(f is RecognizeWizardForm)) { f.Close(); return; }
                    var preview = (DamagePreviewControl)Field<IList>(f, "damagePictureControls")[0];
                    // BeginInvoke posts the async work to the wizard's message queue instead of
                    // running it inside the answer. The work awaits recognition on the first
                    // preview control and then clicks that preview's only button.
                    f.BeginInvoke((Func<Task>)(async () =>
                    {
                        await preview.Recognize();
                        preview.Controls.OfType<Button>().Single().PerformClick();
                    }));
                };
                Click(form, "wizardMenuItem");
                Assert.NotEmpty(Inspection(form).DeformationDataTable);
                Assert.All(Inspection(form).DeformationDataTable, r => Assert.Equal("下面部", r.SectionDataTableRow.Name));
            }
        }

        [Fact]
        public void GpsPhotos_ArePlacedThroughTheGeodeticPlugin()
        {
            var photos = Path.Combine(root, "photos");
            Directory.CreateDirectory(photos);
            // 原点 (35°, 139°) から南へ 1m・東へ 3m と、南へ 9.5m・東へ 1.2m で撮った写真。ブロックは 90 度回っているので
            // 世界座標は (1000mm, 3000mm) あたり（床版 S1 の下）と (9500mm, 1200mm) あたり（杭 P1 の下）
            const double metre = 180.0 / Math.PI / 6378137.0, east = metre / 0.819152; // cos 35°
            WriteGpsJpeg(Path.Combine(photos, "s1.jpg"), 35.0 - 1.0 * metre, 139.0 + 3.0 * east);
            WriteGpsJpeg(Path.Combine(photos, "p1.jpg"), 35.0 - 9.5 * metre, 139.0 + 1.2 * east);
            using (var form = NewInspection())
            using (var d = new ModalDialogs())
            {
                d.Answer = f => { if (IsCommonDialog(f)) Pick(f, photos); else f.Close(); };
                Click(form, "gpsPhotoMenuItem");
                // Each placed photo is keyed by file name to the point the form worked out for it
                // on the drawing.
                var placed = Field<List<OriginalPhotoItem>>(form, "originalPhotos").ToDictionary(p => Path.GetFileName(p.fileName), p => p.dispCoordPointF);
                // S1 は展開図の (10,10)-(90,90) に 0.02px/mm、P1 は (210,10)-(290,90) に 0.04px/mm で描かれている
                Assert.True(new RectangleF(10, 10, 80, 80).Contains(placed["s1.jpg"]), placed["s1.jpg"].ToString());
                Assert.True(new RectangleF(210, 10, 80, 80).Contains(placed["p1.jpg"]), placed["p1.jpg"].ToString());
            }
        }

        /// <summary>GPS（緯度・経度・撮影方向）の EXIF を持つ JPEG を書く。</summary>
        internal static void WriteGpsJpeg(string path, double lat, double lon)
        {
            // Encodes a blank 8×8 JPEG first. A little-endian TIFF block is then built by hand and
            // spliced in as an APP1 segment right after the first two bytes, the JPEG start
            // marker.
            byte[] jpeg;
            using (var bitmap = new Bitmap(8, 8))
            using (var ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Jpeg);
                jpeg = ms.ToArray();
            }
            var tiff = new MemoryStream();
            var w = new BinaryWriter(tiff);
            // TIFF header: byte order II, magic 42, first IFD at offset 8. That IFD's single entry
            // takes 2 + 12 + 4 = 18 bytes and ends at 26, where it points to the second IFD.
            w.Write(Encoding.ASCII.GetBytes("II")); w.Write((ushort)42); w.Write(8u);
            w.Write((ushort)1); w.Write((ushort)0x8825); w.Write((ushort)4); w.Write(1u); w.Write(26u); w.Write(0u);
            // The second IFD has five entries, so it spans 2 + 5 × 12 + 4 = 66 bytes and its data
            // starts at 26 + 66 = 92. Two values of three rationals take 24 bytes each (92–116 and
            // 116–140), and one rational follows at 140. Those are the offsets in the entries. The
            // count-2 text entries hold their letter and a zero inline.
            w.Write((ushort)5);
            void Entry(ushort tag, ushort type, uint count, uint value) { w.Write(tag); w.Write(type); w.Write(count); w.Write(value); }
            Entry(1, 2, 2, 'N'); Entry(2, 5, 3, 92); Entry(3, 2, 2, 'E'); Entry(4, 5, 3, 116); Entry(17, 5, 1, 140);
            w.Write(0u);
            foreach (var value in new[] { lat, lon })
            {
                // Splits each coordinate into degrees, minutes and seconds, with seconds in
                // millionths. For 34.99: degrees 34, minutes floor(0.99 × 60) = 59, seconds (59.4
                // − 59) × 60 = 24, stored as 24000000/1000000.
                var deg = Math.Floor(value); var min = Math.Floor((value - deg) * 60); var sec = ((value - deg) * 60 - min) * 60;
                w.Write((uint)deg); w.Write(1u); w.Write((uint)min); w.Write(1u); w.Write((uint)Math.Round(sec * 1000000)); w.Write(1000000u);
            }
            // The last rational, 0/1, fills the slot at offset 140.
            w.Write(0u); w.Write(1u);
            var exif = Encoding.ASCII.GetBytes("Exif\0\0").Concat(tiff.ToArray()).ToArray();
            // The segment length counts its own two bytes plus the Exif payload and is written
            // high byte first.
            var app1 = new byte[] { 0xFF, 0xE1, (byte)((exif.Length + 2) >> 8), (byte)(exif.Length + 2) };
            File.WriteAllBytes(path, jpeg.Take(2).Concat(app1).Concat(exif).Concat(jpeg.Skip(2)).ToArray());
        }

        /// <summary>
        /// Templates are looked up beside the test binaries. Single fails when a pattern matches no
        /// file or more than one.
        /// </summary>
        private static string Template(string pattern) => Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates"), pattern).Single();

        [Fact]
        public void Outputs_WriteTheRecordPhotoBookPartsInfoAndSummary()
        {
            var photo = Path.Combine(root, "photo.jpg");
            TestBlocks.Picture(photo, 40, 30);
            var outDir = Path.Combine(root, "out");
            Directory.CreateDirectory(outDir);
            using (var form = NewInspection())
            using (var d = new ModalDialogs())
            {
                Select(form, "B1", "下面部");
                Field<ComboBox>(form, "levelComboBox").SelectedValue = InspectionDataSetUtils.LEVEL_a;
                d.Answer = f => { if (IsCommonDialog(f)) Pick(f, photo); else f.Close(); };
                Click(form, "addPhotoMenuItem");
                Assert.True(File.Exists(Path.Combine(blockDir, "photo.jpg")));

                // Each workbook export opens an export form. The answer fills in its template and
                // output paths and accepts it, and closes every other window.
                void Xlsx(string item, string template, string output)
                {
                    d.Answer = f =>
                    {
                        if (f is XlsxExportForm x)
                        {
                            x.TemplateFileDialog.FileName = template;
                            x.ExportFileDialog.FileName = output;
                            f.DialogResult = DialogResult.OK;
                        }
                        else f.Close();
                    };
                    Click(form, item);
                }
                Xlsx("recordMenuItem", Template("*記録表*.xlsx"), Path.Combine(outDir, "record.xlsx"));
                Xlsx("photoBookMenuItem", Template("*写真台帳*.xlsx"), Path.Combine(outDir, "photobook.xlsx"));

                d.Answer = f =>
                {
                    // The parts-info export asks for a folder, and then shows a window with a date
                    // picker, which is accepted. Anything else is closed.
                    if (IsCommonDialog(f)) Pick(f, outDir);
                    else if (f.Controls.OfType<DateTimePicker>().Any()) f.DialogResult = DialogResult.OK;
                    else f.Close();
                };
                Click(form, "partsInfoMenuItem");

                d.Answer = f => { if (IsCommonDialog(f)) Pick(f, Path.Combine(outDir, "summary.csv")); else f.Close(); };
                Click(form, "summaryCsvMenuItem");

                // One completion message per export, four in all. The joined texts appear in the
                // failure message.
                Assert.True(4 == d.Seen.Count(s => s.Contains("出力しました。")), string.Join("|", d.Seen));
            }
            Assert.True(new FileInfo(Path.Combine(outDir, "record.xlsx")).Length > 0);
            using (var book = new ClosedXML.Excel.XLWorkbook(Path.Combine(outDir, "photobook.xlsx")))
                Assert.Contains(book.Worksheets, s => s.Name.Contains("B1"));
            // record.xlsx and photobook.xlsx don't match Block1_*, so these three files come from
            // the later exports.
            Assert.Equal(3, Directory.GetFiles(outDir, "Block1_*.xlsx").Length);
            var csv = File.ReadAllLines(Path.Combine(outDir, "部材属性_Block1.csv"), Encoding.GetEncoding("Shift_JIS"));
            // Fields are quoted, and B1's row carries a, the level set above.
            Assert.Contains(csv, l => l.StartsWith("\"B1\",\"a\","));
            Assert.Contains(File.ReadAllLines(Path.Combine(outDir, "summary.csv"), Encoding.GetEncoding("Shift_JIS")), l => l.Contains("B1") && l.EndsWith("a"));
        }

        [Fact]
        public void Help_ShowsCriteriaLegendLicenceAndVersionWithThePlugins()
        {
            using (var form = new Form1(root))
            using (var d = new ModalDialogs())
            {
                Click(form, "criteriaMenuItem");
                Assert.Contains(d.Seen, s => s.StartsWith("劣化度判定基準"));
                Click(form, "legendMenuItem");
                // The legend stays open after Click returns, so it is found among the open forms
                // and closed instead of being answered.
                var legend = Application.OpenForms.OfType<ShowLegendForm>().Single();
                legend.Close();
                Click(form, "licenseMenuItem");
                Assert.Contains(d.Seen, s => s.StartsWith("ライセンス"));
                Click(form, "versionMenuItem");
                Assert.Contains(d.Seen, s => s.StartsWith("バージョン情報") && s.Contains("変状情報入力プラグイン") && s.Contains("世界測地系算出プラグイン"));
            }
        }

        /// <summary>
        /// 連携プラグインがあると MeshMapTool から届いた部材名でその部材を選び、選んだ部材名を MeshMapTool へ送る
        /// （Load はライセンスで止まるので、Load が呼ぶ CreateIpcChannel を直に呼ぶ）。終了すると変更の保存を尋ね、チャンネルを外す。
        /// </summary>
        [Fact]
        public void Ipc_PartNameFromMeshMapToolSelectsThePartAndExitSavesTheChanges()
        {
            // MeshMapTool の受け口のポート。このプロセスの BuzaiSend は Form1 のものなので、Form1 が MeshMapTool へ送る部材名も Form1 自身に届く
            var meshMapToolChannel = (System.Runtime.Remoting.Channels.IChannel)Activator.CreateInstance(Type.GetType("System.Runtime.Remoting.Channels.Ipc.IpcServerChannel, System.Runtime.Remoting, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"),
                "meshmaptool", "jp.go.lorrivel.MeshMapToolChannel");
            // Registering a server channel under the other tool's port name gives the form's
            // outgoing sends a listener in this process. The channel type is created from its
            // assembly-qualified name.
            System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(meshMapToolChannel, false);
            try
            {
                using (var form = NewInspection())
                using (var d = new ModalDialogs())
                {
                    // Reading Handle creates the window handle of the form, which is never shown,
                    // before the channel is set up.
                    Assert.NotEqual(IntPtr.Zero, form.Handle);
                    typeof(Form1).GetMethod("CreateIpcChannel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                    var received = new System.Collections.Concurrent.BlockingCollection<string>();
                    Field<RemoteTranceObject.IpcObject>(form, "ipcServer").OnTrance += e => received.Add(e.Field);
                    var meshMapTool = (RemoteTranceObject.IpcObject)Activator.GetObject(typeof(RemoteTranceObject.IpcObject), "ipc://jp.go.lorrivel.FacilityInspectionChannel/BuzaiSend");
                    // The remote call runs on a worker thread with a 10 s limit, so this thread
                    // stays free to pump the form's messages below.
                    Assert.True(Task.Run(() => meshMapTool.DataTrance("P1")).Wait(TimeSpan.FromSeconds(10)));
                    var parts = Field<ListBox>(form, "partsListBox");
                    // Pumps messages until P1 is selected or 10 s pass. A timeout then shows up as
                    // a wrong selection in the next assertion.
                    for (var end = DateTime.Now.AddSeconds(10); (parts.SelectedItem as InspectionDataSet.PartsDataTableRow)?.Name != "P1" && DateTime.Now < end;)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    Assert.Equal("P1", ((InspectionDataSet.PartsDataTableRow)parts.SelectedItem).Name);
                    // MeshMapTool からの 1 件と、選んだ部材を MeshMapTool へ送った 1 件
                    Assert.True(received.TryTake(out _, TimeSpan.FromSeconds(10)) && received.TryTake(out var sent, TimeSpan.FromSeconds(10)) && sent == "P1");

                    // Every window, the save prompt included, is answered Yes, so exiting saves
                    // and the XML file appears.
                    d.Answer = f => f.DialogResult = DialogResult.Yes;
                    Click(form, "exitMenuItem");
                    Assert.Contains(d.Seen, s => s.Contains("変更を保存しますか？"));
                }
            }
            finally
            {
                // Unregistering in finally frees the port name for later tests even when this one
                // fails.
                System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(meshMapToolChannel);
            }
            Assert.True(File.Exists(Path.Combine(blockDir, "BlockTree_1.xml")));
            // After the form is disposed, its own channel must no longer be registered.
            Assert.DoesNotContain(System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels, c => c.ChannelName == "jp.go.lorrivel.FacilityInspectionChannel");
        }

        /// <summary>見つかったプラグインで使える機能（テストの plugins には 005〜008 と測地系プラグインがある）。</summary>
        [Fact]
        public void Plugins_EnableDamageInputPartsInfoGpsAndTheUpdate2021Labels()
        {
            // No inspection is opened here, so only the state the constructor sets from the
            // plugins it finds is checked.
            using (var form = new Form1(root))
            {
                Assert.True(Field<Panel>(form, "damageInputPanel").Enabled);
                Assert.True(Field<ToolStripMenuItem>(form, "partsInfoMenuItem").Enabled);
                Assert.True(Field<ToolStripMenuItem>(form, "gpsPhotoMenuItem").Enabled);
                Assert.True(Field<bool>(form, "update2021Plugin"));
                // 部材情報を開くまで保存や出力はできない
                Assert.False(Field<ToolStripMenuItem>(form, "saveMenuItem").Enabled);
            }
        }
    }
}
