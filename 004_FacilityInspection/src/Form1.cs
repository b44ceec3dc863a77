/*
 * Runs the main editing window for one block: a parts-information JSON is read into netDataSet,
 * its inspection data is created fresh or read from XML, and the user edits levels, memos,
 * brightness, photos and deformations before saving or exporting. Selection flows from
 * partsListBox to sectionListBox to deformationListBox, each SelectedIndexChanged rebinding the
 * next list and repainting the canvas; canvas clicks and incoming IPC messages feed into the same
 * chain through SelectSection. jsonPath stays null until a parts file is read, and most handlers
 * check it before touching the data sets. The showing flag keeps handlers from writing back while
 * controls are being filled from the selection.
 */
using Plugin;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FacilityInspection
{
    /// <summary>
    /// 劣化度判定・帳票出力のメイン画面
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Only plugins whose PluginKey is one of these four keys, or whose Name equals
        /// GeodeticPluginName, are kept in plugins; the rest are created and then dropped.
        /// </summary>
        private const string LinkagePluginKey = "B615E842-6D20-49EA-B3C6-12478C1E93AE";
        private const string Update2021PluginKey = "3A7A7298-DBFC-4479-BDA0-90164103BFD5";
        private const string DamageInputPluginKey = "C9EB3A08-9BF7-4744-BFEC-CD6147F6AB9A";
        private const string ElementExportPluginKey = "D7CEDD46-83E6-43E6-BC49-A50909F51948";
        private const string GeodeticPluginName = "世界測地系算出プラグイン";
        // 変状の種類の列（kindsCheckedListBox の並び）
        private static readonly string[] DeformationKinds = { "Crack", "Separation", "Exposed", "FreeLime", "Leakage", "Lifting", "Other", "RustLeachate" };

        /// <summary>
        /// Initial folder for the open, new and export dialogs; it is set once by the constructor.
        /// </summary>
        private string targetDir;
        /// <summary>
        /// ReadNet replaces this together with inspectionDataSet, so the two always belong to the
        /// same parts file.
        /// </summary>
        private NetDataSet netDataSet = new NetDataSet();
        private InspectionDataSet inspectionDataSet = new InspectionDataSet();
        /// <summary>
        /// Null unless a previous-inspection file was chosen in openMenuItem_Click; it is passed to
        /// DeformationDrawer for the comparison colouring.
        /// </summary>
        private InspectionDataSet previousInspectionDataSet;
        private ViewDataSet viewDataSet = new ViewDataSet();
        /// <summary>
        /// Folder of the opened JSON; saving, photo copying and image paths are all resolved
        /// against it.
        /// </summary>
        private string netPath;
        /// <summary>
        /// Null until a parts file has been read, and every handler uses that to tell whether a
        /// block is loaded.
        /// </summary>
        private string jsonPath;
        private string blockImagePath;
        /// <summary>
        /// Shared with SectionImageDrawer, DeformationDrawer and the wizard; ClearImages disposes
        /// every cached image and empties it whenever another file is read or the form closes.
        /// </summary>
        private Dictionary<string, Image> imageCache = new Dictionary<string, Image>();
        private SectionImageDrawer sectionImageDrawer;
        private List<IPlugin> plugins = new List<IPlugin>();
        private bool update2021Plugin;
        /// <summary>
        /// Filled by gpsPhotoMenuItem_Click and drawn as flags in canvas_Paint; ReadNet clears it
        /// because its display coordinates belong to the previous block.
        /// </summary>
        private List<OriginalPhotoItem> originalPhotos = new List<OriginalPhotoItem>();
        private RemoteTranceObject.IpcObject ipcServer;
        private RemoteTranceObject.IpcObject ipcClient;
        /// <summary>
        /// Holds the server channel at index 0 and the client channel at index 1, in the order
        /// CreateIpcChannel registers them, so FormClosing can unregister both.
        /// </summary>
        private List<IChannel> ipcChannels = new List<IChannel>();
        // 選択内容を画面に反映している間は編集として扱わない
        private bool showing;

        /// <summary>
        /// The controls must exist before the plugin checks enable them, so InitializeComponent
        /// comes first; ShowBlock at the end leaves the save, edit and export items disabled
        /// because nothing is loaded yet.
        /// </summary>
        public Form1(string targetDir)
        {
            InitializeComponent();
            this.targetDir = targetDir;

            // プラグイン探索
            foreach (var info in PluginInfo.FindPlugins())
            {
                var plugin = info.CreateInstance();
                if (new[] { LinkagePluginKey, Update2021PluginKey, DamageInputPluginKey, ElementExportPluginKey }.Contains(plugin.PluginKey) || plugin.Name == GeodeticPluginName)
                    plugins.Add(plugin);
            }
            // Panels and menu items that depend on a plugin are enabled only if that plugin was
            // kept above, so a missing plugin greys out its feature instead of failing on use.
            update2021Plugin = FindPlugin(Update2021PluginKey) != null;
            damageInputPanel.Enabled = FindPlugin(DamageInputPluginKey) != null;
            partsInfoMenuItem.Enabled = FindPlugin(ElementExportPluginKey) != null;
            gpsPhotoMenuItem.Enabled = FindPlugin(null, GeodeticPluginName) != null;

            // The rows are added in the order a, b, c, d, none, which is the order levelComboBox
            // shows; the combo stores the numeric Id and displays the letter.
            foreach (var level in new[] { new { Id = InspectionDataSetUtils.LEVEL_a, Name = "a" }, new { Id = InspectionDataSetUtils.LEVEL_b, Name = "b" }, new { Id = InspectionDataSetUtils.LEVEL_c, Name = "c" }, new { Id = InspectionDataSetUtils.LEVEL_d, Name = "d" }, new { Id = InspectionDataSetUtils.LEVEL_none, Name = "-" } })
                viewDataSet.LevelDataTable.Rows.Add(level.Id, level.Name);
            levelComboBox.DataSource = viewDataSet.LevelDataTable;
            levelComboBox.DisplayMember = "Name";
            levelComboBox.ValueMember = "Id";

            // Picks the ScaleSource entry whose Scale equals 1.0f; canvas_MouseZoom later steps
            // through the same list by index.
            scaleComboBox.ComboBox.DataSource = ScaleInfo.ScaleSource;
            scaleComboBox.ComboBox.DisplayMember = "Name";
            scaleComboBox.ComboBox.ValueMember = "Scale";
            scaleComboBox.ComboBox.SelectedValue = 1.0f;

            // The up-down range comes from settings, and values are converted with BrightnessRate
            // when read or written, so these limits apply to the shown value, not to the stored
            // Brightness.
            brightnessUpDown.Minimum = Properties.Settings.Default.BrightnessMin;
            brightnessUpDown.Maximum = Properties.Settings.Default.BrightnessMax;
            // These labels line up by index with DeformationKinds, and
            // kindsCheckedListBox_ItemCheck maps e.Index into that array, so both lists have to
            // keep the same order and length.
            kindsCheckedListBox.Items.AddRange(new[] { "ひび割れ", "剥離", "鉄筋露出", "遊離石灰", "漏水", "うき", "その他", "錆汁" });
            ShowBlock();
        }

        /// <summary>
        /// With name null a plugin matches only on PluginKey; passing key null with a name lets a
        /// plugin be found by display name.
        /// </summary>
        private IPlugin FindPlugin(string key, string name = null)
        {
            return plugins.FirstOrDefault(p => p.PluginKey == key || (name != null && p.Name == name));
        }

        /// <summary>
        /// Runs the licence check on Load rather than in the constructor, so a failure can show a
        /// message and close the already-built form; the IPC link is set up only after the check
        /// passes.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // ライセンス情報のチェック
            string message = CheckLocalAuth();
            if (message != string.Empty)
            {
                MessageBox.Show(message);
                this.Close();
                return;
            }
            if (FindPlugin(LinkagePluginKey) != null)
                CreateIpcChannel();
        }

        /// <summary>
        /// ローカル認証を行う
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string CheckLocalAuth()
        {
            // Success requires both a zero return and bit 0x04 set in mode; any other nonzero code
            // falls through to the generic refusal.
            int nRet = new LocalAuth.LocalAuth().ReadOT(10, out uint mode, out int sYMD, out int eYMD);
            if (nRet == 0 && (0x04 & mode) > 0) // OP4_劣化度判定帳票
                return "";
            if (nRet == -500)
            {
                var td = DateTime.Now;
                // Today's date is packed as a yyyymmdd integer so that an integer comparison
                // orders dates; a start date later than today means the period has not begun,
                // otherwise it has ended.
                return sYMD > td.Year * 10000 + td.Month * 100 + td.Day ? "プログラムの利用許可期間外です。" : "プログラムの利用許可期間を過ぎています。";
            }
            return "システム提供者により、本プログラムの起動が許可されていません。";
        }

        /// <summary>
        /// MeshMapToolとの部材連携（MeshMapTool と同じく ensureSecurity なし。Mono では true にできない）
        /// </summary>
        private void CreateIpcChannel()
        {
            // Exposes an IpcObject under the URI "BuzaiSend" so the other tool can push a parts
            // name here, then creates a client proxy for the same object published by the other
            // side.
            ipcChannels.Add(new IpcServerChannel("jp.go.lorrivel.FacilityInspectionChannel"));
            ChannelServices.RegisterChannel(ipcChannels[0], false);
            ipcServer = new RemoteTranceObject.IpcObject();
            // OnTrance is raised on a remoting thread, so BeginInvoke moves SelectSection onto the
            // UI thread; the null section name leaves the section chosen by the parts-list
            // rebinding.
            ipcServer.OnTrance += e => BeginInvoke((Action)(() => SelectSection(e.Field, null)));
            RemotingServices.Marshal(ipcServer, "BuzaiSend", typeof(RemoteTranceObject.IpcObject));
            ipcChannels.Add(new IpcClientChannel(new Hashtable { ["name"] = "ipc client" }, null));
            ChannelServices.RegisterChannel(ipcChannels[1], false);
            // Activator.GetObject only builds a proxy; no connection is made until DataTrance is
            // called in partsListBox_SelectedIndexChanged.
            ipcClient = (RemoteTranceObject.IpcObject)Activator.GetObject(typeof(RemoteTranceObject.IpcObject), "ipc://jp.go.lorrivel.MeshMapToolChannel/BuzaiSend");
        }

        /// <summary>
        /// A Yes answer saves through saveMenuItem, which does nothing if no file was loaded;
        /// Cancel aborts closing before any settings are written or channels torn down.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (inspectionDataSet.HasChanges())
            {
                var result = MessageBox.Show("変更を保存しますか？", Text, MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (result == DialogResult.Yes)
                    saveMenuItem.PerformClick();
            }
            Properties.Settings.Default.Save();
            WizardSettings.Default.Save();
            // Images and remoting objects are released only after the save decision, because
            // saving still needs the data sets but not the images.
            ClearImages();
            if (ipcServer != null)
                RemotingServices.Disconnect(ipcServer);
            ipcChannels.ForEach(ChannelServices.UnregisterChannel);
            ipcChannels.Clear();
        }

        /// <summary>
        /// Disposes the drawer before the cache it was given, and empties the dictionary so no
        /// disposed image is looked up later.
        /// </summary>
        private void ClearImages()
        {
            sectionImageDrawer?.Dispose();
            sectionImageDrawer = null;
            foreach (var image in imageCache.Values) image.Dispose();
            imageCache.Clear();
        }

        #region ファイル

        /// <summary>
        /// ReadNet must run before ReadXml because it creates the new inspectionDataSet that
        /// ReadXml fills; reversed, the read data would be replaced.
        /// </summary>
        private void openMenuItem_Click(object sender, EventArgs e)
        {
            using (var form = new OpenInspectionForm(targetDir))
            {
                if (form.ShowDialog(this) != DialogResult.OK) return;
                ReadNet(form.NetFileDialog.FileName);
                inspectionDataSet.ReadXml(form.InspectionFileDialog.FileName);
                // AcceptChanges right after reading makes HasChanges false, so closing without
                // edits does not prompt to save.
                inspectionDataSet.AcceptChanges();
                previousInspectionDataSet = null;
                if (form.PreviousFileDialog.FileName != "")
                {
                    previousInspectionDataSet = new InspectionDataSet();
                    previousInspectionDataSet.ReadXml(form.PreviousFileDialog.FileName);
                }
            }
            ShowBlock();
        }

        /// <summary>
        /// Unlike opening, a new data set is not accepted here, so HasChanges stays true and
        /// closing prompts to save even before any edit.
        /// </summary>
        private void newMenuItem_Click(object sender, EventArgs e)
        {
            openNetFileDialog.InitialDirectory = targetDir;
            if (openNetFileDialog.ShowDialog(this) != DialogResult.OK) return;
            ReadNet(openNetFileDialog.FileName);
            previousInspectionDataSet = null;
            InspectionDataSetUtils.AddPartsTypes(inspectionDataSet);
            InspectionDataSetUtils.AddSections(inspectionDataSet);
            // Every section of the net starts at LEVEL_none, the "-" entry in levelComboBox.
            InspectionDataSetUtils.NewInspectionDataSet(netDataSet, inspectionDataSet, InspectionDataSetUtils.LEVEL_none);
            ShowBlock();
        }

        /// <summary>
        /// 部材情報（JSON）を読み、画像を準備する
        /// </summary>
        private void ReadNet(string fileName)
        {
            // Old images, located photos and both data sets are dropped first, so nothing from the
            // previous block survives if the read fails partway.
            ClearImages();
            originalPhotos.Clear();
            netDataSet = new NetDataSet();
            inspectionDataSet = new InspectionDataSet();
            using (var stream = File.OpenRead(fileName))
                NetDataSetUtils.ReadFromJson(netDataSet, stream);
            jsonPath = fileName;
            netPath = Path.GetDirectoryName(fileName);
            // The block image path is taken from the first block row only.
            blockImagePath = Path.Combine(netPath, netDataSet.BlockDataTable[0].Filename);
            // The drawer shares imageCache, so PrepareImages fills the same dictionary that
            // DeformationDrawer reads while painting.
            sectionImageDrawer = new SectionImageDrawer { NetDataSet = netDataSet, NetPath = netPath, BlockImagePath = blockImagePath, ImageCache = imageCache, Update2021Plugin = update2021Plugin };
            sectionImageDrawer.PrepareImages();
        }

        /// <summary>
        /// 001（集計機能）が読む BlockTree_N.xml として部材情報の横に保存する
        /// </summary>
        private void saveMenuItem_Click(object sender, EventArgs e)
        {
            // Without a loaded parts file there is no netPath to write into, so the command is
            // ignored.
            if (jsonPath == null) return;
            // The file name carries the first block's number; for block 3 this writes
            // BlockTree_3.xml into the JSON's folder, overwriting any earlier save.
            inspectionDataSet.WriteXml(Path.Combine(netPath, $"BlockTree_{inspectionDataSet.BlockDataTable[0].Number}.xml"));
            inspectionDataSet.AcceptChanges();
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region 表示と選択

        /// <summary>
        /// Refreshes menu state, title, canvas size and the parts list from the current data sets;
        /// it is called after every load and once from the constructor with nothing loaded.
        /// </summary>
        private void ShowBlock()
        {
            var loaded = jsonPath != null;
            foreach (var item in new ToolStripItem[] { saveMenuItem, detectMenuItem, importMenuItem, deleteMenuItem, wizardMenuItem, recordMenuItem, photoBookMenuItem, summaryCsvMenuItem })
                item.Enabled = loaded;
            // Adding photos also needs the damage-input plugin, because it is the only thing that
            // enables damageInputPanel.
            addPhotoMenuItem.Enabled = loaded && damageInputPanel.Enabled;
            Text = loaded ? $"劣化度判定・帳票出力 - Block{inspectionDataSet.BlockDataTable[0].Number}" : "劣化度判定・帳票出力";
            if (loaded)
            {
                // The scroll area is sized from the block before centring, so SetViewCenter uses
                // the new AutoScrollMinSize.
                canvas.BlockSize = sectionImageDrawer.BlockSize;
                canvas.SetAutoScrollMinSize();
                canvas.SetViewCenter(canvas.AutoScrollMinSize.Width / 2, canvas.AutoScrollMinSize.Height / 2);
            }
            // Rebinding the list fires partsListBox_SelectedIndexChanged, which in turn rebinds
            // sections and deformations for the new data.
            partsListBox.DataSource = inspectionDataSet.PartsDataTable.ToList();
            partsListBox.DisplayMember = "Name";
            canvas.Invalidate();
        }

        private InspectionDataSet.PartsDataTableRow CurrentParts => partsListBox.SelectedItem as InspectionDataSet.PartsDataTableRow;
        private InspectionDataSet.InspectionDataTableRow CurrentSection => sectionListBox.SelectedItem as InspectionDataSet.InspectionDataTableRow;
        private InspectionDataSet.DeformationDataTableRow CurrentDeformation => deformationListBox.SelectedItem as InspectionDataSet.DeformationDataTableRow;

        /// <summary>
        /// Returns null when no net row has the same parts name and section name as the inspection
        /// row.
        /// </summary>
        private NetDataSet.NetDataTableRow NetRowOf(InspectionDataSet.InspectionDataTableRow row)
        {
            return netDataSet.NetDataTable.FirstOrDefault(n => n.PartsDataTableRow.Name == row.PartsDataTableRow.Name && n.SectionDataTableRow.Name == row.SectionName);
        }

        /// <summary>
        /// 部材名と部位名で選択する（部位名 null なら部材の最初の部位）
        /// </summary>
        private void SelectSection(string partsName, string sectionName)
        {
            var parts = inspectionDataSet.PartsDataTable.FirstOrDefault(p => p.Name == partsName);
            if (parts == null) return;
            // Setting SelectedItem fires partsListBox_SelectedIndexChanged, so sectionListBox is
            // already rebound to this part's rows before the lookup below.
            partsListBox.SelectedItem = parts;
            var section = inspectionDataSet.InspectionDataTable.FirstOrDefault(i => i.Parts == parts.Id && i.SectionName == sectionName);
            if (section != null)
                sectionListBox.SelectedItem = section;
        }

        private void partsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var parts = CurrentParts;
            // An empty list is bound instead of null so the section handler still runs and clears
            // the controls.
            sectionListBox.DataSource = parts == null ? new List<InspectionDataSet.InspectionDataTableRow>() : inspectionDataSet.InspectionDataTable.Where(i => i.Parts == parts.Id).ToList();
            sectionListBox.DisplayMember = "SectionName";
            // Every parts selection, including ones triggered by the other tool, is sent back over
            // IPC on a worker thread so a slow or absent receiver does not block the UI.
            if (parts != null && ipcClient != null)
            {
                var name = parts.Name;
                Task.Run(() => { try { ipcClient.DataTrance(name); } catch (Exception) { } }); // MeshMapToolが起動していないこともある
            }
            canvas.Invalidate();
        }

        private void sectionListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var section = CurrentSection;
            // Every control write between here and showing = false raises its change handler; the
            // flag makes those handlers return instead of marking the section edited.
            showing = true;
            levelComboBox.SelectedValue = section?.Level ?? InspectionDataSetUtils.LEVEL_none;
            memoTextBox.Text = section == null || section.IsMemoNull() ? "" : section.Memo;
            // Stored brightness is divided by BrightnessRate and rounded for display; with a rate
            // of 0.5, stored 1.5 shows as 3, and brightnessUpDown_ValueChanged multiplies back to
            // 1.5.
            brightnessUpDown.Value = section == null || section.IsBrightnessNull() ? 0 : (decimal)Math.Round(section.Brightness / Properties.Settings.Default.BrightnessRate);
            // Photos are listed in row Id order, so newly added ones appear last.
            photoListBox.DataSource = section == null ? new List<string>() : inspectionDataSet.UserImagesTable.Where(u => u.Inspection == section.Id).OrderBy(u => u.Id).Select(u => u.FileName).ToList();
            showing = false;
            ShowDeformations();
        }

        /// <summary>
        /// Deleted rows are filtered first, because reading a field of a deleted DataRow throws;
        /// the list is ordered by Number.
        /// </summary>
        private void ShowDeformations()
        {
            var section = CurrentSection;
            deformationListBox.DataSource = section == null ? new List<InspectionDataSet.DeformationDataTableRow>() : inspectionDataSet.DeformationDataTable.Where(d => d.RowState != DataRowState.Deleted && d.Inspection == section.Id).OrderBy(d => d.Number).ToList();
            deformationListBox.DisplayMember = "Number";
            deformationListBox_SelectedIndexChanged(deformationListBox, EventArgs.Empty); // Mono では空の一覧にしても SelectedIndexChanged が来ない
        }

        /// <summary>
        /// Kind columns holding DBNull, or no selected deformation, leave the boxes unchecked.
        /// </summary>
        private void deformationListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var row = CurrentDeformation;
            showing = true;
            for (int i = 0; i < DeformationKinds.Length; i++)
                kindsCheckedListBox.SetItemChecked(i, row != null && row[DeformationKinds[i]] is bool b && b);
            crackWidthTextBox.Text = row == null || row.IsNull("CrackWidth") ? "" : row.CrackWidth;
            showing = false;
            canvas.Invalidate();
        }

        private void viewMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            canvas.Invalidate();
        }

        private void scaleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (scaleComboBox.SelectedItem is ScaleInfo scale)
                canvas.SetViewScale(scale.Scale);
        }

        /// <summary>
        /// Each 120-unit wheel step moves one entry in ScaleSource, positive Delta toward index 0;
        /// from index 3, Delta 120 gives 2 and Delta -240 gives 5, and the result is clamped to the
        /// list range.
        /// </summary>
        private void canvas_MouseZoom(object sender, MouseEventArgs e)
        {
            var position = Math.Max(0, Math.Min(scaleComboBox.Items.Count - 1, scaleComboBox.SelectedIndex - e.Delta / 120));
            // The canvas scale is adjusted around the mouse position before the combo index is
            // set, so the canvas already has the new scale when scaleComboBox_SelectedIndexChanged
            // runs.
            canvas.AdjustScale(e.Location, ScaleInfo.ScaleSource[position].Scale);
            scaleComboBox.SelectedIndex = position;
            (e as HandledMouseEventArgs).Handled = true;
        }

        /// <summary>
        /// 画面座標への変換（DamagePictureControl.BuildTransform と同じ）
        /// </summary>
        private Matrix ViewMatrix()
        {
            var matrix = new Matrix();
            matrix.Translate(canvas.AutoScrollPosition.X, canvas.AutoScrollPosition.Y);
            matrix.Translate(canvas.AutoScrollMinSize.Width / 2, canvas.AutoScrollMinSize.Height / 2);
            matrix.Scale(canvas.ViewScale, -canvas.ViewScale);
            // With a 1000 by 800 block, scale 1, scroll area 1000 by 800 and no scroll, block
            // point (0,0) goes to (-500,-400), then (-500,400), then (0,800), so the block origin
            // lands at the bottom-left.
            matrix.Translate(-canvas.BlockSize.Width / 2, -canvas.BlockSize.Height / 2);
            return matrix;
        }

        private void canvas_Paint(object sender, PaintEventArgs e)
        {
            if (jsonPath != null)
            {
                using (var matrix = ViewMatrix())
                {
                    var parts = CurrentParts;
                    // The current part and section are looked up in the net data by name so the
                    // drawer can outline them; Rectangle.Empty is passed when nothing is selected.
                    var netParts = parts == null ? null : netDataSet.PartsDataTable.FirstOrDefault(p => p.Name == parts.Name);
                    var netRow = CurrentSection == null ? null : NetRowOf(CurrentSection);
                    new DeformationDrawer(inspectionDataSet, previousInspectionDataSet, netDataSet, viewDataSet, netPath, blockImagePath, DeformationDrawer.DrawerStatus.Form, CurrentDeformation) { ImageCache = imageCache }
                        .Draw(e.Graphics, matrix, Font, picturesMenuItem.Checked, marksMenuItem.Checked, markNumberMenuItem.Checked, fillMarksMenuItem.Checked, levelsMenuItem.Checked,
                              compareFillMenuItem.Checked, levelsFillMenuItem.Checked, partsLevelMenuItem.Checked, numberMenuItem.Checked, true, new int[0], inspectionDataSet.PartsDataTable,
                              netParts == null ? Rectangle.Empty : Rectangle.Round(DeformationDrawer.GetBuzaiRect(netParts)),
                              netRow == null ? Rectangle.Empty : new Rectangle(netRow.NetX, netRow.NetY, netRow.NetWidth, netRow.NetHeight),
                              update2021Plugin, false, onlyBrightnessMenuItem.Checked);
                    // 位置情報付き写真の撮影位置
                    foreach (var photo in originalPhotos)
                    {
                        var points = new[] { photo.dispCoordPointF };
                        matrix.TransformPoints(points);
                        // The flag is drawn with its bottom-left corner on the photo position,
                        // hence the subtraction of the flag's height.
                        e.Graphics.DrawImage(Properties.Resources.flag_originalimg, points[0].X, points[0].Y - Properties.Resources.flag_originalimg.Height);
                    }
                }
            }
            // Runs on every paint, including when no block is loaded.
            canvas.CheckAutoScrollPosition();
        }

        /// <summary>
        /// クリックした部位と変状を選択する
        /// </summary>
        private void canvas_MouseClick(object sender, MouseEventArgs e)
        {
            if (jsonPath == null) return;
            var points = new[] { new PointF(e.X, e.Y) };
            using (var matrix = ViewMatrix())
            {
                // Inverting the view matrix turns the click from pixels back into block
                // coordinates, where the net rectangles are defined.
                matrix.Invert();
                matrix.TransformPoints(points);
            }
            // Net rows without NetX are skipped, and when rectangles overlap the first matching
            // row wins.
            var netRow = netDataSet.NetDataTable.FirstOrDefault(n => !n.IsNetXNull() && new RectangleF(n.NetX, n.NetY, n.NetWidth, n.NetHeight).Contains(points[0]));
            if (netRow == null) return;
            // SelectSection rebinds deformationListBox through the list events, so the DataSource
            // read below already holds this section's deformations.
            SelectSection(netRow.PartsDataTableRow.Name, netRow.SectionDataTableRow.Name);
            var deformation = ((IEnumerable<InspectionDataSet.DeformationDataTableRow>)deformationListBox.DataSource)
                .FirstOrDefault(d => DeformationUtils.DeformationPath(d, netRow)?.IsVisible(points[0]) == true);
            if (deformation != null)
                deformationListBox.SelectedItem = deformation;
        }

        #endregion

        #region 部位の編集

        /// <summary>
        /// Only the level is changed here, without setting EditDamageInput.
        /// </summary>
        private void levelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!showing && CurrentSection != null && levelComboBox.SelectedValue is int level)
            {
                CurrentSection.Level = level;
                canvas.Invalidate();
            }
        }

        /// <summary>
        /// Text changes made while the section is being shown are ignored, so only typing marks
        /// EditDamageInput.
        /// </summary>
        private void memoTextBox_TextChanged(object sender, EventArgs e)
        {
            if (showing || CurrentSection == null) return;
            CurrentSection.Memo = memoTextBox.Text;
            CurrentSection.EditDamageInput = true;
        }

        private void brightnessUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (showing || CurrentSection == null) return;
            // Stores the shown value multiplied by BrightnessRate, the inverse of the conversion
            // in sectionListBox_SelectedIndexChanged.
            CurrentSection.Brightness = (float)brightnessUpDown.Value * Properties.Settings.Default.BrightnessRate;
            canvas.Invalidate();
        }

        /// <summary>
        /// 写真を部材情報の横に複写して部位に加える
        /// </summary>
        private void addPhotoMenuItem_Click(object sender, EventArgs e)
        {
            var section = CurrentSection;
            if (section == null || openPhotoFileDialog.ShowDialog(this) != DialogResult.OK) return;
            // Only the file name is kept, so the photo must sit in netPath; an existing file with
            // the same name is reused instead of overwritten.
            var fileName = Path.GetFileName(openPhotoFileDialog.FileName);
            if (!File.Exists(Path.Combine(netPath, fileName)))
                File.Copy(openPhotoFileDialog.FileName, Path.Combine(netPath, fileName));
            var row = inspectionDataSet.UserImagesTable.NewUserImagesTableRow();
            row.Inspection = section.Id;
            row.FileName = fileName;
            inspectionDataSet.UserImagesTable.Rows.Add(row);
            section.EditDamageInput = true;
            // Re-running the section handler rebinds photoListBox so the new photo shows at once.
            sectionListBox_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Returns 0 for a section with no live deformations, so detection or import numbers its
        /// deformations onward from that value.
        /// </summary>
        private int MaxNumber(InspectionDataSet.InspectionDataTableRow section)
        {
            return inspectionDataSet.DeformationDataTable.Where(d => d.RowState != DataRowState.Deleted && d.Inspection == section.Id).Select(d => d.Number).DefaultIfEmpty(0).Max();
        }

        private void detectMenuItem_Click(object sender, EventArgs e)
        {
            var section = CurrentSection;
            if (section == null) return;
            // Detection runs on the section's net image file, and the recognizer adds rows
            // directly to DeformationDataTable.
            var count = DeformationUtils.RecognizeDamageData(Path.Combine(netPath, NetRowOf(section).Filename), MaxNumber(section), section, inspectionDataSet.DeformationDataTable);
            MessageBox.Show($"{count}件の変状を検出しました。", Text);
            ShowDeformations();
        }

        private void importMenuItem_Click(object sender, EventArgs e)
        {
            var section = CurrentSection;
            if (section == null || openDamageFileDialog.ShowDialog(this) != DialogResult.OK) return;
            var count = DeformationUtils.ImportDamageData(openDamageFileDialog.FileName, MaxNumber(section), section, inspectionDataSet.DeformationDataTable);
            MessageBox.Show($"{count}件の変状を取り込みました。", Text);
            ShowDeformations();
        }

        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            // A deleted row stays in the table marked Deleted unless it was added since the last
            // AcceptChanges; ShowDeformations filters it out either way.
            CurrentDeformation?.Delete();
            ShowDeformations();
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so the new state is read from e.NewValue
        /// rather than the control.
        /// </summary>
        private void kindsCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (showing || CurrentDeformation == null) return;
            // e.Index picks the column through DeformationKinds, which must keep the same order as
            // the list items.
            CurrentDeformation[DeformationKinds[e.Index]] = e.NewValue == CheckState.Checked;
            CurrentSection.EditDamageInput = true;
            canvas.Invalidate();
        }

        private void crackWidthTextBox_TextChanged(object sender, EventArgs e)
        {
            if (showing || CurrentDeformation == null) return;
            CurrentDeformation.CrackWidth = crackWidthTextBox.Text;
            CurrentSection.EditDamageInput = true;
        }

        #endregion

        #region ツール

        private void wizardMenuItem_Click(object sender, EventArgs e)
        {
            // The wizard gets the same data sets and image cache by reference, so its additions
            // appear once the deformation list is rebound.
            using (var wizard = new RecognizeWizardForm { NetDataSet = netDataSet, InspectionDataSet = inspectionDataSet, ViewScale = canvas.ViewScale, ImageCache = imageCache, NetPath = netPath, BlockImagePath = blockImagePath, SectionImageDrawer = sectionImageDrawer })
            {
                if (wizard.ShowDialog(this) == DialogResult.OK)
                    ShowDeformations();
            }
        }

        /// <summary>
        /// フォルダ内の位置情報付き写真の撮影位置を部材の座標から求めて表示する
        /// </summary>
        private void gpsPhotoMenuItem_Click(object sender, EventArgs e)
        {
            if (jsonPath == null || folderBrowserDialog.ShowDialog(this) != DialogResult.OK) return;
            var photoUtils = new OriginalPhotoUtils();
            if (!photoUtils.CreateOriginalPhotoList(folderBrowserDialog.SelectedPath))
            {
                MessageBox.Show("位置情報付きの写真がありません。", Text);
                return;
            }
            // 展開図の縮尺は部材ごとに違うので、世界座標(mm)と展開図座標の対応は写真ごとに、その点を外形に含む（なければ最も近い）部材の
            // 最初の区分（梁では下面部）の矩形から求める
            var located = netDataSet.PartsDataTable.Where(p => p.WorldCoordMaxX > p.WorldCoordMinX && p.WorldCoordMaxY > p.WorldCoordMinY).ToList();
            var block = netDataSet.BlockDataTable[0];
            foreach (var photo in photoUtils.OriginalPhotoItemsList)
            {
                var xy = PluginUtility.Laton2RotateXY(FindPlugin(null, GeodeticPluginName), photo.lat, photo.lon, block.GeodeticDirection, block.GeodeticOriginLatitude, block.GeodeticOriginLongitude);
                photo.SetWorldCoord(xy.x, xy.y);
                // The sort key is a signed distance to the part's outline: negative when the point
                // lies inside, growing with depth, and positive outside, so a containing part
                // sorts before any part that only lies near.
                var parts = located.OrderBy(p => Math.Max(Math.Max(p.WorldCoordMinX - photo.worldCoord_x, photo.worldCoord_x - p.WorldCoordMaxX), Math.Max(p.WorldCoordMinY - photo.worldCoord_y, photo.worldCoord_y - p.WorldCoordMaxY))).First();
                var net = parts.GetNetDataTableRows()[0];
                // Rates are display units per world millimetre; a 200-wide net over a 10000 mm
                // part gives rateX 0.02.
                double rateX = net.NetWidth / (parts.WorldCoordMaxX - parts.WorldCoordMinX), rateY = net.NetHeight / (parts.WorldCoordMaxY - parts.WorldCoordMinY);
                // The origin passed is the world X lying NetX / rateX before WorldCoordMinX; with
                // NetX 50 and rateX 0.02 that is 2500 mm before the part's minimum.
                photo.MakeDispCoord(parts.WorldCoordMinX - net.NetX / rateX, parts.WorldCoordMinY - net.NetY / rateY, rateX, rateY);
            }
            originalPhotos = photoUtils.OriginalPhotoItemsList;
            canvas.Invalidate();
        }

        #endregion

        #region 出力

        private int BlockNumber => inspectionDataSet.BlockDataTable[0].Number;

        /// <summary>
        /// Wraps an export so any exception becomes an error message instead of ending the program,
        /// and success shows a confirmation.
        /// </summary>
        private void Export(Action export)
        {
            try
            {
                export();
                MessageBox.Show("出力しました。", Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The pictures view setting is passed on, so the record follows the current photo display
        /// choice.
        /// </summary>
        private void recordMenuItem_Click(object sender, EventArgs e)
        {
            using (var form = new XlsxExportForm(targetDir, BlockNumber))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                    Export(() => new ExporterAdaptor(inspectionDataSet, netDataSet, viewDataSet, netPath, blockImagePath, Properties.Resources.legend)
                        .Export(form.TemplateFileDialog.FileName, form.ExportFileDialog.FileName, picturesMenuItem.Checked, update2021Plugin));
            }
        }

        private void photoBookMenuItem_Click(object sender, EventArgs e)
        {
            using (var form = new XlsxExportForm(targetDir, BlockNumber, "写真台帳出力"))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                    Export(() => new ExporterPhotoBookAdaptor(inspectionDataSet, netPath).Export(form.TemplateFileDialog.FileName, form.ExportFileDialog.FileName));
            }
        }

        /// <summary>
        /// 部材ごとの属性情報xlsxと連携用の属性情報CSVを出力する
        /// </summary>
        private void partsInfoMenuItem_Click(object sender, EventArgs e)
        {
            // Builds a small date dialog in place; closing it without OK cancels the export after
            // the folder has been chosen.
            if (jsonPath == null || folderBrowserDialog.ShowDialog(this) != DialogResult.OK) return;
            DateTime? date;
            using (var form = new Form { Text = "診断日", FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(220, 70), StartPosition = FormStartPosition.CenterParent })
            {
                var picker = new DateTimePicker { Location = new Point(10, 10), Width = 200 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(135, 40) };
                form.Controls.AddRange(new Control[] { picker, ok });
                form.AcceptButton = ok;
                if (form.ShowDialog(this) != DialogResult.OK) return;
                date = picker.Value.Date;
            }
            var dir = folderBrowserDialog.SelectedPath;
            // One name function serves both the per-parts workbooks and the CSV, so the names
            // listed in the CSV match the files written.
            Func<InspectionDataSet.PartsDataTableRow, string> fileName = parts => $"Block{BlockNumber}_{parts.Name}.xlsx";
            Export(() =>
            {
                var adaptor = new ExportPartsAdaptor(inspectionDataSet, netDataSet, FindPlugin(null, GeodeticPluginName), netPath, date);
                foreach (var parts in inspectionDataSet.PartsDataTable)
                    adaptor.ExportPartsInfoExcel(parts, date, Path.Combine(dir, fileName(parts)));
                adaptor.ExportAttributesCsv(Path.Combine(dir, $"部材属性_Block{BlockNumber}.csv"), fileName);
            });
        }

        private void summaryCsvMenuItem_Click(object sender, EventArgs e)
        {
            // Suggests the JSON's folder and a name with the block number, for example
            // 集計_Block3.csv.
            saveCsvFileDialog.InitialDirectory = netPath;
            saveCsvFileDialog.FileName = $"集計_Block{BlockNumber}.csv";
            if (saveCsvFileDialog.ShowDialog(this) == DialogResult.OK)
                Export(() => new ExportTextAdaptor(inspectionDataSet, viewDataSet, saveCsvFileDialog.FileName).exportText());
        }

        #endregion

        #region ヘルプ

        private void criteriaMenuItem_Click(object sender, EventArgs e)
        {
            using (var form = new ShowCriteriaForm())
                form.ShowDialog(this);
        }

        private void legendMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modeless and owned by the form, so it can stay open next to the main window.
            new ShowLegendForm().Show(this);
        }

        private void licenseMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Properties.Resources.FacilityInspection_Lisence, "ライセンス");
        }

        private void versionMenuItem_Click(object sender, EventArgs e)
        {
            // Lists the names of the plugins kept by the constructor, one per line, under the
            // product version.
            MessageBox.Show($"劣化度判定・帳票出力プログラム\nバージョン {ProductVersion}\n\n" + string.Join("\n", plugins.Select(p => p.Name)), "バージョン情報");
        }

        #endregion
    }

    /// <summary>
    /// 展開図の表示領域（ブロックの大きさは開いた部材情報から与える）
    /// </summary>
    public class InspectionCanvas : ScalableControl
    {
        /// <summary>
        /// Exposes the base BlockSize as a public property so ShowBlock can assign the size of the
        /// loaded block.
        /// </summary>
        public new Size BlockSize { get => base.BlockSize; set => base.BlockSize = value; }
    }
}
