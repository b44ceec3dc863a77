/*
 * Hosts the aggregation window: it checks the local license when the form loads, and at
 * construction it keeps only the plugins whose key matches one fixed value. The read button scans
 * the chosen folder for BlockTree XML files in block-number order, loads each one into the single
 * shared inspection data set, and fills five result lists held in fields. The tab subforms are
 * built from those fields. Changing the folder resets the fields and shows the first tab again,
 * and switching tabs swaps the one hosted subform for a new one built from the current fields.
 * Reading needs the matching plugin to have been found; without it the read stops with a warning.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using dataaggregation.DataSet;
using dataaggregation.Model;
using Plugin;
using LocalAuth;

namespace dataaggregation
{
    public class MainForm : Form
    {
        /// <summary>
        /// Holds only the plugin instances whose key equals Update2021PluginKey; it stays null
        /// until ImportPlugin runs in the constructor, and versionInfoButton_Click and findPlugin
        /// rely on it being non-null.
        /// </summary>
        private List<IPlugin> plugins = null;
        /// <summary>
        /// Key compared against each discovered plugin's PluginKey, both when importing and when
        /// looking a plugin up before a read.
        /// </summary>
        private string Update2021PluginKey = "3A7A7298-DBFC-4479-BDA0-90164103BFD5";

        public MainForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the plugin list is ready before any button
            // handler can run.
            ImportPlugin(); //プラグイン探索
        }

        /// <summary>
        /// Bit flags tested against the mode returned by the license read; CheckLocalAuth tests
        /// only OP8_集計機能 (0x08).
        /// </summary>
        enum OptionFlg
        {
            OP1_部材情報生成 = 0x01,
            OP2_3次元モデル展開 = 0x02,
            OP4_劣化度判定帳票 = 0x04,
            OP8_集計機能 = 0x08,
        }

        /// <summary>
        /// 集計対象フォルダを指定で起動された場合
        /// </summary>
        /// <param name="szBasePath">対象フォルダパス</param>
        public MainForm(string szBasePath)
            : this()
        {
            // Setting the text fires aggregationTargetFolderTextBox_TextChanged, which resets the
            // results and rebuilds the first tab. The call below then clears the fields again, so
            // the folder is only shown here; it is read when the read button is pressed.
            this.aggregationTargetFolderTextBox.Text = szBasePath;
            initAggregation();
        }


        #region 各集計の結果
        /// <summary>サブフォーム表示タブ</summary>
        protected TabBaseForm _viewTabForm;

        /// <summary>現在、参照しているディレクトリのフルパス（末尾に「\」は含まない、以下同じ）</summary>
        private string m_szBasePath;
        /// <summary>各集計の対象ブロック番号 リスト</summary>
        private List<int> m_arBlockNumbers;
        /// <summary>劣化度集計 集計結果</summary>
        private List<CAggregationByLevel_Item> m_arAggregationByLevel;
        /// <summary>劣化度集計(部位別) 集計結果</summary>
        private List<CAggregationByDeformationType_Item> m_arAggregationByDeformationType;
        /// <summary>ひび割れ別集計 集計結果</summary>
        private List<CAggregationByCrackWidth_Item> m_arAggregationByCrackWidth;
        /// <summary>CIMブロック別集計 集計結果</summary>
        private List<CAggregationByCIMBlock_Item> m_arAggregationByCIMBlock;
        /// <summary>CIM部材別集計 集計結果</summary>
        private List<CAggregationByCIMBuzai_Item> m_arAggregationByCIMBuzai;
        #endregion

        /// <summary>
        /// フォームの読み込み
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // ライセンス情報のチェック
            {
                // An empty string means the license allows this program; any other text is the
                // reason to refuse, and the form closes before any tab content is built.
                string sz = this.CheckLocalAuth();
                if (sz != string.Empty)
                {
                    MessageBox.Show(sz);
                    this.Close();
                    return;
                }
            }

            this.tab.SelectedTab = this.tabLevel;
            // Builds the first subform from whatever the aggregation fields hold at load time;
            // these are the cleared values set by initAggregation, not results.
            viewSubForm(new TabLevelForm(this, m_szBasePath, m_arBlockNumbers.ToArray(), m_arAggregationByLevel), tabLevel);
        }

        //2021プラグインインポート
        public void ImportPlugin()
        {
            // Every discovered plugin is instantiated, but only those with the expected key are
            // kept; the rest are dropped.
            PluginInfo[] plugList = PluginInfo.FindPlugins();

            plugins = new List<IPlugin>();
            for (int i = 0; i < plugList.Length; i++)
            {
                IPlugin plugin = plugList[i].CreateInstance();
                if (plugin.PluginKey == Update2021PluginKey)
                {
                    plugins.Add(plugin);
                }
            }
        }

        //update2021プラグイン取得
        public IPlugin getUpdate2021Plugin()
        {
            // Returns null when no plugin with the key was loaded; btnInspDataRead_Click uses this
            // to refuse to read.
            return findPlugin(Update2021PluginKey);
        }

        //キー指定でプラグインを取得
        private IPlugin findPlugin(string guid)
        {
            IPlugin foundPlugin = null;
            // Linear scan that returns the first plugin with an equal key, or null if none
            // matches.
            foreach (IPlugin item in plugins)
            {
                if (item.PluginKey == guid)
                {
                    foundPlugin = item; break;
                }
            }
            return foundPlugin;
        }

        /// <summary>
        /// 集計情報の初期化
        /// </summary>
        private void initAggregation()
        {
            // Result lists are set to null rather than emptied, so a subform built right after a
            // reset receives null, while one built after a read receives lists, even empty ones.
            // The block-number list is the exception: it is a fresh empty list because callers
            // call ToArray on it.
            m_szBasePath = string.Empty;
            m_arBlockNumbers = new List<int>();
            m_arAggregationByLevel = null;
            m_arAggregationByDeformationType = null;
            m_arAggregationByCrackWidth = null;
            m_arAggregationByCIMBlock = null;            
            m_arAggregationByCIMBuzai = null;

        }

        /// <summary>
        /// サブフォームの表示
        /// </summary>
        /// <param name="subform">表示するサブフォーム</param>
        /// <param name="tabpage">表示するタブページ</param>
        private void viewSubForm(TabBaseForm subform, TabPage tabpage)
        {
            // Only one subform exists at a time; the previous one is closed and disposed before it
            // is replaced, whichever tab page it was on.
            if( _viewTabForm != null )
            {
                _viewTabForm.Close();
                _viewTabForm.Dispose();
            }

            _viewTabForm = subform;
            // A form must stop being top-level before it can be added to another control's
            // Controls collection; WinForms throws otherwise.
            _viewTabForm.TopLevel = false;
            _viewTabForm.Parent = this;
            _viewTabForm.Dock = DockStyle.Fill;
            tabpage.Controls.Add(_viewTabForm);
            _viewTabForm.Show();
        }

        //タブ毎の画面表示
        private void tab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on the tab pages being added in the same order as the TabKind values
            // (0 to 4), as InitializeComponent does.
            TabKind enTabKind = (TabKind) this.tab.SelectedIndex;
            switch( enTabKind )
            {
                case TabKind.Level:     // 劣化度集計
                    // A new subform is built only when the hosted one is of a different type, so
                    // reselecting the same kind keeps the existing instance. When no subform
                    // exists yet, nothing is built here.
                    if( _viewTabForm != null && _viewTabForm.GetType() != typeof(TabLevelForm) )
                    {
                        // Clears any controls left on the target page before the new subform is
                        // added to it.
                        this.tabLevel.Controls.Clear();
                        viewSubForm(new TabLevelForm(this, m_szBasePath, m_arBlockNumbers.ToArray(), m_arAggregationByLevel), this.tabLevel);
                    }
                    break;
                case TabKind.Henjyo:    // 変状種類別集計
                    if( _viewTabForm != null && _viewTabForm.GetType() != typeof(TabHenjyoForm) )
                    {
                        this.tabHenjyo.Controls.Clear();
                        viewSubForm(new TabHenjyoForm(this, m_szBasePath, m_arBlockNumbers.ToArray(), m_arAggregationByDeformationType), this.tabHenjyo);
                    }
                    break;
                case TabKind.Crack:     // ひび割れ別集計
                    if( _viewTabForm != null && _viewTabForm.GetType() != typeof(TabCrackForm) )
                    {
                        this.tabCrack.Controls.Clear();
                        viewSubForm(new TabCrackForm(this, m_szBasePath, m_arBlockNumbers.ToArray(), m_arAggregationByCrackWidth), this.tabCrack);
                    }
                    break;
                case TabKind.CimDataBlock:     // CIM連係
                    if( _viewTabForm != null && _viewTabForm.GetType() != typeof(TabCimdataBlockForm) )
                    {
                        this.tabCimdataBlock.Controls.Clear();
                        viewSubForm(new TabCimdataBlockForm(this, m_szBasePath, m_arBlockNumbers.ToArray(), m_arAggregationByCIMBlock), this.tabCimdataBlock);
                    }
                    break;
                case TabKind.CimDataBuzai:     // CIM連係
                    if( _viewTabForm != null && _viewTabForm.GetType() != typeof(TabCimdataBuzaiForm) )
                    {
                        this.tabCimdataBuzai.Controls.Clear();
                        viewSubForm(new TabCimdataBuzaiForm(this, m_szBasePath, m_arBlockNumbers.ToArray(), m_arAggregationByCIMBuzai), this.tabCimdataBuzai);
                    }
                    break;
            }
        }

        private void versionInfoButton_Click(object sender, EventArgs e)
        {
            VersionInfoForm form = new VersionInfoForm();
            // Lists the names of the kept plugins only, so this shows at most the plugins matching
            // the key.
            for (int i = 0; i < plugins.Count; i++)
            {
                form.PluginNames.Add(plugins[i].Name);
            }
            form.ShowDialog(this);
            form.Dispose();
        }

        private void selectButton_Click(object sender, EventArgs e)
        {
            //フォルダ選択ダイアログを開く
            CommonOpenFileDialog ofd = new CommonOpenFileDialog("フォルダ選択");

            //フォルダ選択モードにする
            ofd.IsFolderPicker = true;

            string szCurrentPath = this.aggregationTargetFolderTextBox.Text;
            // The dialog starts in the current folder only when that folder still exists;
            // otherwise it opens at its default location.
            if( Directory.Exists(szCurrentPath) )
            {
                ofd.InitialDirectory = szCurrentPath;
            }

            //ダイアログを開く
            if( ofd.ShowDialog() == CommonFileDialogResult.Ok )
            {
                // Changing the text here fires the TextChanged handler, which discards the
                // previous results.
                this.aggregationTargetFolderTextBox.Text = ofd.FileName;
            }
            ofd.Dispose();
        }

        // 読み込みボタンクリック
        private void btnInspDataRead_Click(object sender, EventArgs e)
        {
            //2021プラグイン有無チェック
            if (getUpdate2021Plugin() == null)
            {
                MessageBox.Show("2021年度機能拡張プラグインが設定されていません。\n実行を終了します。", "集計機能プログラム", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The form is disabled for the whole read and re-enabled in finally, so the user
            // cannot trigger a second read or change the folder mid-scan.
            this.Enabled = false;
            Cursor cursorOld = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Lists are replaced with empty ones before reading, so if no BlockTree file is found
            // the subforms get empty lists, not null.
            m_arBlockNumbers.Clear();            
            m_arAggregationByLevel = new List<CAggregationByLevel_Item>();
            m_arAggregationByDeformationType = new List<CAggregationByDeformationType_Item>();
            m_arAggregationByCrackWidth = new List<CAggregationByCrackWidth_Item>();            
            m_arAggregationByCIMBlock = new List<CAggregationByCIMBlock_Item>();
            m_arAggregationByCIMBuzai = new List<CAggregationByCIMBuzai_Item>();

            try
            {
                m_szBasePath = aggregationTargetFolderTextBox.Text;
                // Searches every subfolder of the chosen folder. A missing or empty path throws,
                // and the catch below reports it.
                var arBlockFiles = Directory.GetFiles(m_szBasePath, "BlockTree_???.xml", SearchOption.AllDirectories);
                // Example: BlockTree_010.xml and BlockTree_002.xml compare as 10 and 2, so block 2
                // comes first. Plain string order would also work for equal-length digits, but
                // numeric order does not depend on that.
                Array.Sort(arBlockFiles, new BlockTreeComparer());      // ブロック番号の昇順にソートする.
                if( arBlockFiles.Any() )
                {
                    // ブロック内に存在する点検データのアドレス単位に部位・評価単位の集計を開始する
                    foreach( string szBlockTree in arBlockFiles )
                    {
                        //BlockTree.xmlを読み込む
                        inspectionDataSet.Clear();
                        // The one designer-created data set is reused for every file; clearing it
                        // first keeps rows from the previous block out of this block's results.
                        inspectionDataSet.ReadXml(szBlockTree);

                        // The block number comes from the first row of the file's block table, not
                        // from the file name; a file with no block row throws here.
                        int nBlockNumber = inspectionDataSet.BlockDataTable[0].Number;
                        m_arBlockNumbers.Add(nBlockNumber);

                        List<InspectionDataSet.InspectionDataTableRow> arInspectionDataTableRow
                            = inspectionDataSet.InspectionDataTable.ToList();

                        #region 集計データ格納
                        //部位(部位→構造区分種類名→部材種別ID)毎にひび割れの数をカウント.       
                        foreach( int nPartsTypeID in ConstInspectionDataSet.dicParts2Name.Select(x => x.Key) )
                        {
                            // Collects every section ID that the section-to-parts map assigns to
                            // this parts type, then keeps the rows whose Section is in that set.
                            int[] nSection = ConstInspectionDataSet.dicSection2Parts
                                .Where(x => x.Value.Key == nPartsTypeID)
                                .Select(x => x.Key)
                                .ToArray();
                            List<InspectionDataSet.InspectionDataTableRow> arMatchedData
                                = arInspectionDataTableRow.Where(x => nSection.Contains(x.Section)).ToList();
                            // Each of these three lists gets one item per parts type per block,
                            // even when no rows matched; for example, 3 blocks and 4 parts types
                            // give 12 items in each list.
                            m_arAggregationByLevel.Add(new CAggregationByLevel_Item(nBlockNumber, nPartsTypeID, arMatchedData));    // 劣化度
                            m_arAggregationByDeformationType.Add(new CAggregationByDeformationType_Item(nBlockNumber, nPartsTypeID, arMatchedData));    // 劣化度(部位別)
                            m_arAggregationByCrackWidth.Add(new CAggregationByCrackWidth_Item(nBlockNumber, nPartsTypeID, arMatchedData));  // ひび割れ
                        }

                        // One CIM block item per block, built from all the block's rows rather
                        // than a per-part subset.
                        m_arAggregationByCIMBlock.Add(new CAggregationByCIMBlock_Item(nBlockNumber, arInspectionDataTableRow));  // CIM連係

                        // 2021追加：CIM部材別
                        foreach (var buzaiInfo in inspectionDataSet.PartsDataTable.ToList())
                        {
                            // One item per row of the block's parts table; each item is also given
                            // the whole data set.
                            m_arAggregationByCIMBuzai.Add(new CAggregationByCIMBuzai_Item(nBlockNumber, inspectionDataSet, buzaiInfo));
                        }
                        #endregion
                    }
                }
                // Setting SelectedIndex to a different tab raises SelectedIndexChanged, which
                // rebuilds the first tab. If the first tab is already selected, setting the same
                // index raises nothing, so the subform is rebuilt directly in the else branch.
                if( tab.SelectedIndex != (int)TabKind.Level )
                {
                    // 集計処理完了後に先頭タブの画面を表示する.
                    tab.SelectedIndex = (int)TabKind.Level;
                }
                else
                {
                    tabLevel.Controls.Clear();
                    viewSubForm(new TabLevelForm(this, m_szBasePath, m_arBlockNumbers.ToArray(), m_arAggregationByLevel), tabLevel);
                }
            }
            catch( Exception ex )
            {
                // Clearing the path marks the read as failed, but lists filled before the
                // exception keep their partial contents.
                m_szBasePath = string.Empty;
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // Empties the shared data set in every case so no block's rows stay in memory
                // after the read.
                inspectionDataSet.Clear();
                this.Enabled = true;
                Cursor.Current = cursorOld;
            }
        }

        /// <summary>
        /// 集計対象フォルダテキストが変更されたときに呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aggregationTargetFolderTextBox_TextChanged(object sender, EventArgs e)
        {
            // Any change of folder discards earlier results, so the tabs never show results from a
            // folder other than the one displayed.
            initAggregation();

            // This follows the same rule as after a read: switching tabs triggers the rebuild
            // through the event, while staying on the first tab needs an explicit rebuild.
            if( tab.SelectedIndex != (int)TabKind.Level )
            {
                // 現在のタブが第一タブの場合はClearした再描画イベントを起動するだけなので,
                // それ以外の場合は第１タブに遷移する
                tab.SelectedIndex = (int)TabKind.Level;
            }
            else
            {
                tabLevel.Controls.Clear();
                viewSubForm(new TabLevelForm(this, m_szBasePath, m_arBlockNumbers.ToArray(), m_arAggregationByLevel), tabLevel);
            }
        }

        /// <summary>
        /// ブロック集計フォルダディレクトリの昇順に並び替えるための比較メソッド
        /// </summary>
        private class BlockTreeComparer : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                // Takes the digits just before the .xml ending; for the path
                // "...\BlockTree_007.xml" this yields "007.xml", then "007", then 7.
                Match xMatch = Regex.Match((string) x, "\\d+\\.xml$");
                Match yMatch = Regex.Match((string) y, "\\d+\\.xml$");

                string xStr = xMatch.Value.Replace(".xml", "");
                string yStr = yMatch.Value.Replace(".xml", "");

                // If either name has no parsable number, the pair is treated as equal, so such
                // files keep no defined order against the others.
                if( !int.TryParse(xStr, out int nXInt) ) return 0;
                if( !int.TryParse(yStr, out int nYInt) ) return 0;
                // A negative result puts x first. The difference cannot overflow for the
                // three-character numbers the search pattern allows.
                return nXInt - nYInt;
            }
        } //class BlockTreeComparer

        /// <summary>
        /// ローカル認証を行う
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string CheckLocalAuth()
        {
            LocalAuth.LocalAuth lauth = new LocalAuth.LocalAuth();
            int n;
            uint mode;
            int sYMD;
            int eYMD;

            // Product number passed to the license reader for this program.
            n = 10;  // 集計機能プログラム のプロダクトIDを指定
            int nRet = lauth.ReadOT(n, out mode, out sYMD, out eYMD);
            // Both conditions are required: a zero return and the 0x08 bit in mode. For example,
            // mode 0x0B passes, but mode 0x07 is refused even when the return is 0.
            if( nRet == 0 && ((uint) OptionFlg.OP8_集計機能 & mode) > 0 )
            {
                return "";  // OK
            }
            else if( nRet == -500 )
            {
                // 利用許可期間外
                DateTime td = DateTime.Now;
                // Packs the date as year*10000 + month*100 + day, so comparing these integers
                // gives the same order as comparing the dates, matching the packed sYMD.
                int nToday = td.Year * 10000 + td.Month * 100 + td.Day;
                // If the allowed period has not started yet, the message says the program is
                // outside its period; otherwise the period is taken to have ended.
                if( sYMD > nToday )
                {
                    return "プログラムの利用許可期間外です。";
                }
                else
                {
                    return "プログラムの利用許可期間を過ぎています。";
                }
            }

            // Any other return code, or success without the 0x08 bit, ends up here.
            return "システム提供者により、本プログラムの起動が許可されていません。";
        }


        #region フォームデザイン
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not during
            // finalization.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tab = new System.Windows.Forms.TabControl();
            this.tabLevel = new System.Windows.Forms.TabPage();
            this.tabHenjyo = new System.Windows.Forms.TabPage();
            this.tabCrack = new System.Windows.Forms.TabPage();
            this.tabCimdataBlock = new System.Windows.Forms.TabPage();
            this.btnInspDataRead = new System.Windows.Forms.Button();
            this.selectButton = new System.Windows.Forms.Button();
            this.aggregationTargetFolderTextBox = new System.Windows.Forms.TextBox();
            this.aggregationTargetFolderLabel = new System.Windows.Forms.Label();
            this.versionInfoButton = new System.Windows.Forms.Button();
            this.inspectionDataSet = new dataaggregation.DataSet.InspectionDataSet();
            this.tabCimdataBuzai = new System.Windows.Forms.TabPage();
            this.tab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inspectionDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // tab
            // 
            this.tab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tab.Controls.Add(this.tabLevel);
            this.tab.Controls.Add(this.tabHenjyo);
            this.tab.Controls.Add(this.tabCrack);
            this.tab.Controls.Add(this.tabCimdataBlock);
            this.tab.Controls.Add(this.tabCimdataBuzai);
            this.tab.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tab.ItemSize = new System.Drawing.Size(100, 40);
            this.tab.Location = new System.Drawing.Point(10, 88);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(780, 350);
            this.tab.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tab.TabIndex = 4;
            this.tab.SelectedIndexChanged += new System.EventHandler(this.tab_SelectedIndexChanged);
            // 
            // tabLevel
            // 
            this.tabLevel.BackColor = System.Drawing.SystemColors.Control;
            this.tabLevel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabLevel.Location = new System.Drawing.Point(4, 44);
            this.tabLevel.Name = "tabLevel";
            this.tabLevel.Padding = new System.Windows.Forms.Padding(3);
            this.tabLevel.Size = new System.Drawing.Size(772, 302);
            this.tabLevel.TabIndex = 0;
            this.tabLevel.Text = "劣化度集計";
            // 
            // tabHenjyo
            // 
            this.tabHenjyo.BackColor = System.Drawing.SystemColors.Control;
            this.tabHenjyo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabHenjyo.Location = new System.Drawing.Point(4, 44);
            this.tabHenjyo.Name = "tabHenjyo";
            this.tabHenjyo.Padding = new System.Windows.Forms.Padding(3);
            this.tabHenjyo.Size = new System.Drawing.Size(772, 302);
            this.tabHenjyo.TabIndex = 1;
            this.tabHenjyo.Text = "変状種類別集計";
            // 
            // tabCrack
            // 
            this.tabCrack.BackColor = System.Drawing.SystemColors.Control;
            this.tabCrack.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabCrack.Location = new System.Drawing.Point(4, 44);
            this.tabCrack.Name = "tabCrack";
            this.tabCrack.Padding = new System.Windows.Forms.Padding(3);
            this.tabCrack.Size = new System.Drawing.Size(772, 302);
            this.tabCrack.TabIndex = 2;
            this.tabCrack.Text = "ひび割れ別集計";
            // 
            // tabCimdataBlock
            // 
            this.tabCimdataBlock.BackColor = System.Drawing.SystemColors.Control;
            this.tabCimdataBlock.Location = new System.Drawing.Point(4, 44);
            this.tabCimdataBlock.Name = "tabCimdataBlock";
            this.tabCimdataBlock.Padding = new System.Windows.Forms.Padding(3);
            this.tabCimdataBlock.Size = new System.Drawing.Size(772, 302);
            this.tabCimdataBlock.TabIndex = 3;
            this.tabCimdataBlock.Text = "CIM連係(ブロック毎)";
            // 
            // btnInspDataRead
            // 
            this.btnInspDataRead.Location = new System.Drawing.Point(10, 40);
            this.btnInspDataRead.Name = "btnInspDataRead";
            this.btnInspDataRead.Size = new System.Drawing.Size(115, 42);
            this.btnInspDataRead.TabIndex = 3;
            this.btnInspDataRead.Text = "点検結果読み込み";
            this.btnInspDataRead.UseVisualStyleBackColor = true;
            this.btnInspDataRead.Click += new System.EventHandler(this.btnInspDataRead_Click);
            // 
            // selectButton
            // 
            this.selectButton.Location = new System.Drawing.Point(532, 13);
            this.selectButton.Name = "selectButton";
            this.selectButton.Size = new System.Drawing.Size(75, 23);
            this.selectButton.TabIndex = 2;
            this.selectButton.Text = "参照...";
            this.selectButton.UseVisualStyleBackColor = true;
            this.selectButton.Click += new System.EventHandler(this.selectButton_Click);
            // 
            // aggregationTargetFolderTextBox
            // 
            this.aggregationTargetFolderTextBox.Location = new System.Drawing.Point(108, 15);
            this.aggregationTargetFolderTextBox.Name = "aggregationTargetFolderTextBox";
            this.aggregationTargetFolderTextBox.ReadOnly = true;
            this.aggregationTargetFolderTextBox.Size = new System.Drawing.Size(418, 19);
            this.aggregationTargetFolderTextBox.TabIndex = 1;
            this.aggregationTargetFolderTextBox.TextChanged += new System.EventHandler(this.aggregationTargetFolderTextBox_TextChanged);
            // 
            // aggregationTargetFolderLabel
            // 
            this.aggregationTargetFolderLabel.AutoSize = true;
            this.aggregationTargetFolderLabel.Location = new System.Drawing.Point(8, 17);
            this.aggregationTargetFolderLabel.Name = "aggregationTargetFolderLabel";
            this.aggregationTargetFolderLabel.Size = new System.Drawing.Size(88, 12);
            this.aggregationTargetFolderLabel.TabIndex = 0;
            this.aggregationTargetFolderLabel.Text = "集計対象フォルダ";
            // 
            // versionInfoButton
            // 
            this.versionInfoButton.Location = new System.Drawing.Point(683, 12);
            this.versionInfoButton.Name = "versionInfoButton";
            this.versionInfoButton.Size = new System.Drawing.Size(103, 23);
            this.versionInfoButton.TabIndex = 5;
            this.versionInfoButton.TabStop = false;
            this.versionInfoButton.Text = "バージョン情報...";
            this.versionInfoButton.UseVisualStyleBackColor = true;
            this.versionInfoButton.Click += new System.EventHandler(this.versionInfoButton_Click);
            // 
            // inspectionDataSet
            // 
            this.inspectionDataSet.DataSetName = "InspectionDataSet";
            this.inspectionDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tabCimdataBuzai
            // 
            this.tabCimdataBuzai.BackColor = System.Drawing.SystemColors.Control;
            this.tabCimdataBuzai.Location = new System.Drawing.Point(4, 44);
            this.tabCimdataBuzai.Name = "tabCimdataBuzai";
            this.tabCimdataBuzai.Padding = new System.Windows.Forms.Padding(3);
            this.tabCimdataBuzai.Size = new System.Drawing.Size(772, 302);
            this.tabCimdataBuzai.TabIndex = 4;
            this.tabCimdataBuzai.Text = "CIM連係(部材毎)";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.tab);
            this.Controls.Add(this.btnInspDataRead);
            this.Controls.Add(this.selectButton);
            this.Controls.Add(this.aggregationTargetFolderTextBox);
            this.Controls.Add(this.aggregationTargetFolderLabel);
            this.Controls.Add(this.versionInfoButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "集計機能プログラム";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.tab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inspectionDataSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tabLevel;
        private System.Windows.Forms.TabPage tabHenjyo;
        private System.Windows.Forms.TabPage tabCrack;
        private System.Windows.Forms.Button btnInspDataRead;
        private System.Windows.Forms.Button selectButton;
        private System.Windows.Forms.TextBox aggregationTargetFolderTextBox;
        private System.Windows.Forms.Label aggregationTargetFolderLabel;
        private System.Windows.Forms.Button versionInfoButton;
        /// <summary>
        /// Shared buffer that each BlockTree file is read into during a read; it holds rows only
        /// while btnInspDataRead_Click runs.
        /// </summary>
        private dataaggregation.DataSet.InspectionDataSet inspectionDataSet;
        private System.Windows.Forms.TabPage tabCimdataBlock;
        private System.Windows.Forms.TabPage tabCimdataBuzai;

        /// <summary>
        /// The values must match the order of the tab pages in the tab control, because
        /// tab_SelectedIndexChanged and the read and reset handlers convert between them with
        /// casts.
        /// </summary>
        private enum TabKind
        {
            Level = 0,
            Henjyo = 1,
            Crack = 2,
            CimDataBlock = 3,
            CimDataBuzai = 4,
        }
        #endregion
    }
}
