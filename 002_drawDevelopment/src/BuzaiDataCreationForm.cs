/*
 * Drives a form that turns a pile coordinate file and a settings file into per-block images and
 * JSON under an output folder, then lets the user browse the blocks found there.
 * buttonCreate_Click runs reading, shape setting, numbering, drawing and JSON writing in sequence,
 * and always finishes by rescanning the folder with loadBlocks. Selecting a block loads its
 * BlockTree JSON into sectionImageDrawer and a new BuzaiDrawer, which the PictureBox Paint handler
 * uses to draw the scaled image with part names and a selection frame. clearBlock resets that
 * viewing state whenever the folder is rescanned or another block is chosen.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace drawDevelopment
{
    /// <summary>
    /// 部材情報生成フォーム
    /// 杭座標ファイルと設定情報ファイルから、ブロックごとの展開図、分解図Jsonファイル、部材区分画像を作成し、
    /// 出力先フォルダにあるブロックの部材を確認する
    /// </summary>
    public partial class BuzaiDataCreationForm : Form
    {
        /// <summary>
        /// Option bits tested against the mode value returned by the license read; only bit 0x01 is
        /// checked here.
        /// </summary>
        enum OptionFlg
        {
            OP1_部材情報生成 = 0x01,
        }

        private const int CANVAS_WIDTH = 2000;      // 展開図画像の幅(px)
        private const int CANVAS_HEIGHT = 1500;     // 展開図画像の高さ(px)
        private const int IMAGE_OFFSET = 50;        // 展開図画像の縁からの余白(px)

        /// <summary>
        /// Null whenever no block is loaded; pictureBlock_Paint draws nothing while it is null.
        /// </summary>
        private BuzaiDrawer buzaiDrawer;
        /// <summary>
        /// Names of the parts to frame in the drawing; listParts_SelectedIndexChanged keeps at most
        /// one entry.
        /// </summary>
        private List<string> selectBuzaiList = new List<string>();

        /// <summary>
        /// 部材情報を新規に作成する場合
        /// </summary>
        public BuzaiDataCreationForm()
        {
            InitializeComponent();
            // The combo holds exactly these two shapes and starts on the first, so SelectedItem is
            // set when buttonCreate_Click reads it.
            this.comboPileShape.Items.AddRange(new object[] { ElementSetter.PILE_SHAPE_OVAL, ElementSetter.PILE_SHAPE_RECT });
            this.comboPileShape.SelectedIndex = 0;
        }

        /// <summary>
        /// 作業フォルダを指定で起動された場合
        /// 作業フォルダを出力先(変更不可)とし、作成済みのブロックを確認する
        /// </summary>
        /// <param name="targetDir">作業フォルダパス</param>
        public BuzaiDataCreationForm(string targetDir) : this()
        {
            this.textOutputDir.Text = targetDir;
            // The output folder is fixed for this launch: the text box is read-only and its browse
            // button is disabled.
            this.textOutputDir.ReadOnly = true;
            this.buttonOutputDir.Enabled = false;
            this.folderBrowserDialog.SelectedPath = targetDir;
            this.openFileDialog.InitialDirectory = targetDir;
            // Lists the blocks already in the working folder right away, selecting the first one
            // if any exist.
            this.loadBlocks();
        }

        /// <summary>
        /// フォームの読み込み
        /// </summary>
        private void BuzaiDataCreationForm_Load(object sender, EventArgs e)
        {
            // ライセンス情報のチェック
            string sz = this.CheckLocalAuth();
            // An empty string means the license check passed; any other text is shown and the form
            // closes before it can be used.
            if (sz != string.Empty)
            {
                MessageBox.Show(sz);
                this.Close();
                return;
            }
        }

        /// <summary>
        /// ローカル認証を行う
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string CheckLocalAuth()
        {
            LocalAuth.LocalAuth lauth = new LocalAuth.LocalAuth();
            uint mode;
            int sYMD;
            int eYMD;

            int nRet = lauth.ReadOT(10, out mode, out sYMD, out eYMD);
            // Succeeds only when ReadOT returns 0 and mode has the OP1 bit; a 0 result without
            // that bit falls through to the final refusal message.
            if (nRet == 0 && ((uint)OptionFlg.OP1_部材情報生成 & mode) > 0)
            {
                return "";  // OK
            }
            else if (nRet == -500)
            {
                // 利用許可期間外
                DateTime td = DateTime.Now;
                // Packs today as year*10000 + month*100 + day so it compares with sYMD as one
                // integer; a start later than today gives the not-yet-permitted message, otherwise
                // the period is treated as over.
                int nToday = td.Year * 10000 + td.Month * 100 + td.Day;
                if (sYMD > nToday)
                {
                    return "プログラムの利用許可期間外です。";
                }
                else
                {
                    return "プログラムの利用許可期間を過ぎています。";
                }
            }

            // Any other return code, or success without the option bit, ends here.
            return "システム提供者により、本プログラムの起動が許可されていません。";
        }

        private void buttonPileFile_Click(object sender, EventArgs e)
        {
            // Both file buttons share openFileDialog and differ only in the title set before
            // showing it.
            this.openFileDialog.Title = "杭座標ファイルの選択";
            if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.textPileFile.Text = this.openFileDialog.FileName;
            }
        }

        private void buttonConfigFile_Click(object sender, EventArgs e)
        {
            this.openFileDialog.Title = "設定情報ファイルの選択";
            if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.textConfigFile.Text = this.openFileDialog.FileName;
            }
        }

        private void buttonOutputDir_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves the current text unchanged.
            if (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.textOutputDir.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// 作成
        /// ファイル読込み、形状設定、部材番号設定、展開図作成、Jsonファイル作成の順に行う
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            try
            {
                string exportDir = this.textOutputDir.Text.Trim();
                // Only the output folder is validated here; the two file paths go to FileReader as
                // entered, after trimming.
                if (exportDir == string.Empty)
                {
                    throw new Exception("出力先フォルダを指定してください。");
                }

                // 確認中の画像を解放
                this.clearBlock();

                FileReader fileReader = new FileReader();
                fileReader.PilePositFilePath = this.textPileFile.Text.Trim();
                fileReader.AppConfigFilePath = this.textConfigFile.Text.Trim();
                // Every later step reads what readFiles loaded: the block list, edge slab
                // settings, numbering direction, undrawn number, sort key and geodetic values.
                fileReader.readFiles();

                ElementSetter elementSetter = new ElementSetter();
                elementSetter.BlockList = fileReader.BlockList;
                elementSetter.edgeSlabSettings = fileReader.edgeSlabSettings;
                elementSetter.PileShape = (string)this.comboPileShape.SelectedItem;
                elementSetter.setElement();

                ElementNumSetter elementNumSetter = new ElementNumSetter();
                elementNumSetter.BlockList = fileReader.BlockList;
                elementNumSetter.ElementNumDirection = fileReader.ElementNumDirection;
                elementNumSetter.SetElementNumToBlocks();

                DrawShapes drawShapes = new DrawShapes();
                drawShapes.CanvasWidth = CANVAS_WIDTH;
                drawShapes.CanvasHeight = CANVAS_HEIGHT;
                drawShapes.ImageOffsetX = IMAGE_OFFSET;
                drawShapes.ImageOffsetY = IMAGE_OFFSET;
                drawShapes.DrawnBlockList = fileReader.BlockList;
                drawShapes.UnDrawnNum = fileReader.UnDrawnNum;
                drawShapes.ImageExportDirectory = exportDir;
                // The checkbox decides whether part numbers are drawn on the development images
                // written to exportDir.
                drawShapes.DrawBlocks(this.checkDrawNumber.Checked);

                CreateJsonFile createJsonFile = new CreateJsonFile();
                createJsonFile.ExportDirectoryPath = exportDir;
                createJsonFile.sortKey = fileReader.sortKey;
                createJsonFile.CanvasHeight = CANVAS_HEIGHT;
                // 緯度、経度の指定がある場合のみ測地座標を有効とする
                createJsonFile.GeodeticValid = fileReader.Latitude != 0 || fileReader.Longitude != 0;
                createJsonFile.GeodeticOrigin = new explodedLibrary.LatLon(fileReader.Latitude, fileReader.Longitude);
                createJsonFile.GeodeticDirection = fileReader.RotateAngle;
                // JSON writing runs last, after the element, numbering and drawing steps above,
                // and gets the same canvas height used for drawing.
                createJsonFile.CreateJson(fileReader.BlockList);
            }
            catch (Exception ex)
            {
                // An exception from validation or any step skips the remaining steps and only
                // shows a message; execution still reaches the rescan below, so the list reflects
                // whatever the folder holds.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // 出力先フォルダのブロックを確認
            this.loadBlocks();
        }

        /// <summary>
        /// 出力先フォルダにあるブロック(BlockN/BlockTree_N.json)を一覧にする
        /// </summary>
        private void loadBlocks()
        {
            this.listBlocks.Items.Clear();
            this.clearBlock();
            // A missing or empty path leaves the list empty; Directory.Exists returns false for an
            // empty string, so a form with no output folder yet just shows no blocks.
            if (!Directory.Exists(this.textOutputDir.Text))
            {
                return;
            }

            // Keeps folders named Block followed by digits that contain the matching
            // BlockTree_N.json, e.g. Block12 needs BlockTree_12.json, and sorts numerically so
            // Block3 precedes Block12, which plain string order would reverse.
            var blockDirs = from dir in Directory.GetDirectories(this.textOutputDir.Text)
                            let match = Regex.Match(Path.GetFileName(dir), @"^Block(\d+)$")
                            where match.Success && File.Exists(Path.Combine(dir, "BlockTree_" + match.Groups[1].Value + ".json"))
                            orderby int.Parse(match.Groups[1].Value)
                            select Path.GetFileName(dir);
            this.listBlocks.Items.AddRange(blockDirs.ToArray());
            if (this.listBlocks.Items.Count > 0)
            {
                // Setting SelectedIndex raises listBlocks_SelectedIndexChanged, which loads and
                // draws the first block.
                this.listBlocks.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 確認中のブロックを閉じる
        /// </summary>
        private void clearBlock()
        {
            // Drops the cached images, part list, selection and drawer, then repaints so the
            // PictureBox shows blank.
            this.sectionImageDrawer.Clear();
            this.listParts.Items.Clear();
            this.selectBuzaiList.Clear();
            this.buzaiDrawer = null;
            this.pictureBlock.Invalidate();
        }

        /// <summary>
        /// 選択したブロックの展開図と部材一覧を表示
        /// </summary>
        private void listBlocks_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so a failed load cannot leave the previous block's drawing on screen.
            this.clearBlock();
            if (this.listBlocks.SelectedItem == null)
            {
                return;
            }

            try
            {
                string blockDir = Path.Combine(this.textOutputDir.Text, (string)this.listBlocks.SelectedItem);
                // Item text comes from the Block(\d+) pattern in loadBlocks, so removing the
                // prefix yields the number, e.g. Block7 gives 7 and BlockTree_7.json.
                string number = ((string)this.listBlocks.SelectedItem).Substring("Block".Length);
                NetDataSet blockDataSet = new NetDataSet();
                using (FileStream stream = File.OpenRead(Path.Combine(blockDir, "BlockTree_" + number + ".json")))
                {
                    NetDataSetUtils.ReadFromJson(blockDataSet, stream);
                }

                // The image file name comes from the first BlockData row and is resolved inside
                // the block folder; an empty table makes First() throw, which lands in the catch
                // below.
                string blockImagePath = Path.Combine(blockDir, blockDataSet.BlockDataTable.First().Filename);
                this.sectionImageDrawer.NetDataSet = blockDataSet;
                this.sectionImageDrawer.BlockImagePath = blockImagePath;
                this.sectionImageDrawer.NetPath = blockDir;
                // PrepareImages is called only after the data set and both paths are assigned.
                this.sectionImageDrawer.PrepareImages();

                // Assigned after the images are prepared, so Paint starts drawing only once both
                // are set.
                this.buzaiDrawer = new BuzaiDrawer(blockDataSet, this.viewDataSet, blockDir, blockImagePath);
                // Part names are listed in PartsDataTable row order; the selected name is what
                // gets framed.
                this.listParts.Items.AddRange(blockDataSet.PartsDataTable.Select(row => row.Name).ToArray());
            }
            catch (Exception ex)
            {
                // Clears again to discard anything set before the failure, such as prepared images
                // or a partly filled part list.
                this.clearBlock();
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.pictureBlock.Invalidate();
        }

        /// <summary>
        /// 選択した部材を枠で囲む
        /// </summary>
        private void listParts_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.selectBuzaiList.Clear();
            if (this.listParts.SelectedItem != null)
            {
                this.selectBuzaiList.Add((string)this.listParts.SelectedItem);
            }
            // Paint reads selectBuzaiList, so a repaint is enough to move the frame.
            this.pictureBlock.Invalidate();
        }

        private void checkShowName_CheckedChanged(object sender, EventArgs e)
        {
            // Paint reads checkShowName.Checked directly, so only a repaint is needed.
            this.pictureBlock.Invalidate();
        }

        /// <summary>
        /// 展開図を枠内に収まる倍率で描き、部材名と選択枠を重ねる
        /// 部材情報の座標は画像の下端を原点とし、上向きが正
        /// </summary>
        private void pictureBlock_Paint(object sender, PaintEventArgs e)
        {
            if (this.buzaiDrawer == null)
            {
                return;
            }

            var blockSize = this.sectionImageDrawer.BlockSize;
            // Uniform scale that fits the whole block in the client area: for a 2000x1500 block in
            // a 1000x500 client, min(0.5, 0.333) gives 0.333, and the image is drawn at about
            // 667x500 from the top-left.
            float scale = Math.Min((float)this.pictureBlock.ClientSize.Width / blockSize.Width, (float)this.pictureBlock.ClientSize.Height / blockSize.Height);
            // FindBlockImage receives the scale, and Item3 of the returned tuple is the image
            // drawn.
            var blockImage = this.sectionImageDrawer.FindBlockImage(scale);
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(blockImage.Item3, 0, 0, blockSize.Width * scale, blockSize.Height * scale);

            using (var netMatrix = new Matrix())
            {
                // Scale is prepended, so part coordinates are scaled first and then shifted down:
                // y' = H*scale - y*scale, e.g. with H 1500 and scale 0.4, y 0 lands at 600 (image
                // bottom) and y 1500 at 0 (top).
                netMatrix.Translate(0, blockSize.Height * scale);
                netMatrix.Scale(scale, -scale);
                // Draws over the image with the form font; the show-name checkbox controls labels,
                // and the selection list decides which part is framed.
                this.buzaiDrawer.Draw(e.Graphics, netMatrix, this.Font, true, this.checkShowName.Checked, this.selectBuzaiList);
            }
        }
    }
}
